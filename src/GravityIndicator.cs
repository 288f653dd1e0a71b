/*
 * Records the object's rotation in Awake so that Reset can restore that exact rotation later.
 */
using UnityEngine;

public class GravityIndicator : MonoBehaviour {
    Quaternion startingRotation;

    public void Awake() {
        startingRotation = transform.rotation;
    }

    public void Reset() {
        transform.rotation = startingRotation;
    }
}
