/*
 * Counts the time spent inside the ring. Once that time reaches the required time, it swaps the
 * indicators and marks the target hole correct. After that the unlock is permanent: further
 * updates return early, and resetting the timer does not lock the ring again.
 */
using UnityEngine;

public class UnlockRingController {
    private float requiredTime;
    private float timer;
    private GameObject correct;
    private GameObject incorrect;
    private Hole target;

    private bool isUnlocked;

    public UnlockRingController() {

    }

    public virtual void Initialize(GameObject correctObject, GameObject incorrectObject, float requireTimeToUnlock, Hole targetHole) {
        correct = correctObject;
        incorrect = incorrectObject;
        incorrect.SetActive(true);
        correct.SetActive(false);

        timer = 0f;
        requiredTime = requireTimeToUnlock;
        target = targetHole;
    }

    public virtual void UpdateTimer(float deltaTime) {
        if(isUnlocked) {
            return;
        }

        timer += deltaTime;

        // For example, with a requiredTime of 2 and ticks of 0.5, the fourth tick unlocks the
        // ring. Leaving before then restarts the count at 0.
        if (timer >= requiredTime) {
            incorrect.SetActive(false);
            correct.SetActive(true);
            target.ChangeStatus(true);
            isUnlocked = true;
        }
    }

    public virtual void ResetTimer() {
        timer = 0f;
    }

    public virtual float GetCurrentTimer() {
        return timer;
    }
}
