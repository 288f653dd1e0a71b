/*
 * Keeps a hole's correctness flag, two indicator objects and a point value, all set in the
 * inspector. Start hands the first three to a HoleController, and later status changes and
 * correctness queries are forwarded to it. Construct lets code inject every value and a controller
 * before Start, and Start creates a default controller only when none was injected.
 */
using UnityEngine;

public class Hole : MonoBehaviour {
    [SerializeField]
    private bool isCorrect;
    [SerializeField]
    private GameObject correct;
    [SerializeField]
    private GameObject incorrect;
    [SerializeField]
    private int pointValue;

    private HoleController controller;

    public void Start() {
        if(controller == null) {
            controller = new HoleController();
        }
        controller.Initialize(isCorrect, correct, incorrect);
    }

    public void Construct(bool isCorrectHole, GameObject correctObject, GameObject incorrectObject, HoleController holeController, int points) {
        isCorrect = isCorrectHole;
        correct = correctObject;
        incorrect = incorrectObject;
        controller = holeController;
        pointValue = points;
    }

    public void ChangeStatus(bool newStatus) {
        isCorrect = newStatus;
        controller.UpdateStatus(isCorrect);
    }

    /// <summary>
    /// Reads the controller's flag rather than the local field. ChangeStatus keeps the two in step.
    /// </summary>
    public bool IsCorrectHole() {
        return controller.IsCorrectHole();
    }

    public int GetPointValue() {
        return pointValue;
    }
}
