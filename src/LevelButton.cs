/*
 * Sets up one level-select button. The level number is parsed from the child label, the padlock
 * hides once that level is at or below max_level, and 0 to 3 stars light from the saved "stars"
 * key for that level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour {

    int max_level = 1;
    public Image padlock;
    int lv_num;

    public Image star1, star2, star3;

	// Use this for initialization
	void Start () {

        max_level = (PlayerPrefs.HasKey("max_level")) ? PlayerPrefs.GetInt("max_level") : 1;
        // The child Text must hold only digits, or int.Parse throws.
        lv_num = int.Parse(GetComponentInChildren<Text>().text);

        if(lv_num <= max_level)
            padlock.enabled = false;

        int stars = (PlayerPrefs.HasKey("stars"+lv_num.ToString())) ? PlayerPrefs.GetInt("stars" + lv_num.ToString()) : 0;

        // Any saved value other than 1 to 3 leaves the star images as they were set in the scene.
        if (stars == 0)
        {
            star1.enabled = false;
            star2.enabled = false;
            star3.enabled = false;
        }
        // One star lights the first image, two stars the first two.
        if (stars == 1)
        {
            star1.enabled = true;
            star2.enabled = false;
            star3.enabled = false;
        }
        if (stars == 2)
        {
            star1.enabled = true;
            star2.enabled = true;
            star3.enabled = false;
        }
        if (stars == 3)
        {
            star1.enabled = true;
            star2.enabled = true;
            star3.enabled = true;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Stores this button's level under "level" for GameCore to load.
    /// </summary>
    public void SetLevel()
    {
        PlayerPrefs.SetInt("level", lv_num);
    }
}
