using UnityEngine;

public class TrackSelectManager : MonoBehaviour 
{
	public GameObject[] tracks;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SelectTrack (string str)
	{
		PlayerPrefs.SetString("track", str);
	}
}
