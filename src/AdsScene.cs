/*
 * Opens an Appnext popup for a fixed placement, only when running on Android.
 */
using UnityEngine;

public class AdsScene : MonoBehaviour {

    public void ShowPopup()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            appnextAndroid.showPopupInActivity("YOUR_APPNEXT_PLACEMENT_ID");
        }
    }
}
