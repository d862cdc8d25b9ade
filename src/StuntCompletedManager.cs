/*
 * Awards reward with message once every sensor reports on, then switches all sensors off so the
 * stunt must be done again to pay.
 */
using UnityEngine;
using UnityEngine.UI;

public class StuntCompletedManager : MonoBehaviour 
{
	public int reward;
	public string message;
	public GameObject[] sensors;

	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		int on_count = 0;

		foreach(GameObject sensor in sensors)
		{
			if (sensor.GetComponent<StuntCompletedSensor>().sensor_on == true)
				on_count++;
		}

		// With an empty sensors array, 0 equals 0 and the reward fires every frame.
		if (on_count == sensors.Length)
		{
			GameCore.instance.ApplyReward(message, reward);

			foreach(GameObject sensor in sensors)
				sensor.GetComponent<StuntCompletedSensor>().sensor_on = false;
		}
	}



}
