/*
 * Builds each scene's objects in code; Engine.Load calls one of the public builders after
 * destroying the previous scene's objects. Obj, Ui and Label create plain, UI and text objects,
 * and the builders wire them into the scripts' public fields before any Awake runs, since Awake
 * and Start come only with the next Engine.Frame. Cars, level visuals and the cars' parts are
 * passed to Engine.Prefab, which takes them out of the scene so that nothing awakes, updates or
 * finds them, and they serve only as templates. Game builds its levels and then deactivates them,
 * so their scripts stay dormant until something activates one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, in place of the engine's scene files: each method creates the objects that the
/// scripts look up by name or tag or are given in public fields. Art is left out.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Levels builds one button per level (level1, level2), matching the two levels that Game
    /// builds.
    /// </summary>
    const int level_count = 2;

    /// <summary>
    /// Creates an object with a tag, "Untagged" by default, and optionally makes it a child of
    /// parent.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static T Ui<T>(string name, GameObject parent = null) where T : Component, new()
    {
        // UI objects get a RectTransform. Engine.Clone checks for it, so copies of a UI object
        // keep a RectTransform too.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static Text Label(string name, string text = "", GameObject parent = null)
    {
        Text label = Ui<Text>(name, parent);
        label.text = text;
        return label;
    }

    // Scene navigation, with the loading text that it shows.
    static LoadingFetching Navigation(string back_to)
    {
        // Each scene with navigation gets its own LoadingFetching; back_to is a scene name as
        // registered in Program, or null for none.
        LoadingFetching loading = Obj("LoadingFetching").AddComponent<LoadingFetching>();
        loading.process_back_button = true;
        loading.scene_to_go_back = back_to;
        // The loading label starts disabled, so show marks it "(off)".
        Label("txt_loading", "loading...").enabled = false;
        return loading;
    }

    public static void Launch()
    {
        // One object carries both startup scripts; the order they are added in is the order Engine
        // awakes and starts them.
        GameObject init = Obj("Init");
        init.AddComponent<AdsLaunch>();
        init.AddComponent<Init>();
        Admob admob = Obj("Admob").AddComponent<Admob>();
        admob.ad_banner_id = "banner-unit";
        admob.ad_interstitial_id = "interstitial-unit";
        admob.mobilefuel_id = "mobilefuel-placement";
        // These are scene names as registered in Program: banners for the four menu scenes and
        // interstitials for the game scene only.
        admob.banner_levels = new[] { "title", "garage", "options", "levels" };
        admob.interstitial_levels = new[] { "game_scene" };
    }

    public static void Title()
    {
        Label("txt_title", "driving");
        Rating rating = Obj("Rating").AddComponent<Rating>();
        // grp_rate is made active so its label can be parented, then switched off at once. After
        // that, neither it nor its label is in Engine.Active, so show and Find skip them.
        rating.grp_rate = Obj("grp_rate");
        Label("txt_rate", "enjoying the game? please rate it", rating.grp_rate);
        rating.grp_rate.SetActive(false);
        Navigation(null);
        Obj("AdsScene").AddComponent<AdsScene>();
    }

    // The car prefabs, shared by the garage and the game scene.
    static GameObject[] Cars()
    {
        // Each call builds fresh prefabs, so the garage and the game scene each get their own
        // three cars, priced 500, 1500 and 4000.
        return new[] { Car("compact", 500, 20), Car("coupe", 1500, 25), Car("roadster", 4000, 30) };
    }

    static GameObject Car(string brand, int price, int motor_max)
    {
        // The root is tagged Player, while its collider sits on the Body child tagged Car, so a
        // collision or trigger event names Body.
        GameObject car = Obj(brand, null, "Player");
        CarInfo info = car.AddComponent<CarInfo>();
        info.brand = brand;
        info.price = price;
        info.motor_max = motor_max;
        car.AddComponent<CarControl>();
        car.AddComponent<CarSettings>();
        car.AddComponent<CarSound>();
        // The car's parts are created first so that Prefab removes them together with the car.
        Obj("CoM", car).transform.position = new Vector3(0, 0.5f, 0);
        Obj("Audio", car);
        Obj("Body", car, "Car").AddComponent<Collider>();
        // Removes the car and its children from the scene list, leaving a template that only
        // Instantiate brings back as a live copy.
        return Engine.Prefab(car);
    }

    public static void Garage()
    {
        GarageManager garage = Obj("GarageManager").AddComponent<GarageManager>();
        garage.cars = Cars();
        // The buttons are text labels, handed to the manager as GameObjects.
        garage.button_buy = Label("button_buy", "buy").gameObject;
        garage.button_drive = Label("button_drive", "drive").gameObject;
        garage.grp_confirm = Obj("grp_confirm");
        Label("txt_confirm", "", garage.grp_confirm);
        // These labels start empty.
        Label("txt_money");
        Label("txt_price");
        Label("txt_description");
        Obj("CarDisplay").AddComponent<CarDisplayRotate>();
        Obj("CarDisplayPoint");
        Navigation("title");
    }

    public static void Options()
    {
        OptionsManager options = Obj("OptionsManager").AddComponent<OptionsManager>();
        // One toggle per option, each referenced from OptionsManager.
        options.tgl_arrows = Ui<Toggle>("tgl_arrows");
        options.tgl_tilt = Ui<Toggle>("tgl_tilt");
        options.tgl_wheel = Ui<Toggle>("tgl_wheel");
        options.tgl_abs = Ui<Toggle>("tgl_abs");
        options.tgl_tc = Ui<Toggle>("tgl_tc");
        options.tgl_esp = Ui<Toggle>("tgl_esp");
        Navigation("title");
    }

    public static void Levels()
    {
        for (int n = 1; n <= level_count; n++)
        {
            // For n = 1 this makes level1, with children level1_number (text "1"), level1_padlock
            // and level1_star1 to level1_star3.
            LevelButton button = Ui<LevelButton>("level" + n);
            Label("level" + n + "_number", n.ToString(), button.gameObject);
            button.padlock = Ui<Image>("level" + n + "_padlock", button.gameObject);
            button.star1 = Ui<Image>("level" + n + "_star1", button.gameObject);
            button.star2 = Ui<Image>("level" + n + "_star2", button.gameObject);
            button.star3 = Ui<Image>("level" + n + "_star3", button.gameObject);
        }
        Obj("LevelSelectManager").AddComponent<LevelSelectManager>();
        Obj("TypeSelectManager").AddComponent<TypeSelectManager>();
        // The only track is an empty object named track_game_scene.
        Obj("TrackSelectManager").AddComponent<TrackSelectManager>().tracks = new[] { Obj("track_game_scene") };
        // back_to_prev is set in place of a fixed scene name.
        Navigation(null).back_to_prev = true;
    }

    static GameObject Marker(string name, string tag, GameObject level, Vector3 position)
    {
        // Markers are children of their level or zone, so deactivating that parent hides them as
        // well. Each gets a Collider, which lets Program's enter, exit and hit commands use it as
        // the other object.
        GameObject marker = Obj(name, level, tag);
        marker.transform.position = position;
        marker.AddComponent<Collider>();
        return marker;
    }

    // A level: its info, start point, checkpoints, cones, a tall marker and a barrier.
    static GameObject Level(int n, int time_limit, int hit_limit, string message, GameObject[] visuals)
    {
        GameObject level = Obj("level" + n);
        LevelInfo info = level.AddComponent<LevelInfo>();
        info.time_limit = time_limit;
        info.hit_limit = hit_limit;
        info.message = message;
        LevelEdit edit = level.AddComponent<LevelEdit>();
        // Indexes 0 to 3 must follow the order of the visuals array built in Game: checkpoint,
        // tall, cone, barrier.
        edit.checkpoint = visuals[0];
        edit.tall = visuals[1];
        edit.cone = visuals[2];
        edit.barrier = visuals[3];
        GameObject start = Obj("StartPoint", level);
        // Level 1 starts at (0, 0, 10) facing along z; level 2 starts at (0, 0, 20) turned 90
        // degrees about y.
        start.transform.position = new Vector3(0, 0, 10 * n);
        start.transform.rotation = Quaternion.Euler(0, 90 * (n - 1), 0);
        // Both levels have the same checkpoints, each a tagged marker with a Checkpoint script.
        Marker("checkpoint1", "Checkpoint", level, new Vector3(0, 0, 50)).AddComponent<Checkpoint>();
        Marker("checkpoint2", "Checkpoint", level, new Vector3(30, 5, 80)).AddComponent<Checkpoint>();
        for (int i = 1; i <= 4; i++)
            Marker("cone" + i, "cone", level, new Vector3(-2, 0, 10 * i)).AddComponent<Cone>();
        Marker("tall1", "tall", level, new Vector3(5, 0, 20));
        Marker("barrier1", "barrier", level, new Vector3(-5, 0, 20));
        return level;
    }

    public static void Game()
    {
        GameCore core = Obj("GameCore").AddComponent<GameCore>();
        core.cars = Cars();
        core.spawn_points = new[] { Obj("SpawnPoint").transform };
        core.clr_set = Color.white;
        core.clr_transparent = new Color(1, 1, 1, 0);
        // Visual prefabs shared by both levels, kept in the order that Level reads them.
        GameObject[] visuals = { Engine.Prefab(Obj("checkpoint_visual")), Engine.Prefab(Obj("tall_visual")), Engine.Prefab(Obj("cone_visual")), Engine.Prefab(Obj("barrier_visual")) };
        // Level 1 allows 60 and level 2 allows 90 in time_limit, and 2 and 1 in hit_limit.
        core.levels = new[] { Level(1, 60, 2, "reach the checkpoints", visuals), Level(2, 90, 1, "jump the ramp", visuals) };

        // The stunt of level 2: a slow-motion camera zone, and two sensors that pay when both are passed.
        GameObject zone = Marker("stunt_zone", "Untagged", core.levels[1], new Vector3(0, 0, 30));
        // The zone is a child of level 2, so it and its sensors stay inactive with that level.
        StuntCamManager stunt_cam = zone.AddComponent<StuntCamManager>();
        stunt_cam.cam_pos = Obj("stunt_cam_pos", zone).transform;
        stunt_cam.cam_pos.position = new Vector3(10, 5, 30);
        StuntCompletedManager stunt = Obj("stunt_reward", core.levels[1]).AddComponent<StuntCompletedManager>();
        stunt.reward = 250;
        stunt.message = "great jump!";
        // Two sensors, at z 28 and z 36, both children of the zone.
        stunt.sensors = new[] { Marker("stunt_sensor1", "Untagged", zone, new Vector3(0, 2, 28)), Marker("stunt_sensor2", "Untagged", zone, new Vector3(0, 0, 36)) };
        foreach (GameObject sensor in stunt.sensors) sensor.AddComponent<StuntCompletedSensor>();
        // Deactivated last, after all wiring: Engine.Frame only awakes and updates objects that
        // are active in the hierarchy.
        foreach (GameObject level in core.levels) level.SetActive(false);

        Image wheel_image = Ui<Image>("img_wheel");
        wheel_image.transform.position = new Vector3(100, 100, 0);
        MyInput input = Obj("MyInput").AddComponent<MyInput>();
        // The steering wheel script sits on the wheel image, and MyInput holds a reference to it.
        input.wheel = wheel_image.gameObject.AddComponent<SteeringWheel>();
        input.use_gear = true;
        Gear gear = Obj("Gear").AddComponent<Gear>();
        gear.g_up = Ui<Image>("g_up");
        gear.g_down = Ui<Image>("g_down");
        // Only the up-gear image starts enabled.
        gear.g_down.enabled = false;
        Label("btn_left", "<");
        Label("btn_right", ">");
        // The status labels start empty.
        foreach (string text in new[] { "txt_money", "txt_time", "txt_message", "txt_message_center", "txt_hitcounter", "txt_checkpoints", "txt_level", "txt_end" })
            Label(text);
        Label("btn_next", "next");

        // Tagged MainCamera so that it can be found by tag.
        GameObject cam = Obj("MainCamera", null, "MainCamera");
        cam.AddComponent<PlayerCamera>();
        // Starts disabled, so Engine.Frame neither starts nor updates it until something enables
        // it.
        cam.AddComponent<CamSmoothLookAt>().enabled = false;
        Obj("Arrow").AddComponent<Arrow>();
        // Back from the game scene goes to "levels".
        Navigation("levels");
    }
}
