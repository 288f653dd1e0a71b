/*
 * Unlocks a hole after the player stays inside this trigger long enough. While a collider tagged
 * Player remains inside, each OnTriggerStay call adds the service's delta time to the controller's
 * timer, and leaving the trigger resets it. Start supplies a default controller and service unless
 * Construct injected them. It then hands the controller both indicators, the required time and the
 * target Hole.
 */
using UnityEngine;

public class UnlockRing : MonoBehaviour {
    [SerializeField]
    private GameObject unlockedIndicator;
    [SerializeField]
    private GameObject lockedIndicator;
    [SerializeField]
    private float requiredTimeToUnlock;
    [SerializeField]
    private Hole holeToUnlock;

    private UnlockRingController controller;
    private IUnityService unityService;

    public void Construct(UnlockRingController unlockController, GameObject correct, GameObject incorrect, float unlockTime, Hole targetHole, IUnityService service) {
        controller = unlockController;
        unlockedIndicator = correct;
        lockedIndicator = incorrect;
        requiredTimeToUnlock = unlockTime;
        holeToUnlock = targetHole;
        unityService = service;
    }

    public void Start() {
        if(controller == null) {
            controller = new UnlockRingController();
        }
        if(unityService == null) {
            unityService = new UnityService();
        }
        controller.Initialize(unlockedIndicator, lockedIndicator, requiredTimeToUnlock, holeToUnlock);
    }

    public void OnTriggerStay(Collider other) {
        if(other.tag == "Player") {
            controller.UpdateTimer(unityService.GetDeltaTime());
        }
    }

    public void OnTriggerExit(Collider other) {
        if(other.tag == "Player") {
            controller.ResetTimer();
        }
    }
}
