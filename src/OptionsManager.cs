/*
 * Shows and saves the options. Start sets the steering and aid toggles from PlayerPrefs, writing
 * the defaults when keys are missing. UpdateOptions writes the toggle states back as
 * "arrows"/"tilt"/"wheel" and "on"/"off", which GameCore reads at the start of a level.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsManager : MonoBehaviour {

    public bool tilt_default;
    public bool wheel_default;
    public bool arrows_default = true;

    public Toggle tgl_arrows, tgl_tilt, tgl_wheel,tgl_abs,tgl_tc,tgl_esp;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("steering"))
        {
            if (PlayerPrefs.GetString("steering") == "arrows")
                tgl_arrows.isOn = true;
            if (PlayerPrefs.GetString("steering") == "tilt")
                tgl_tilt.isOn=true;
            if (PlayerPrefs.GetString("steering") == "wheel")
                tgl_wheel.isOn = true;
        }
        else
        {
            // As in GameCore, a later default wins: with tilt_default and wheel_default both set,
            // "wheel" is saved and both of those toggles are set on. The choice is saved at once.
            if (arrows_default)
            {
                PlayerPrefs.SetString("steering", "arrows");
                tgl_arrows.isOn = true;
            }
            if (tilt_default)
            {
                PlayerPrefs.SetString("steering", "tilt");
                tgl_tilt.isOn = true;
            }
            if (wheel_default)
            {
                PlayerPrefs.SetString("steering", "wheel");
                tgl_wheel.isOn = true;
            }

        }

        // Missing aid keys are saved as "on", the same default GameCore applies.
        if (!PlayerPrefs.HasKey("abs"))
            PlayerPrefs.SetString("abs", "on");
        tgl_abs.isOn = (PlayerPrefs.GetString("abs") == "on") ? true : false;
        if (!PlayerPrefs.HasKey("tc"))
            PlayerPrefs.SetString("tc", "on");
        tgl_tc.isOn = (PlayerPrefs.GetString("tc") == "on") ? true : false;
        if (!PlayerPrefs.HasKey("esp"))
            PlayerPrefs.SetString("esp", "on");
        tgl_esp.isOn = (PlayerPrefs.GetString("esp") == "on") ? true : false;
    }

    public void UpdateOptions()
    {
        // If more than one toggle is on, the last one checked wins, so wheel beats tilt and tilt
        // beats arrows.
        if (tgl_arrows.isOn) PlayerPrefs.SetString("steering","arrows");
        if (tgl_tilt.isOn) PlayerPrefs.SetString("steering", "tilt");
        if (tgl_wheel.isOn) PlayerPrefs.SetString("steering", "wheel");

        PlayerPrefs.SetString("abs", (tgl_abs.isOn) ? "on" : "off");
        PlayerPrefs.SetString("tc", (tgl_tc.isOn) ? "on" : "off");
        PlayerPrefs.SetString("esp", (tgl_esp.isOn) ? "on" : "off");
        
        PlayerPrefs.Save();
    }
}
