using UnityEngine;

public class AdsScene : MonoBehaviour {

    public void ShowPopup()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
        }
    }
}
