/*
 * Tracks whether a hole is correct and mirrors that flag onto two indicator objects, so exactly
 * one of them is active at a time. Initialize must supply both objects before UpdateStatus is
 * called, because each change reapplies the indicators.
 */
using UnityEngine;

public class HoleController {
    private bool isCorrect;
    private GameObject correctObject;
    private GameObject incorrectObject;

    public HoleController() {

    }

    public virtual void Initialize(bool isCorrectHole, GameObject correct, GameObject incorrect) {
        isCorrect = isCorrectHole;
        correctObject = correct;
        incorrectObject = incorrect;

        UpdateIndicators();
    }

    public virtual void UpdateStatus(bool newState) {
        isCorrect = newState;
        UpdateIndicators();
    }

    private void UpdateIndicators() {
        correctObject.SetActive(isCorrect);
        incorrectObject.SetActive(!isCorrect);
    }

    public virtual bool IsCorrectHole() {
        return isCorrect;
    }
}
