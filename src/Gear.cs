/*
 * Toggles the gear between forward and reverse, flips the two arrow images and passes 1 or -1 to
 * MyInput.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gear : MonoBehaviour
{
   

    public Image g_up, g_down;
    private int gear = 1;

    public void GearChange()
    {
		g_up.enabled = !g_up.enabled;
        g_down.enabled = !g_down.enabled;
        gear = gear * (-1);
        MyInput.instance.SetG(gear);
    }

}
