using UnityEngine;


[AddComponentMenu("Camera/3RDPerson Camera")]
public class PlayerCamera : MonoBehaviour {

    Transform target;
    public float distance = 15.0f;
    public float height = 5.0f;
    public float defaultHeight = 5.0f;
    public float heightDamping = 3.0f;
    public float rotationDamping  = 3.0f;

    
    public static PlayerCamera instance;

    public static bool lower = false;
    


    void Awake()
    {
        // instance stays null until Start runs.
        instance = null;
    }

	// Use this for initialization
    void Start()
    {
        instance = this;
        // An object named CoM must be active in the scene when Start runs. SetCamTarget can
        // replace it later.
        target = GameObject.Find("CoM").transform;
    }

    public void SetCamTarget(Transform cam_target)
    {
        target = cam_target;
    }

    void Update()
    {
        if (target)
        {
            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;
            // With lower set, the camera sits 1 unit above the target instead of height.
            if (lower) {
                wantedHeight = target.position.y + 1;
            }
            
            // Damping moves a fraction of the remaining gap each frame. With 3 × 0.016 s, that is
            // about 5% per frame.
            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            Vector3 pos = target.position;
            // The offset follows only the damped yaw, so the target's pitch and roll never tilt
            // the camera's position.
            pos -= currentRotation * Vector3.forward * distance;
            // Height comes from the damped value, not from the target.
            pos.y = currentHeight;
            transform.position = pos;
            
            // Always look at the target
            transform.LookAt(target);
        }
    }
}
