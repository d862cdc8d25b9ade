// Stand-in for the Unity engine's player loop and its static services (time, screen, preferences,
// application, input). Engine is not Unity's: it is the loop that the host program drives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame_time = 1f / 60;
        public static bool quit;

        internal static List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static int? level_to_load;
        static bool quit_asked;

        // Scenes in build order, each with the code that creates its objects.
        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        public static void LoadFirstScene()
        {
            PlayerPrefs.Load();
            Load(0);
        }

        // Takes an object, with its children, out of the scene: nothing finds, awakes or updates it.
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        public static List<GameObject> Active() { return objects.FindAll(go => !go.destroyed && go.activeInHierarchy); }

        public static void PressKey(KeyCode key) { keys.Add(key); }
        internal static bool KeyDown(KeyCode key) { return keys.Contains(key); }

        // One frame. Returns true when it ended by loading a level.
        public static bool Frame()
        {
            // Every frame advances exactly 1/60 s times timeScale, so at a time scale of 0.5
            // deltaTime is 1/120 s. Unity measures the real time the previous frame took.
            Time.deltaTime = frame_time * Time.timeScale;
            // Objects that a Start switches on are awoken and started in the same frame.
            bool starting = true;
            while (starting)
            {
                starting = false;
                foreach (Component c in Components())
                    if (!c.awoken && !c.destroyed) Awake(c);
                foreach (Component c in Components())
                    if (c is Behaviour b && b.enabled && !c.started && !c.destroyed)
                    {
                        c.started = starting = true;
                        Call(c, "Start");
                    }
            }
            foreach (Component c in Components())
                if (c is Behaviour b && b.enabled && c.started && !c.destroyed) Call(c, "Update");
            keys.Clear();

            if (quit_asked)
            {
                foreach (Component c in Components()) Call(c, "OnApplicationQuit");
                quit = true;
                Console.WriteLine("application quit");
            }
            else if (level_to_load.HasValue)
            {
                Load(level_to_load.Value);
                return true;
            }
            return false;
        }

        static List<Component> Components() { return Active().SelectMany(go => go.components).ToList(); }

        static void Awake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
        }

        internal static void AskLoad(int index) { level_to_load = index; }
        internal static void AskQuit() { quit_asked = true; }

        // Destroys every object that DontDestroyOnLoad did not keep, builds the scene, then tells
        // the kept objects.
        static void Load(int index)
        {
            level_to_load = null;
            foreach (GameObject go in objects.ToArray())
                if (!Kept(go)) Destroy(go);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            List<GameObject> kept = objects.ToList();
            scenes[index].Value();
            foreach (GameObject go in kept)
                foreach (Component c in go.components.ToArray()) Call(c, "OnLevelWasLoaded", index);
        }

        static bool Kept(GameObject go) { return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject)); }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject clone = Clone(original, map);
            clone.name = original.name + "(Clone)";
            // Only public fields are copied, and references into the original are mapped to the
            // copy. Unity's Instantiate also copies private fields marked SerializeField; here
            // those keep a fresh instance's defaults.
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    {
                        object value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value != null && map.ContainsKey(value) ? map[value] : value);
                    }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (object copy in map.Values)
                if (copy is Component c && c.gameObject.activeInHierarchy) Awake(c);
            return clone;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            Type[] types = original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes;
            GameObject go = new GameObject(original.name, types) { tag = original.tag, active = original.active };
            go.transform.position = original.transform.position;
            go.transform.rotation = original.transform.rotation;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType());
                    go.Attach(copy);
                    map[c] = copy;
                }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, map).transform.parent = go.transform;
            return go;
        }

        internal static void Destroy(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            go.transform.parent = null;
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Calls a script's method by name, public or not; an exception is printed, as Unity logs it,
        // and the game goes on.
        internal static bool Call(Component c, string name, object value = null)
        {
            Type type = c.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            try
            {
                if (args.Length == 1)
                    args[0] = value is string text && parameters[0].ParameterType != typeof(string)
                        ? Convert.ChangeType(text, parameters[0].ParameterType, CultureInfo.InvariantCulture) : value;
                method.Invoke(c, args);
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine("Exception in " + type.Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message);
            }
            return true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Only stored here. In Unity, setting it to NeverSleep keeps the device's screen from
        /// dimming.
        /// </summary>
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Kept in memory; Save writes them to a file in the working folder, read back at the next start.
    public static class PlayerPrefs
    {
        public const string file = "playerprefs.txt";
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        internal static void Load()
        {
            prefs.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                prefs[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
            }
        }

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }

        /// <summary>
        /// Only an explicit Save writes the file, and Engine's quit path does not call it. Unity
        /// also writes preferences to disk when the application quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "int\t" : "string\t") + p.Key + "\t" + p.Value));
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum HideFlags { None = 0, DontSave = 52 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        // The host program always plays; there is no editor.
        public static bool isPlaying { get { return true; } }
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index) { Engine.AskLoad(index); }

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index < 0) Console.WriteLine("Level '" + name + "' couldn't be loaded because it is not in the build");
            else Engine.AskLoad(index);
        }

        public static void Quit() { Engine.AskQuit(); }

        // The stand-in for the browser.
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        /// <summary>
        /// A field that the tilt command sets, holding its value until set again. In Unity, it is a
        /// read-only property that reports the device's accelerometer.
        /// </summary>
        public static Vector3 acceleration;
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }
    }

    public class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }
}
