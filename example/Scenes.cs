using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, in place of the engine's scene files: each method creates the objects that the
/// scripts look up by name or tag or are given in public fields. Art is left out.
/// </summary>
public static class Scenes
{
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static T Ui<T>(string name, GameObject parent = null) where T : Component, new()
    {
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
        LoadingFetching loading = Obj("LoadingFetching").AddComponent<LoadingFetching>();
        loading.process_back_button = true;
        loading.scene_to_go_back = back_to;
        Label("txt_loading", "loading...").enabled = false;
        return loading;
    }

    public static void Launch()
    {
        GameObject init = Obj("Init");
        init.AddComponent<AdsLaunch>();
        init.AddComponent<Init>();
        Admob admob = Obj("Admob").AddComponent<Admob>();
        admob.ad_banner_id = "banner-unit";
        admob.ad_interstitial_id = "interstitial-unit";
        admob.mobilefuel_id = "mobilefuel-placement";
        admob.banner_levels = new[] { "title", "garage", "options", "levels" };
        admob.interstitial_levels = new[] { "game_scene" };
    }

    public static void Title()
    {
        Label("txt_title", "driving");
        Rating rating = Obj("Rating").AddComponent<Rating>();
        rating.grp_rate = Obj("grp_rate");
        Label("txt_rate", "enjoying the game? please rate it", rating.grp_rate);
        rating.grp_rate.SetActive(false);
        Navigation(null);
        Obj("AdsScene").AddComponent<AdsScene>();
    }
}
