/*
 * Handles scene changes and sharing. Escape quits on the title scene and goes back elsewhere. The
 * loaders show a loading label, restore normal time and record the scene being left in GlobalVars.
 * The share methods open the feed and tweet dialogs in the browser, with the text URL-escaped and
 * the current level included.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingFetching : MonoBehaviour {
    
    const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
    const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

    const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
    const string TWEET_LANGUAGE = "en";

    public bool process_back_button;

    public bool back_to_prev;
    public string scene_to_go_back;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Escape is handled only when process_back_button is set in the scene.
        if(process_back_button)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                // title screen
                if (Application.loadedLevelName == "title")
                {
                    Application.Quit();
                }

                // other screens
                else
                {
                    LoadPreviousScene();
                }
            }
        }
	}

    public void LoadScene(string scene)
    {
        GameObject.Find("txt_loading").GetComponent<Text>().enabled = true;
        // A paused game may have set timeScale to 0, so it is reset before the next scene loads.
        Time.timeScale = 1;
        // Recorded before loading so the next scene's back action can return here.
        GlobalVars.previous_scene = Application.loadedLevelName;
        Application.LoadLevel(scene);
    }

    public void LoadSelectedTrack()
    {
        GameObject.Find("txt_loading").GetComponent<Text>().enabled = true;
        // Falls back to "game_scene" when no track has been saved.
        string track = (PlayerPrefs.HasKey("track")) ? track = PlayerPrefs.GetString("track") : "game_scene";
        Time.timeScale = 1;
        GlobalVars.previous_scene = Application.loadedLevelName;
        Application.LoadLevel(track);
    }

    public void LoadPreviousScene()
    {
        GameObject.Find("txt_loading").GetComponent<Text>().enabled = true;
        Time.timeScale = 1;
        // Chooses between the scene recorded by the last load and a scene set in the Inspector.
        if(back_to_prev)
            Application.LoadLevel(GlobalVars.previous_scene);
        else
            Application.LoadLevel(scene_to_go_back);
    }

    /* fetch a string in browser */
    public void FetchUrl(string url)
    {
        Application.OpenURL(url);
    }


    public void ShareToFacebook()
    {
        // Reads GameCore.instance, so it only works in a scene where GameCore has run its Awake.
        Application.OpenURL(
      FACEBOOK_URL +
      "?app_id=" + FACEBOOK_APP_ID +
      "&link=" + WWW.EscapeURL("http://play.google.com/store/apps/details?id=com.example.driving2") +
      "&name=" + WWW.EscapeURL("Precision Driving 2") +
      "&caption=" + WWW.EscapeURL("I've got this far!") +
      "&description=" + WWW.EscapeURL("I am playing Precision Driving 2, and I just completed level " + GameCore.instance.current_level.ToString() + "! Click here to get this game and see if you can do better!") +
      "&redirect_uri=" + WWW.EscapeURL("http://www.facebook.com/"));
    }

    public void ShareToTwitter()
    {
        // Each value is URL-escaped so spaces, "!" and "&" survive in the query string.
        Application.OpenURL(
          TWITTER_ADDRESS +
          "?text=" + WWW.EscapeURL("I just completed level " + GameCore.instance.current_level.ToString() + " in Precision Driving 2 for Android! Try and beat me! http://driving2.example/get") +
          "&lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
    }

    public void AppQuit()
    {
        // Saves PlayerPrefs before quitting so unsaved changes are not lost.
        PlayerPrefs.Save();
        Application.Quit();
    }
}
