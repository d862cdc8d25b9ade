/*
 * Tracks whether a car is owned through a PlayerPrefs integer keyed by brand plus "_bought" (1
 * owned, 0 not); Buy saves at once, so ownership survives restarts.
 */
using UnityEngine;

public class CarInfo : MonoBehaviour {

    public string brand;
    public int price = 1000;
    public int bought;
    public int motor_max = 120;

	// Use this for initialization
	void Awake () {
        if (PlayerPrefs.HasKey(brand + "_bought"))
        {
            bought = PlayerPrefs.GetInt(brand + "_bought");
        }
        else
        {
            bought = 0;//false
        }
	}

    public void Buy()
    {
        bought = 1;//true
        PlayerPrefs.SetInt(brand + "_bought", bought);
        PlayerPrefs.Save();
    }
}
