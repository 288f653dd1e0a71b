/*
 * Drives the player's marble. On each physics step it reads horizontal and vertical input from an
 * IUnityService, pushes the Rigidbody with the controller's input force plus a constant downward
 * force, and tilts a separate sun object to match. Collisions and trigger entries go to a
 * MarbleController, which plays sounds and reports hole drops to observers registered through
 * AddBallDropObserver. Start fills in a default controller and service when Construct did not
 * inject them, then initializes the controller with the speed, the sound player, both clips and
 * this transform.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Marble : MonoBehaviour {
    [SerializeField]
    private float speed = 30;
    [SerializeField]
    private GameObject sun;
    [SerializeField]
    private AudioClip collisionSound;
    [SerializeField]
    private AudioClip dropSound;

    private MarbleController controller;
    private IUnityService unityService;
    private AudioSource audioSource;
    private Rigidbody myRigidbody;

    public void Start() {
        // The order matters here. The components and defaults must exist before
        // InitializeController passes the AudioSource to the controller and the controller records
        // the starting position from the transform.
        GatherComponents();
        VerifyController();
        VerifyUnityService();
        InitializeController();
    }

    public void FixedUpdate() {
        float horizontal = unityService.GetHorizontalInput();
        float vertical = unityService.GetVerticalInput();

        AddForceToRigidbody(horizontal, vertical);
        RotateSun(horizontal, vertical);
    }

    public void OnCollisionEnter(Collision other) {
        controller.OnCollision(other.gameObject);
    }

    public void OnTriggerEnter(Collider other) {
        controller.OnTrigger(other.gameObject);
    }

    /// <summary>
    /// Works only once Start or Construct has set the controller. MirliniController registers here
    /// while it sets up a level.
    /// </summary>
    public void AddBallDropObserver(MarbleController.OnBallDropped onBallDropped) {
        controller.AddBallDropObservers(onBallDropped);
    }

    public void ResetPosition() {
        controller.ResetPosition();
    }

    private void RotateSun(float horizontal, float vertical) {
        Vector3 torque = controller.CalculateSunRotation(horizontal, vertical);

        // Resetting to identity first makes the sun's tilt reflect only the current input instead
        // of adding up over steps. For example, horizontal 1 and vertical 0 give a rotation of -60
        // degrees about x.
        sun.transform.rotation = Quaternion.identity;
        sun.transform.Rotate(torque);
    }

    private void AddForceToRigidbody(float horizontal, float vertical) {
        myRigidbody.AddForce(controller.ProcessInput(horizontal, vertical));
        myRigidbody.AddForce(controller.DownwardForce());
    }

    private void GatherComponents() {
        myRigidbody = GetComponent<Rigidbody>();
        if(audioSource == null) {
            audioSource = GetComponent<AudioSource>();
        }
    }

    private void InitializeController() {
        controller.Initialize(speed, audioSource, collisionSound, dropSound, transform);
    }

    private void VerifyUnityService(){
        if(unityService == null) {
            unityService = new UnityService();
        }
    }

    private void VerifyController() {
        if(controller == null) {
            controller = new MarbleController();
        }
    }

    /// <summary>
    /// Call before Start to inject; GatherComponents in Start takes the object's own AudioSource only
    /// when none is passed here.
    /// </summary>
    public void Construct(float overrideSpeed,
              MarbleController marbleController,
              GameObject targetSun,
              AudioSource soundPlayer,
              AudioClip wallClip,
              AudioClip holeClip,
              IUnityService service) {
        speed = overrideSpeed;
        controller = marbleController;
        sun = targetSun;
        unityService = service;
        audioSource = soundPlayer;
        collisionSound = wallClip;
        dropSound = holeClip;
    }
}
