using UnityEngine;

public class Init : MonoBehaviour {

    
	// Use this for initialization
	void Start ()
    {
        // Counts app launches. The first run stores 1.
        int launches;
        if (PlayerPrefs.HasKey("launches"))
        {
            launches = PlayerPrefs.GetInt("launches");
            launches++;
        }
        else
        {
            launches = 1;
        }
        PlayerPrefs.SetInt("launches", launches);
        PlayerPrefs.Save();


    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
