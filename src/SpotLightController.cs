/*
 * Each frame places this light above the marble at a fixed height of 8 world units.
 */
using UnityEngine;

public class SpotLightController : MonoBehaviour
{
    [SerializeField] private Transform marble;

    public void Update()
    {
        Vector3 lightPosition = marble.transform.position;
        lightPosition.y = 8;
        transform.position = lightPosition;
    }
}
