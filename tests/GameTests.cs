/*
 * Plays whole levels through Player and checks the text the program prints for its show and
 * inspect commands. Each Play puts the level1 or level2 route ahead of the test's own lines, so
 * opening the level and playing it happen in a single program start. xUnit builds a new GameTests
 * for every test, so each test gets its own Player and preferences folder, and Dispose deletes
 * that folder. Separate Run calls in one test start the program anew and share only what the game
 * saved in that folder.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : IDisposable
{
    readonly Player player = new Player();
    public void Dispose() { player.Dispose(); }

    /// <summary>
    /// Each route opens the level list, picks one level there and loads its track. The two routes
    /// differ only in the level button clicked.
    /// </summary>
    static readonly string[] level1 = { "click LoadingFetching LoadScene levels", "click level1 SetLevel", "click LoadingFetching LoadSelectedTrack" };
    static readonly string[] level2 = { "click LoadingFetching LoadScene levels", "click level2 SetLevel", "click LoadingFetching LoadSelectedTrack" };

    string Play(string[] start, params string[] lines) { return player.Run(start.Concat(lines).ToArray()); }

    [Fact]
    public void LevelStartsWithTheSavedCarAndOptions()
    {
        string output = Play(level1, "show", "inspect compact(Clone)", "wait", "inspect cone_visual(Clone)");
        // The ad lines are matched as one block, so their order is part of the check.
        Assert.Contains("admob: banner banner-unit hidden\nmobilefuel: show interstitial mobilefuel-placement\nmobilefuel: fetch interstitial", output);
        // These are the starting values of the level 1 display: $2000, 59 seconds, a hit limit of
        // 2 and two checkpoints. Later tests count from these numbers.
        Assert.Contains("scene game_scene (time scale 1, sleep timeout -1)\ng_up: image on\ng_down: image off\nbtn_left: \"<\"\nbtn_right: \">\"\ntxt_money: \"$2000\"\n"
            + "txt_time: \"00:59\"\ntxt_message: \"\"\ntxt_message_center: \"reach the checkpoints\"\ntxt_hitcounter: \"hits: 0/2\"\ntxt_checkpoints: \"checkpoints to go: 2\"\ntxt_level: \"level 1\"", output);
        Assert.Contains("compact(Clone): position (0, 0, 10), rotation (0, 0, 0), tag Player", output);
        Assert.Contains("CarControl: motorMax=20, steerInput=0, motorInput=0, brakeInput=0, readUserInput=True, enabled=True\n  CarSettings: abs=True, tc=True, esp=True", output);
        Assert.Contains("cone_visual(Clone): position (-2, 0, 10), rotation (270, 0, 0)", output);

        // This is a new program start. Tilt on, ABS off and the next car chosen in the garage
        // reach the following Play only through the saved preferences.
        player.Run("click LoadingFetching LoadScene options", "toggle tgl_tilt on", "toggle tgl_abs off", "click OptionsManager UpdateOptions",
            "click LoadingFetching LoadScene garage", "click GarageManager Next", "click GarageManager SetCar");
        output = Play(level2, "show", "tilt 0.3", "inspect coupe(Clone)");
        // With tilt steering on, neither the arrow buttons nor the wheel appear in the show
        // output.
        Assert.DoesNotContain("btn_left", output);
        Assert.DoesNotContain("img_wheel", output);
        Assert.Contains("coupe(Clone): position (0, 0, 20), rotation (0, 90, 0)", output);
        // steerInput 0.3 is the tilt value given above. motorMax 25, against the compact's 20, and
        // ABS off come from the car and options saved in the earlier run.
        Assert.Contains("CarControl: motorMax=25, steerInput=0.3, motorInput=0, brakeInput=0, readUserInput=True, enabled=True\n  CarSettings: abs=False, tc=True, esp=True", output);
    }

    [Fact]
    public void CheckpointsGoAndTheArrowTurnsFlatToTheNext()
    {
        string output = Play(level1, "enter checkpoint1 Body", "show", "inspect Arrow");
        Assert.Contains("txt_checkpoints: \"checkpoints to go: 1\"", output);
        // Only the y angle is nonzero, so the arrow points toward the next checkpoint without
        // tilting.
        Assert.Contains("Arrow: position (0, 0, 0), rotation (0, 20.56, 0)", output);
    }

    [Fact]
    public void MoreHitsThanTheLimitFailTheLevelAndStopTheCar()
    {
        string output = Play(level1, "hit cone1 Body", "hit cone2 Body", "show", "hit cone3 Body", "click MyInput SetV 1", "show", "inspect compact(Clone)");
        // shows[0] holds the output before the first show, shows[1] the state after two hits and
        // shows[2] the state after the third hit.
        string[] shows = output.Split("scene game_scene");
        Assert.Contains("txt_hitcounter: \"hits: 2/2\"", shows[1]);
        Assert.DoesNotContain("txt_end", shows[1]);
        // Two hits equal the limit and keep the level going. The third hit makes 3/2 and ends the
        // level as failed.
        Assert.Contains("txt_hitcounter: \"hits: 3/2\"\ntxt_checkpoints: \"checkpoints to go: 2\"\ntxt_level: \"level 1\"\ntxt_end: \"failed\\ntoo many hits\"", shows[2]);
        // Throttle sent after the failure does not reach the car: motorInput stays 0 with the
        // brake fully on.
        Assert.Contains("steerInput=0, motorInput=0, brakeInput=1,", shows[2]);
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        // Sixty-one seconds outlast the 00:59 shown on the clock at the start.
        Assert.Contains("txt_hitcounter: \"hits: 0/2\"\ntxt_checkpoints: \"checkpoints to go: 2\"\ntxt_level: \"level 1\"\ntxt_end: \"failed\\nout of time\"",
            Play(level1, "wait 61", "show"));
    }

    [Fact]
    public void ClearingLevelsPaysStarsUnlocksAndGoesOn()
    {
        string output = Play(level1, "hit cone1 Body", "hit cone2 Body", "enter checkpoint1 Body", "enter checkpoint2 Body", "show",
            "click GameCore NextLevel", "click LoadingFetching LoadScene game_scene", "enter checkpoint1 Body", "enter checkpoint2 Body", "show",
            "click LoadingFetching LoadScene levels", "show");
        // shows[1] is level 1 after finishing, shows[2] is level 2 after finishing, and shows[3]
        // is the level list.
        string[] shows = output.Split("\nscene ");
        // Level 1 with two hits pays $200 and lights one star. Level 2 with no hits pays $400 and
        // lights all three. The $2200 in shows[2] is the $2000 start plus the first $200.
        Assert.Contains("txt_end: \"level completed\\n+ $200\"\nbtn_next: \"next\"", shows[1]);
        Assert.Contains("txt_money: \"$2200\"", shows[2]);
        Assert.Contains("txt_level: \"level 2\"\ntxt_end: \"level completed\\n+ $400\"\ntxt_loading", shows[2]);
        Assert.Contains("level1_padlock: image off\nlevel1_star1: image on\nlevel1_star2: image off\nlevel1_star3: image off", shows[3]);
        Assert.Contains("level2_padlock: image off\nlevel2_star1: image on\nlevel2_star2: image on\nlevel2_star3: image on", shows[3]);
    }

    [Fact]
    public void ControlsReachTheCar()
    {
        player.Run("click LoadingFetching LoadScene options", "toggle tgl_wheel on", "click OptionsManager UpdateOptions");
        string output = Play(level1, "show", "touch img_wheel down 200 100", "touch img_wheel drag 100 200", "click MyInput SetB 1", "inspect compact(Clone)",
            "touch img_wheel up 100 200", "wait 1", "click Gear GearChange", "click MyInput SetV 1", "show", "inspect compact(Clone)");
        Assert.DoesNotContain("btn_left", output);
        Assert.Contains("img_wheel: image on", output);
        // Dragging on the wheel from (200, 100) to (100, 200) gives steerInput -0.25, while SetB
        // holds the brake at 1.
        Assert.Contains("steerInput=-0.25, motorInput=0, brakeInput=1,", output);
        Assert.Contains("g_up: image off\ng_down: image on", output);
        // Once the wheel is let go and a second passes, steering is back to 0. The gear change
        // then turns SetV 1 into motorInput -1.
        Assert.Contains("steerInput=0, motorInput=-1, brakeInput=1,", output);
    }

    [Fact]
    public void MoneyAndMessagesFadeOut()
    {
        string output = Play(level1, "click GameCore ApplyPenalty", "wait 2.5", "inspect txt_message", "click GameCore CheckpointReached",
            "click GameCore ApplyRewardForLevel 50", "show");
        // 2.5 seconds after the penalty, the message has faded to half alpha.
        Assert.Contains("Text: text=\"Time out! -$200\", color=RGBA(1, 1, 1, 0.5)", output);
        // Money works out as 2000 - 200 penalty + 100 checkpoint + 50 reward = 1950.
        Assert.Contains("txt_money: \"$1950\"\ntxt_time: \"01:59\"\ntxt_message: \"Checkpoint reached! +$100\"", output);
    }

    [Fact]
    public void StuntSlowsTimeTurnsTheCameraAndPaysOnce()
    {
        // Entering the zone again and then loading the level list checks that leaving mid-stunt
        // restores the time scale. Escape then goes back a scene.
        string output = Play(level2, "enter stunt_zone Body", "show", "inspect MainCamera", "enter stunt_sensor1 Body", "enter stunt_sensor2 Body",
            "wait", "exit stunt_zone Body", "show", "inspect MainCamera", "enter stunt_zone Body", "click LoadingFetching LoadScene levels", "show", "key Escape", "show");
        string[] shows = output.Split("\nscene ");
        // Entering the stunt zone slows time to 0.4 and moves the main camera from the follow
        // script to the look-at script.
        Assert.StartsWith("game_scene (time scale 0.4", shows[1]);
        // The camera looks at the car at (0, 0, 20). The direction is (-10, -5, -10) with a
        // horizontal length of 14.14, so pitch is atan(5 / 14.14) = 19.47 and yaw is 225.
        Assert.Contains("MainCamera: position (10, 5, 30), rotation (19.47, 225, 0)", shows[1]);
        Assert.Contains("PlayerCamera: distance=15, height=5, defaultHeight=5, heightDamping=3, rotationDamping=3, enabled=False\n  CamSmoothLookAt: target=compact(Clone)", shows[1]);
        Assert.StartsWith("game_scene (time scale 1", shows[2]);
        // After both sensors, leaving the zone pays $250 (2000 + 250). The time scale is back to 1
        // and the follow camera takes over again.
        Assert.Contains("txt_money: \"$2250\"", shows[2]);
        Assert.Contains("txt_message_center: \"great jump! +$250\"", shows[2]);
        Assert.Contains("enabled=True\n  CamSmoothLookAt: target=compact(Clone), damping=6, enabled=False", shows[2]);
        // Loading another scene during the second stunt puts the time scale back to 1.
        Assert.StartsWith("levels (time scale 1", shows[3]);
        // Escape on the level list returns to the scene opened before it, which here is the game.
        Assert.StartsWith("game_scene", shows[4]);
    }

    [Fact]
    public void FollowCameraAndRepositionKeepTheCarsHeading()
    {
        string output = Play(level2, "click GameCore RepositionCar", "inspect compact(Clone)", "wait 5", "inspect MainCamera");
        // RepositionCar puts the car back at level 2's start, (0, 0, 20), still facing along +x.
        Assert.Contains("compact(Clone): position (0, 0, 20), rotation (0, 90, 0)", output);
        // After five seconds the camera trails 15 units behind that heading, the PlayerCamera
        // distance, so x is 0 - 15.
        Assert.Contains("MainCamera: position (-15, 5.5, 20)", output);
    }

    // Nothing in the game sets the lower mode, so this one runs the game scene in the test itself.
    [Fact]
    public void FollowCameraSitsOneUnitAboveTheCarInLowerMode()
    {
        // The scene runs in this test's own process rather than through Player. lower is a static
        // field set after loading, and the 300 frames give the camera time to reach its resting
        // point.
        Engine.AddScene("game_scene", Scenes.Game);
        Engine.LoadFirstScene();
        PlayerCamera.lower = true;
        for (int i = 0; i < 300; i++) Engine.Frame();
        Assert.Equal("(0, 1.5, -5)", GameObject.Find("MainCamera").transform.position.ToString());
    }

    [Fact]
    public void SharingOpensLinksWithTheLevel()
    {
        string output = Play(level1, "click LoadingFetching ShareToTwitter", "click LoadingFetching ShareToFacebook");
        // The links carry the level number in their text. The game name between the matched pieces
        // is left out of the check.
        Assert.Contains("open url: http://twitter.com/intent/tweet?text=I+just+completed+level+1+in+", output);
        Assert.Contains("&description=I+am+playing+", output);
        Assert.Contains("+and+I+just+completed+level+1!+Click+here", output);
    }

    [Fact]
    public void TimeFormats()
    {
        // 125.7 seconds is 2 minutes and 5 seconds; the fraction is dropped.
        Assert.Equal("02:05", HelperTools.timeString(125.7f));
        Assert.Equal("--:--:--", HelperTools.timeString2(0));
        // 65.5 seconds gives minutes, seconds and hundredths, so 01:05:50. Zero gives dashes
        // instead.
        Assert.Equal("01:05:50", HelperTools.timeString2(65.5f));
        // 3.4 shows as 3, while both 0.7 and 60.5 show go.
        Assert.Equal("3", HelperTools.timeString3(3.4f));
        Assert.Equal("go", HelperTools.timeString3(0.7f));
        Assert.Equal("go", HelperTools.timeString3(60.5f));
    }
}
