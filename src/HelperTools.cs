/*
 * Formats seconds as clock strings for the on-screen timers.
 */
using UnityEngine;

public static class HelperTools {

    /// <summary>
    /// Gives zero-padded minutes and seconds, so 75.4 becomes "01:15".
    /// </summary>
    public static string timeString(float timer)
    {
        int min = (int)Mathf.Floor((timer / 60));
        int sec = (int)(timer - (min * 60));

        string timer_min = min.ToString();
        string timer_sec = sec.ToString();

        if (min < 10) timer_min = "0" + timer_min;
        if (sec < 10) timer_sec = "0" + timer_sec;

        return timer_min + ":" + timer_sec;


    }

    public static string timeString2(float timer)
    {
        // full time with milliseconds

        if (timer == 0)
        {
            return "--:--:--";
        }

        int min = (int)Mathf.Floor((timer / 60));
        int sec = (int)(timer - (min * 60));
        float mili = (timer - ((min * 60) + sec)) * 100;
        int mili2 = (int)mili;

        string timer_min = min.ToString();
        string timer_sec = sec.ToString();
        string timer_mili = mili2.ToString();

        if (min < 10) timer_min =  "0" + timer_min;
        if (sec < 10) timer_sec =  "0" + timer_sec;
        if (mili2 < 10) timer_mili =  "0" + mili2;

        return timer_min + ":" + timer_sec + ":" + timer_mili;

        
    }

    /// <summary>
    /// Returns only the seconds part, or "go" once that part reaches 0. For example, 3.7 gives "3",
    /// and 0.4 gives "go".
    /// </summary>
    public static string timeString3(float timer)
    {

        int min = (int)Mathf.Floor((timer / 60));
        int sec = (int)(timer - (min * 60));

        string timer_min = min.ToString();
        string timer_sec = sec.ToString();

        if (min < 10) timer_min =  "0" + timer_min;
        if (sec == 0)
        {
            return "go";
        }

        return  timer_sec;
    }
}
