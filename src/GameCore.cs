/*
 * Runs one driving level. Awake restores the saved car index, money and steering mode, spawns the
 * chosen car and keeps the screen awake. Start hides the controls that mode doesn't use, copies
 * the abs, tc and esp switches onto the car, activates the saved level and moves the car to its
 * start point. Each frame, Update counts down the level timer, fades the two message labels, and
 * GameLogic counts tagged hits and checkpoints to decide a win or a failure. Money, stars, the
 * current level and the highest unlocked level live in PlayerPrefs, where the garage and the level
 * buttons read them.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCore : MonoBehaviour {

    public GameObject[] cars;
    public Transform[] spawn_points;
    public float timer;

    /// <summary>
    /// Each pair drives one message label's fade: the first value counts down in seconds, the
    /// second keeps the starting length, so their ratio falls from 1 to 0.
    /// </summary>
    private float color_timer,color_timer2,msg_time,msg_time2;

    /// <summary>
    /// Assigned in Awake, so other scripts can reach the running game through GameCore.instance
    /// from their Start onward.
    /// </summary>
    public static GameCore instance;

    public Color clr_set,clr_transparent;

    private bool penalty;

    public int money = 2000;
    string game_type = "checkpoint";
    string steering_type = "arrows";

    public bool tilt_default;
    public bool wheel_default;
    public bool arrows_default = true;
    bool timer_active = true;

    /// <summary>
    /// car_i must be a valid index into cars. spawn_i is not assigned in this class, so spawning
    /// uses spawn_points[0], and Start then moves the car to the level's StartPoint.
    /// </summary>
    int car_i,spawn_i;
    GameObject car;
    /// <summary>
    /// 1-based, so level 1 maps to levels[0].
    /// </summary>
    public int current_level = 1;
    int how_many_levels;
    int hits;
    int hit_limit;
    int checkpoints;
    bool game_finished;
    GameObject end_text,next_button;
    public GameObject[] levels;

	// Use this for initialization
	void Awake () {

        instance = this;

        if(PlayerPrefs.HasKey("car"))
        {
            car_i = PlayerPrefs.GetInt("car");
        }
        else
        {
            car_i = 0;
        }

        if(PlayerPrefs.HasKey("money"))
        {
            money = PlayerPrefs.GetInt("money");
        }
        else
            money = 2000;

        // Steering type
        if (PlayerPrefs.HasKey("steering"))
        {
            steering_type = PlayerPrefs.GetString("steering");
        }
        else
        {
            // The three checks have no else, so a later default overrides an earlier one: with
            // both arrows_default and wheel_default set, the result is "wheel". They run only when
            // no "steering" key has been saved.
            if (arrows_default)
            {
                steering_type = "arrows";
                
            }
            if (tilt_default)
            {
                steering_type = "tilt";
                
            }
            if (wheel_default)
            {
                steering_type = "wheel";
                
            }

        }

        // Spawn car
        car = (GameObject)Instantiate(cars[car_i], spawn_points[spawn_i].position, spawn_points[spawn_i].rotation);

        // Timer
        SetTime(120);

        // Game type
        if(PlayerPrefs.HasKey("gametype"))
        {
            game_type = PlayerPrefs.GetString("gametype");
        }
        else
        {
            game_type = "checkpoint";
        }

        // Keep screen on
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void Start()
    {
        // Build UI
        if (steering_type == "arrows")
        {
            // GameObject.Find skips inactive objects, so these UI objects must still be active
            // when Start runs.
            GameObject.Find("img_wheel").SetActive(false); 
        }
        if (steering_type == "tilt")
        {
            GameObject.Find("btn_right").SetActive(false);
            GameObject.Find("btn_left").SetActive(false);
            GameObject.Find("img_wheel").SetActive(false);
            // MyInput sets its instance in its own Awake, and every Awake runs before any Start,
            // so the reference is ready here.
            MyInput.instance.use_accelerometer = true;
        }
        if (steering_type == "wheel")
        {
            GameObject.Find("btn_right").SetActive(false);
            GameObject.Find("btn_left").SetActive(false);
            GameObject.Find("img_wheel").SetActive(true);
            MyInput.instance.use_wheel = true;
        }

        // A missing abs, tc or esp key is first saved as "on" and then read, so a fresh install
        // has all three aids enabled.
        if (!PlayerPrefs.HasKey("abs"))
            PlayerPrefs.SetString("abs", "on");
        car.GetComponent<CarSettings>().abs = (PlayerPrefs.GetString("abs") == "on") ? true : false;
        if (!PlayerPrefs.HasKey("tc"))
            PlayerPrefs.SetString("tc", "on");
        car.GetComponent<CarSettings>().tc = (PlayerPrefs.GetString("tc") == "on") ? true : false;
        if (!PlayerPrefs.HasKey("esp"))
            PlayerPrefs.SetString("esp", "on");
        car.GetComponent<CarSettings>().esp = (PlayerPrefs.GetString("esp") == "on") ? true : false;

        // Motor power
        car.GetComponent<CarControl>().motorMax = car.GetComponent<CarInfo>().motor_max;

        // Game Mode
        GameLogicStart();
    }
	
	// Update is called once per frame
	void Update () {
	
        // Timer
        Timer();

        // Money
        GameObject.Find("txt_money").GetComponent<Text>().text = "$" + money.ToString();

        // Msg color update
        GameObject.Find("txt_message").GetComponent<Text>().color = Color.Lerp(clr_transparent, clr_set, color_timer / msg_time);
        // With t = 5 the factor starts at 5/5 = 1 (fully clr_set); 2.5 seconds later it is 0.5,
        // and at 0 the label is clr_transparent.
        GameObject.Find("txt_message_center").GetComponent<Text>().color = Color.Lerp(clr_transparent, clr_set, color_timer2 / msg_time2);

        // Game logic
        GameLogic();
	}

    /// <summary>
    /// Update calls this before GameLogic, so the out-of-time check sees the value from the same
    /// frame.
    /// </summary>
    void Timer()
    {
        if (timer_active) {
            // When the subtraction crosses zero, for example from 0.01 with a delta of 0.02, the
            // timer is briefly -0.01. GameLogic sees that negative value in the same frame, and
            // the next frame clamps it to 0.
            if (timer > 0)
            {
                timer -= Time.deltaTime;
            }
            else
                timer = 0;
            GameObject.Find("txt_time").GetComponent<Text>().text = HelperTools.timeString(timer);
        }

        // The fade timers stop at 0, which leaves the fade factor at 0 and the label at
        // clr_transparent.
        if(color_timer > 0) {
            color_timer -= Time.deltaTime;
        }
        else
            color_timer = 0;

        if (color_timer2 > 0)
        {
            color_timer2 -= Time.deltaTime;
        }
        else
            color_timer2 = 0;
    }

    public void SetTime(float set_time)
    {
        timer = set_time;
    }

    /// <summary>
    /// Shows the text at full colour and restarts its fade, which lasts t seconds.
    /// </summary>
    public void SetMessage(string message, int t)
    {
        GameObject.Find("txt_message").GetComponent<Text>().text = message;
        GameObject.Find("txt_message").GetComponent<Text>().color = clr_set;
        color_timer = t;
        msg_time = t;
    }

    public void SetMessageCenter(string message, int t)
    {
        GameObject.Find("txt_message_center").GetComponent<Text>().text = message;
        GameObject.Find("txt_message_center").GetComponent<Text>().color = clr_set;
        color_timer2 = t;
        msg_time2 = t;
    }

    /// <summary>
    /// Money floors at 0, so a balance of 150 becomes 0. The lower balance is not written here; the
    /// next reward or checkpoint saves it.
    /// </summary>
    public void ApplyPenalty()
    {
        penalty = true;
        money = money - 200;
        if (money < 0) money = 0;
        SetMessage("Time out! -$200", 5);

    }

    /// <summary>
    /// Resets the countdown to 120 seconds, which replaces the level's time_limit, and saves the
    /// new balance at once.
    /// </summary>
    public void ApplyReward(string msg, int reward)
    {
        penalty = false;
        SetTime(120);
        money = money + reward;
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
        SetMessageCenter(msg + " +$" + reward.ToString(), 5);
    }

    /// <summary>
    /// Saves the balance only; GameLogic shows the amount in the end text.
    /// </summary>
    public void ApplyRewardForLevel(int reward)
    {
        money = money + reward;
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Each checkpoint adds $100, saves the balance and restarts the countdown at 120 seconds.
    /// </summary>
    public void CheckpointReached()
    {
        penalty = false;
        SetTime(120);
        money = money + 100;
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.Save();
        SetMessage("Checkpoint reached! +$100", 5);
    }

    /// <summary>
    /// Keeps only the yaw, which sets the car upright without moving it or changing its heading.
    /// </summary>
    public void RepositionCar()
    {
        car.transform.rotation = Quaternion.Euler(0, car.transform.rotation.eulerAngles.y, 0);
    }

    void GameLogicStart()
    {
        timer_active = true;
        current_level = (PlayerPrefs.HasKey("level")) ? PlayerPrefs.GetInt("level") : 1;

        how_many_levels = levels.Length;
        // The saved "level" must lie between 1 and levels.Length, or this index is out of range.
        levels[current_level - 1].SetActive(true);

        // FindObjectOfType only searches active objects, so the level activated just above
        // supplies these limits. The time_limit overrides the 120 seconds set in Awake.
        hit_limit = FindObjectOfType<LevelInfo>().hit_limit;
        timer = FindObjectOfType<LevelInfo>().time_limit;
        SetMessageCenter(FindObjectOfType<LevelInfo>().message, 10);

        // Both objects are looked up while still active and then hidden. The kept references let
        // GameLogic show them again, because Find could not see them once they are inactive.
        next_button = GameObject.Find("btn_next");
        next_button.SetActive(false);

        end_text = GameObject.Find("txt_end");
        end_text.SetActive(false);

        // StartPoint is found inside the level that was just activated.
        car.transform.position = GameObject.Find("StartPoint").transform.position;
        car.transform.rotation = GameObject.Find("StartPoint").transform.rotation;

        // Level no.
        GameObject.Find("txt_level").GetComponent<Text>().text = "level " + current_level.ToString();
    }

    string GameLogic()
    {
        string status = "none";

        // Hits
        hits = GameObject.FindGameObjectsWithTag("Hit").Length;
        // The hit count is recomputed each frame from the objects currently tagged "Hit".
        GameObject.Find("txt_hitcounter").GetComponent<Text>().text = "hits: " + hits.ToString() + "/" + hit_limit.ToString();

        // Checkpoints
        checkpoints = GameObject.FindGameObjectsWithTag("Checkpoint").Length;
        // Only checkpoints still carrying the tag are counted, so the level is won when none
        // remain.
        GameObject.Find("txt_checkpoints").GetComponent<Text>().text = "checkpoints to go: " + checkpoints.ToString();

        // game_finished makes this block, and both failure blocks below, run at most once per
        // level.
        if(checkpoints == 0 && !game_finished)
        {
            timer_active = false;
            game_finished = true;
            MyInput.instance.steering_enabled = false;
            //Game complete. Assess stars & reward
            int sts = 3;
            // Stars are 3 minus the hits, with a floor of 0, and the reward is 100 + 100 per star.
            // For example, 1 hit gives 2 stars and $300, and 4 hits give 0 stars and $100.
            sts -= hits;
            if (sts < 0) sts = 0;
            int rwd = 100;
            rwd += sts * 100;
            ApplyRewardForLevel(rwd);
            end_text.SetActive(true);
            end_text.GetComponent<Text>().text="level completed\n+ $" + rwd.ToString();

            // Next button
                next_button.SetActive(true);

            // Stars
            PlayerPrefs.SetInt("stars" + current_level.ToString(), sts);

            // The unlock only advances when the finished level is the highest one reached (1 when
            // no key is saved), so replaying an earlier level changes nothing.
            if (current_level == ((PlayerPrefs.HasKey("max_level")) ? PlayerPrefs.GetInt("max_level") : 1))
            {
                PlayerPrefs.SetInt("max_level", current_level + 1);
            }

            // next level
            if (current_level == how_many_levels)
            {
                // On the last level there is no next level, so the button is hidden again.
                next_button.SetActive(false);
            }
            PlayerPrefs.Save();
        }

        // Below this: game over.

        if(timer < 0 && !game_finished) // Out of time
        {
            timer_active = false;
            game_finished = true;
            end_text.SetActive(true);
            end_text.GetComponent<Text>().text="failed\nout of time";
            MyInput.instance.steering_enabled = false;
        }
        // The limit itself is allowed: with hit_limit 2, the third hit fails. This check runs
        // after the win block, so a win in the same frame takes precedence.
        if (hits > hit_limit && !game_finished) // Too many hits
        {
            timer_active = false;
            game_finished = true;
            end_text.SetActive(true);
            end_text.GetComponent<Text>().text="failed\ntoo many hits";
            MyInput.instance.steering_enabled = false;
        }

        return status;
    }

    /// <summary>
    /// Stores the next 1-based level under "level", which GameLogicStart reads when the level
    /// starts.
    /// </summary>
    public void NextLevel()
    {
        current_level++;
        PlayerPrefs.SetInt("level", current_level);
    }
}
