using UnityEngine;
using UnityEngine.UI;


public class Rating : MonoBehaviour  {

	public GameObject grp_rate;

	// Use this for initialization
	void Start () 
	{
		int launches;
		if (PlayerPrefs.HasKey("launches"))
			launches = PlayerPrefs.GetInt("launches");
		else
			launches = 1;

		print(launches);
		
		if (launches == 2 && !GlobalVars.rated)
			grp_rate.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void CloseDialog()
	{
		grp_rate.SetActive(false);
		GlobalVars.rated = true;
	}
}
