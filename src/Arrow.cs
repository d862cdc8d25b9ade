/*
 * Each frame, turns this object about the vertical axis only, to face the first object tagged
 * Checkpoint; the search runs again once that checkpoint is destroyed.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    Transform checkpoint;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {

        if (!checkpoint)
        {
            GameObject found = GameObject.FindGameObjectWithTag("Checkpoint");
            if (found)
            {
                checkpoint = found.transform;
            }
        }

        if (checkpoint)
        {
            transform.rotation = Quaternion.Euler(0,Quaternion.LookRotation(checkpoint.position - transform.position).eulerAngles.y, 0);
        }
	
	}
}
