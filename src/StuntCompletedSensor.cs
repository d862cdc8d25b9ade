using UnityEngine;

public class StuntCompletedSensor : MonoBehaviour 
{
	public bool sensor_on = false;
	private float timer;
	public int reset_after_secs = 10;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (sensor_on == true)
		{
			if (timer > 0)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				sensor_on = false;
			}
		}
	}




	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Car")
		{
			timer = reset_after_secs;
			sensor_on = true;
		}
	}
}
