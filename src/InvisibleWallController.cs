/*
 * Holds a MeshRenderer and enables it in ShowWall. Initialize must be called before ShowWall.
 */
using UnityEngine;

public class InvisibleWallController {
    private MeshRenderer renderer;

    public virtual void Initialize(MeshRenderer meshRenderer) {
        renderer = meshRenderer;
    }

    public virtual void ShowWall() {
        renderer.enabled = true;
    }
}
