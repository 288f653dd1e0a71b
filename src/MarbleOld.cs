/*
 * Moves the marble's Rigidbody each physics step from the gyro's gravity reading and tilts a sun
 * object to match. It also plays a tink clip on hitting "Wall"-tagged objects and a drop clip on
 * entering a "Hole"-tagged trigger.
 */
using UnityEngine;

public class MarbleOld : MonoBehaviour
{
    [SerializeField] private GameObject sun;

    [SerializeField] private AudioClip tinkSound;
    [SerializeField] private AudioClip dropSound;
    [SerializeField] private float speed = 30;

    Rigidbody body;
    AudioSource myAudio;

    public void Awake()
    {
        Input.gyro.enabled = true;

        body = gameObject.GetComponent<Rigidbody>();

        myAudio = GetComponent<AudioSource>();
    }

    public void FixedUpdate()
    {
        // Gyro y, negated, becomes world x and gyro x becomes world z; the zero y component means
        // tilt only pushes sideways.
        Vector3 direction = new Vector3(-Input.gyro.gravity.y, 0, Input.gyro.gravity.x); 

        body.AddForce(direction * speed);

        // A constant downward force of magnitude speed, added on top of the tilt force.
        body.AddForce(Vector3.down * speed);

        {
            // Tilt maps to sun angles; a direction of (0.5, 0, 0) gives a rotation of (0, 0, 30).
            Vector3 sunDirection = new Vector3(direction.z * -60, 0, direction.x * 60);

            sun.transform.rotation = Quaternion.identity;

            sun.transform.Rotate(sunDirection);
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Wall")
        {
            myAudio.clip = tinkSound;
            myAudio.Play();
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Hole")
        {
            myAudio.clip = dropSound;
            myAudio.Play();
        }
    }

}
