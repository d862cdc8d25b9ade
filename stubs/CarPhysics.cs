// Stand-in for the car physics package that the car prefabs carry: no physics is simulated. It
// keeps the settings and inputs that the game hands the car, and the package's look-at camera.
using UnityEngine;

public class CarSettings : MonoBehaviour
{
    public bool abs, tc, esp;
}

public class CarSound : MonoBehaviour { }

public class CarControl : MonoBehaviour
{
    public float motorMax;
    public float steerInput, motorInput, brakeInput;
    public bool readUserInput = true;

    // The on-screen controls reach the car through MyInput.
    void Update()
    {
        if (readUserInput && MyInput.instance)
        {
            steerInput = MyInput.instance.h;
            motorInput = MyInput.instance.v;
            brakeInput = MyInput.instance.b;
        }
    }
}

public class CamSmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;

    void Update()
    {
        if (target)
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.position - transform.position), damping * Time.deltaTime);
    }

    public void SetRotation()
    {
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
