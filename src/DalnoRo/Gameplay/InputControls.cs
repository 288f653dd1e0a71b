/*
 * Tilts the board from accelerometer readings and turns world gravity with it. Awake swaps to the
 * mobile camera and enables the gyro, and Start fixes the gravity strength and the tilt limits.
 * Each Update reads the acceleration, clamps it to those limits, rebuilds the board's rotation and
 * points Physics.gravity down the board's axis.
 */
using UnityEngine;

namespace DalnoRo.Gameplay
{
    public class InputControls : MonoBehaviour
    {
        [SerializeField] private GameObject desktopCamera;
        [SerializeField] private GameObject mobileCamera;

        /// <summary>
        /// Degrees of tilt allowed either side of the starting angles; with the default 10 and a
        /// start angle of 0 the range is -10 to 10.
        /// </summary>
        [SerializeField] private float rotationMax = 10f;
        private float gravityAmount = 1f;
        private static float startGravity;

        private float minHorizontalRotation;
        private float maxHorizontalRotation;
        private float minVerticalRotation;
        private float maxVerticalRotation;

        private float curHorizontal;
        private float curVertical;

        private float AccelerometerUpdateInterval = 1.0f / 100.0f;        
        private float LowPassKernelWidthInSeconds = 1.0f / 1000.0f;

        private Vector3 lowPassValue = Vector3.zero;
    
        public void Awake()
        {
            desktopCamera.SetActive(false);
            mobileCamera.SetActive(true);

            Input.gyro.enabled = true;
        }
        
        public void Start()
        {
            // Scaled once at start. With the default 9.81 gravity this gives about 736, and it is
            // reused every frame so the strength stays fixed as the direction changes. The gravity
            // seen by the first board is kept, since later boards find it already scaled.
            if (startGravity == 0f)
                startGravity = Physics.gravity.magnitude;
            gravityAmount = startGravity * 75;
            
            minHorizontalRotation = transform.rotation.eulerAngles.x - rotationMax;
            maxHorizontalRotation = transform.rotation.eulerAngles.x + rotationMax;
            minVerticalRotation = transform.rotation.eulerAngles.y - rotationMax;
            maxVerticalRotation = transform.rotation.eulerAngles.y + rotationMax;
            curHorizontal = transform.rotation.x;
            curVertical = transform.rotation.z;
        }

        public void Update()
        {
            GyroInput();
        }

        void RotateBoard(float horizontal, float vertical)
        {
            curHorizontal = Mathf.Clamp(horizontal, minHorizontalRotation, maxHorizontalRotation);
            curVertical = Mathf.Clamp(vertical, minVerticalRotation, maxVerticalRotation);
            // Resetting to identity first makes the clamped values absolute angles rather than
            // increments on last frame's rotation.
            transform.rotation = Quaternion.identity;
            transform.Rotate(new Vector3(curHorizontal, 0, curVertical));

            // Physics.gravity is global, so every Rigidbody in the scene follows the board's tilt
            // at the fixed strength from Start.
            Physics.gravity = -transform.up * gravityAmount;
        }

        Vector3 lowpass()
        {
            float lowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
            lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, lowPassFilterFactor);
            return lowPassValue;
        }

        void GyroInput()
        {
            Vector3 gyroRawVector = lowpass();
            // Acceleration y drives tilt about x and acceleration x tilt about z; a reading of
            // (0.3, -0.2, z) gives RotateBoard(0.2, 0.3).
            RotateBoard(-gyroRawVector.y, gyroRawVector.x);
        }
    }
}
