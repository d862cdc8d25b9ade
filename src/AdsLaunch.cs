using UnityEngine;

public class AdsLaunch : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Application.platform == RuntimePlatform.Android)
        {
            appnextAndroid.showPopupInActivity("YOUR_APPNEXT_PLACEMENT_ID");//enter the placement id
        }
        // Always moves on to the title scene, whether or not a popup was requested.
        Application.LoadLevel("title");

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
