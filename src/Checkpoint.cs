using UnityEngine;

public class Checkpoint : MonoBehaviour {

    GameObject[] checkpoint_positions;

	// Use this for initialization
	void Start () {
	    
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Car")
        {
            // Any collider tagged "Car" removes this checkpoint, which lets Arrow find the next
            // one.
            Destroy(this.gameObject);
        }
    }
	// Update is called once per frame
	void Update () {
        // Spins 60 degrees per second around the local z axis.
        transform.Rotate(0, 0, Time.deltaTime * 60.0f);
	}
}
