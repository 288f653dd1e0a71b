using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the light above the player and dims ambient light while its scene is loaded.
/// </summary>
public class PlayerSpotLightController {
    private GameObject myObject;
    private GameObject player;
    private IUnityService service;

    /*
     * These two constants are used to provide a
     * temporary ambient lighting level against a global
     * ambient lighting value used in the other scenes.
     * Without this, the player could see below the board
     * as they would always see a dark version of the
     * board based on the ambient light value.
     */
    private const float NO_AMBIENT_LIGHT = 0f;
    private const float REGULAR_AMBIENT_LIGHT = 1f;

    public PlayerSpotLightController() {

    }

    public virtual void Initialize(GameObject spotLightObject, GameObject playerObject, IUnityService unityService) {
        myObject = spotLightObject;
        player = playerObject;
        service = unityService;
        // Added before dimming so that ambient light is restored when a scene unloads.
        service.AddSceneUnloadedObserver(OnUnload);
        service.SetAmbientIntensity(NO_AMBIENT_LIGHT);
    }

    public virtual void UpdatePosition() {
        Vector3 newPosition = player.transform.position;
        // Only x and z follow the player; the light keeps its own height.
        newPosition.y = myObject.transform.position.y;
        myObject.transform.position = newPosition;
    }

    /// <summary>
    /// Runs on the first scene unload of any kind, then removes itself so it restores only once.
    /// </summary>
    public virtual void OnUnload(Scene scene) {
        service.SetAmbientIntensity(REGULAR_AMBIENT_LIGHT);
        service.RemoveUnloadedObserver(OnUnload);
    }
}
