/*
 * Reveals a hidden wall once something collides with it. Start hands the object's MeshRenderer to
 * a controller, which is created unless Construct injected one, and each collision asks the
 * controller to enable that renderer.
 */
using UnityEngine;

public class InvisibleWall : MonoBehaviour {
    private InvisibleWallController controller;

    public void Construct(InvisibleWallController wallController) {
        controller = wallController;
    }

    public void Start() {
        if(controller == null) {
            controller = new InvisibleWallController();
        }

        controller.Initialize(GetComponent<MeshRenderer>());
    }

    public void OnCollisionEnter(Collision collision) {
        controller.ShowWall();
    }
}
