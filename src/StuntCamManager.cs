/*
 * When a Car enters the trigger, the main camera switches from PlayerCamera to CamSmoothLookAt,
 * aimed at the Player-tagged object from cam_pos, and time slows to 0.4. On exit, normal time and
 * the player camera return.
 */
using UnityEngine;

public class StuntCamManager : MonoBehaviour 
{
	private GameObject cam;
	public Transform cam_pos;

	// Use this for initialization
	void Start () 
	{
		cam = GameObject.FindGameObjectWithTag("MainCamera");	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Car")
		{
			cam.GetComponent<PlayerCamera>().enabled = false;
			cam.GetComponent<CamSmoothLookAt>().target = GameObject.FindGameObjectWithTag("Player").transform;
			cam.transform.position = cam_pos.position;
			cam.GetComponent<CamSmoothLookAt>().enabled = true;
			cam.GetComponent<CamSmoothLookAt>().SetRotation();

			Time.timeScale = 0.4f;
		}
	}
	void OnTriggerExit (Collider other)
	{
		if (other.tag == "Car")
		{
			Time.timeScale = 1;

			cam.GetComponent<CamSmoothLookAt>().enabled = false;
			cam.GetComponent<PlayerCamera>().enabled = true;
		}
	}
}
