/*
 * Holds the driving inputs as a singleton: throttle v, steering h, gear g and brake b. UI buttons
 * set them, and each frame tilt or the wheel can override steering. When steering is disabled, it
 * zeroes throttle and steering and sets the brake to 1.
 */
using UnityEngine;

public class MyInput : MonoBehaviour {

    public static MyInput instance;
    
    public float v, h,g=1,b;
    public bool use_accelerometer,use_gear,use_wheel;
    private float rotation;
    private int sensitivity = 50;
    private float s = 1;
    private bool thrust, brake;

    public SteeringWheel wheel;

    public bool steering_enabled = true;

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// With use_gear, the gear sign flips throttle: a value of 1 in gear -1 gives v = -1 (reverse).
    /// </summary>
    public void SetV(int value)
    {
        if(use_gear)
            v = value * g;
        else
            v = value;
    }
    public void SetH(int value)
    {
        h = value;
    }
    public void SetB(int value)
    {
        b = value;
    }
    public void SetG(int gear)
    {
        g = gear;
    }

	// Update is called once per frame
	void Update () {

        // steerings
        if(steering_enabled)
        {
            // accelerometer
            if (use_accelerometer)
            {
                // Overwrites h each frame, so button steering has no effect while tilt or the
                // wheel is on.
                h = Input.acceleration.x;
            }

            // steering wheel
            if (use_wheel)
            {
                // The wheel check runs second, so it wins if both modes are set.
                h = -wheel.lerp_angle;
            }
        }
        else
        {
            h = 0;
            v = 0;
            b = 1;
        }
        


        
	}
}
