/*
 * Drives the game from a text script. Main registers the six scene builders in build order, which
 * makes "launch" scene 0, then loads that scene and runs frames before it reads any command. Each
 * later input line is one command: wait advances frames, show and inspect print state, and the
 * rest deliver a simulated event to a named active object and then step a frame so the scripts
 * react to it. The events are a message, a toggle change, a key press, a tilt, a pointer event, or
 * a trigger or collision. All state lives in Engine and the static engine classes; Program keeps
 * none of its own between commands.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host: it plays the engine's part. It registers the game's scenes, loads the first, and runs
/// frames while it reads the user's actions from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Set before the first scene is built, so any Awake or Start that reads
        // Application.platform already sees Android.
        Application.platform = RuntimePlatform.Android;
        Engine.AddScene("launch", Scenes.Launch);
        Engine.AddScene("title", Scenes.Title);
        Engine.AddScene("garage", Scenes.Garage);
        Engine.AddScene("options", Scenes.Options);
        Engine.AddScene("levels", Scenes.Levels);
        Engine.AddScene("game_scene", Scenes.Game);
        // Reads the saved preferences and builds scene 0, so the scene added first here is the one
        // the game opens with.
        Engine.LoadFirstScene();
        // Runs the first frame before any input, and keeps going if that frame loads another
        // scene.
        Step();
        string line;
        // Ends at the end of input, or once a frame has handled Application.Quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # are comments in the command script.
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // A failing command is echoed with its error and the loop goes on; for example, a
                // missing word gives an index error and a malformed number gives a format error.
                Console.WriteLine("? " + line + " (" + e.Message + ")");
            }
        }
    }

    // Runs a frame, and another while a frame ends by loading a level, so that the new scene has
    // started when the next command comes.
    static void Step()
    {
        while (Engine.Frame() && !Engine.quit) { }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // The argument is in seconds at 60 frames each: "wait 0.5" runs 30 frames and a
                // bare "wait" runs 1. The cast truncates, so "wait 0.01" gives 0.6 and runs none.
                int frames = words.Length > 1 ? (int)(Number(words[1]) * 60) : 1;
                for (int i = 0; i < frames && !Engine.quit; i++) Step();
                return;
            case "show":
                Show();
                return;
            case "inspect":
                Inspect(Find(words[1]));
                return;
        }
        // Only these words are events. Anything else is echoed with "?" and no frame is run.
        if (Array.IndexOf(new[] { "click", "toggle", "key", "tilt", "touch", "enter", "exit", "hit" }, words[0]) < 0)
        {
            Console.WriteLine("? " + string.Join(" ", words));
            return;
        }
        // key and tilt act globally. Every other event needs words[1] to name an active object; if
        // it can't be found, the command is dropped without a frame.
        bool global = words[0] == "key" || words[0] == "tilt";
        GameObject target = global ? null : Find(words[1]);
        if (target == null && !global) return;
        switch (words[0])
        {
            case "click":
                // Any words after the method name are joined with single spaces into one argument,
                // so "click X M a b" sends M with "a b". With no such words, the argument is null.
                target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                break;
            case "toggle":
                // Any word other than "on", not only "off", switches the toggle off.
                target.GetComponent<Toggle>().isOn = words[2] == "on";
                break;
            case "key":
                // Parsed without regard to case, so "key escape" works; a name that is not in
                // KeyCode throws and is reported by Main.
                Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                break;
            case "tilt":
                // Only the x axis is set, and the value stays in Input.acceleration for later
                // frames until the next tilt command.
                Input.acceleration = new Vector3(Number(words[1]), 0, 0);
                break;
            case "touch":
                // Form: touch name down|drag|up x y. Any third word other than down or drag is
                // treated as up.
                PointerEventData data = new PointerEventData { position = new Vector2(Number(words[3]), Number(words[4])) };
                if (words[2] == "down") target.GetComponent<IPointerDownHandler>().OnPointerDown(data);
                else if (words[2] == "drag") target.GetComponent<IDragHandler>().OnDrag(data);
                else target.GetComponent<IPointerUpHandler>().OnPointerUp(data);
                break;
            case "enter":
            case "exit":
            case "hit":
                // The third word names the other object, whose collider is what the target
                // receives.
                GameObject other = Find(words[2]);
                if (other == null) return;
                Collider collider = other.GetComponent<Collider>();
                if (collider == null)
                {
                    Console.WriteLine(other.name + " has no collider");
                    return;
                }
                // hit wraps the collider in a Collision for OnCollisionEnter, while enter and exit
                // pass the collider itself.
                if (words[0] == "hit") target.SendMessage("OnCollisionEnter", new Collision(collider));
                else target.SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
                break;
        }
        // One step after each event, so its effects, including a scene load it asks for, are in
        // place before the next command.
        Step();
    }

    /// <summary>
    /// Parsed with the invariant culture, so "0.5" works on any system locale and "0,5" fails.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static GameObject Find(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("no active object named " + name);
        return go;
    }

    static string OnOff(bool on) { return on ? "on" : "off"; }

    static void Show()
    {
        // Prints the scene name, time scale and sleep timeout, then each active object's text,
        // image and toggle state in Engine's list order.
        Console.WriteLine("scene " + Application.loadedLevelName + " (time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + ", sleep timeout " + Screen.sleepTimeout + ")");
        foreach (GameObject go in Engine.Active())
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Toggle toggle = go.GetComponent<Toggle>();
            // Newlines are escaped so each text stays on one output line, and "(off)" marks a
            // disabled Text component.
            if (text != null) Console.WriteLine(go.name + ": \"" + text.text.Replace("\n", "\\n") + "\"" + (text.enabled ? "" : " (off)"));
            if (image != null) Console.WriteLine(go.name + ": image " + OnOff(image.enabled));
            if (toggle != null) Console.WriteLine(go.name + ": toggle " + OnOff(toggle.isOn));
        }
    }

    static void Inspect(GameObject go)
    {
        if (go == null) return;
        Console.WriteLine(go.name + ": position " + go.transform.position + ", rotation " + go.transform.eulerAngles + ", tag " + go.tag);
        // Lists only Behaviour components, and only their public instance fields; properties are
        // not shown.
        foreach (Component c in go.GetComponents<Behaviour>())
        {
            string fields = string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Select(f => f.Name + "=" + Value(f.GetValue(c))));
            Console.WriteLine("  " + c.GetType().Name + ": " + fields);
        }
    }

    static string Value(object value)
    {
        // Objects and components print as their GameObject's name, and arrays print recursively
        // through this method. A float prints with at most two decimals, so 0.333 shows as 0.33.
        if (value is GameObject go) return go.name;
        if (value is Component c) return c == null ? "null" : c.gameObject.name;
        if (value is float f) return Vector3.Text(f);
        if (value is string s) return "\"" + s + "\"";
        if (value is Array array) return "[" + string.Join(", ", array.Cast<object>().Select(Value)) + "]";
        return value == null ? "null" : value.ToString();
    }
}
