/*
 * Wall that can start hidden: Awake turns off its MeshRenderer when isInvisible is set, and the
 * first collision turns it back on and clears the flag so it stays shown.
 */
using UnityEngine;

public class WallScript : MonoBehaviour
{
    [SerializeField] private bool isInvisible;
    private MeshRenderer image;

    public void Awake()
    {
        image = GetComponent<MeshRenderer>();

        if (isInvisible)
            image.enabled = false;
    }

    public void OnCollisionEnter(Collision other)
    {
        if (isInvisible)
        {
            image.enabled = true;
            isInvisible = false;
        }
    }
}
