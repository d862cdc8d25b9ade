using UnityEngine;

public class TypeSelectManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SelectGame (string str)
	{
		PlayerPrefs.SetString("gametype", str);
	}
}
