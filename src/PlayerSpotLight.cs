using UnityEngine;

/*
 * Use this class to make a spot light that's over
 * the player's game object regardless of where
 * they are in the scene.
 */
public class PlayerSpotLight : MonoBehaviour {
    [SerializeField]
    private GameObject player;

    private PlayerSpotLightController controller;
    private IUnityService service;

    public void Construct(GameObject playerObject, PlayerSpotLightController lightController, IUnityService unityService) {
        player = playerObject;
        controller = lightController;
        service = unityService;
    }

    /// <summary>
    /// Defaults are created only when Construct has supplied none.
    /// </summary>
    public void Start() {
        if(controller == null) {
            controller = new PlayerSpotLightController();
        }
        if(service == null) {
            service = new UnityService();
        }

        controller.Initialize(gameObject, player, service);
    }

    /// <summary>
    /// Follows the player in the physics step, where the marble moves.
    /// </summary>
    public void FixedUpdate() {
        controller.UpdatePosition();
    }
}
