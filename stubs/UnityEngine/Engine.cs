// Stand-in for the Unity engine's services (Time, Input, PlayerPrefs, Application, Debug, scenes, ads)
// and for the engine itself: Host is the host's part, which the start and the tests drive.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        // The scenes in build order, and what builds each scene's objects.
        public static string[] buildList = new string[0];
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static bool loading, inFrame;
        internal static int frame;
        internal static double now;
        internal static Scene active;
        static string pending;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); }

        // Advances one frame of the given seconds: Start once, FixedUpdate, Update, due coroutines,
        // LateUpdate; a scene load asked for meanwhile happens at the frame's end.
        public static void Frame(float seconds)
        {
            inFrame = true;
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && script.isLive) { script.started = true; script.Call("Start"); }
            Send("FixedUpdate");
            Send("Update");
            foreach (MonoBehaviour script in Scripts()) script.StepCoroutines();
            Send("LateUpdate");
            down.Clear();
            inFrame = false;
            if (pending != null) { string name = pending; pending = null; Load(name); }
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.isLive) script.Call(message);
        }

        // Destroys the current scene's objects, builds the named scene, then wakes its active objects.
        internal static void Load(string name)
        {
            if (inFrame) { pending = name; return; }
            foreach (GameObject g in GameObject.all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>()) script.StopAllCoroutines();
            }
            GameObject.all.Clear();
            active = new Scene(name, Array.IndexOf(buildList, name));
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (GameObject g in GameObject.all.ToList())
                foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
                    if (g.activeInHierarchy) script.Wake();
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape = 27, K = 107, L = 108, R = 114 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static int loadedLevel { get { return Host.active.buildIndex; } }
        public static void LoadLevel(string name) { Host.Load(name); }
        public static void LoadLevel(int index) { Host.Load(Host.buildList[index]); }
        public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
        public static void Quit() { Console.WriteLine("[Application] Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }
        internal Scene(string name, int buildIndex) : this() { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Host.active; }
        public static void LoadScene(string sceneName) { Host.Load(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    // Plain stand-in for the ad service: ready unless a test says not, and shows nothing.
    public static class Advertisement
    {
        public static bool ready = true;
        public static bool IsReady() { return ready; }
        public static void Show() { Console.WriteLine("[Advertisement] Show: no ad service here"); }
    }
}
