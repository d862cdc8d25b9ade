using UnityEngine;

public class Cone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision)
    {
        
        // Searches up the parent chain, so a hit on any child collider of a car counts.
        if (collision.collider.GetComponentInParent<CarInfo>() != null )
        {
            this.gameObject.tag = "Hit";
        }
    }
}
