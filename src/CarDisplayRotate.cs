using UnityEngine;

public class CarDisplayRotate : MonoBehaviour {

    public float rotate_speed = 20.0f;

    // Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Scaled by frame time, so the speed is in degrees per second. 20 gives one full turn
	    // every 18 seconds.
	    this.transform.Rotate(0, Time.deltaTime * rotate_speed, 0);
	}
}
