// Stand-in for the Unity engine, not the engine: the loaded scene, the frame loop, time, input and the
// other engine services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: it builds the levels, loads one and runs the frames.</summary>
    public static class Engine
    {
        public static Action<int> BuildLevel;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static int frame, levelToLoad = -1, loadFrame;
        internal static AsyncOperation loadOperation;
        private static List<Routine> routines = new List<Routine>();
        private static bool loading;

        /// <summary>Replaces the scene with the level that BuildLevel builds, then wakes its objects.</summary>
        public static void Load(int level)
        {
            foreach (GameObject o in objects) Kill(o);
            objects.Clear();
            routines.Clear();
            loading = true;
            BuildLevel(level);
            loading = false;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Wake(o);
        }

        /// <summary>Takes an object out of the scene to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject o)
        {
            o.inScene = false;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Prefab(child.gameObject);
            return o;
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>One frame: Start, physics, Update, coroutines, then what is destroyed or loaded.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = Live<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in scripts)
            {
                if (!m.started && Runs(m)) { m.started = true; Send(m, "Start"); }
            }
            Physics.Step();
            foreach (MonoBehaviour m in scripts) if (m.started && Runs(m)) Send(m, "Update");
            foreach (Routine r in routines.ToList()) r.Step();
            foreach (Object o in doomed) if (o is GameObject g) Remove(g); else o.destroyed = true;
            doomed.Clear();
            Input.Clear();
            if (loadOperation != null) loadOperation.progress = 0.9f;
            if (levelToLoad >= 0 && frame >= loadFrame)
            {
                int level = levelToLoad;
                levelToLoad = -1;
                Load(level);
                if (loadOperation != null) { loadOperation.progress = 1; loadOperation.isDone = true; loadOperation = null; }
            }
        }

        internal static void Register(GameObject o)
        {
            o.inScene = true;
            objects.Add(o);
        }

        internal static IEnumerable<T> Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        private static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy;

        /// <summary>Awake for the scripts of an active object in the scene that have not had it.</summary>
        internal static void Wake(GameObject o)
        {
            if (loading || !o.inScene || !o.activeInHierarchy) return;
            foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            }
            foreach (Transform child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>Calls a message method by name, private ones too, as Unity does.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            MethodInfo method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        private static void Kill(GameObject o)
        {
            o.destroyed = true;
            o.inScene = false;
            foreach (Component c in o.components) c.destroyed = true;
        }

        private static void Remove(GameObject o)
        {
            o.transform.parent = null;
            foreach (Transform t in o.transform.children.ToList()) Remove(t.gameObject);
            Kill(o);
            objects.Remove(o);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (routine.Next()) routines.Add(routine);
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            private object wait;
            private float until;
            private int since;

            public bool Next()
            {
                if (!body.MoveNext()) return false;
                wait = body.Current;
                since = frame;
                if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                return true;
            }

            public void Step()
            {
                if (owner.destroyed || !owner.gameObject.activeInHierarchy) { routines.Remove(this); return; }
                if (since == frame || (wait is WaitForSeconds && Time.time < until) || (wait is AsyncOperation op && !op.isDone)) return;
                if (!Next()) routines.Remove(this);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>Each frame lasts 0.02 s times timeScale; time is their sum.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        /// <summary>Replaces the scene at the end of this frame.</summary>
        public static void LoadLevel(int level)
        {
            Engine.levelToLoad = level;
            Engine.loadFrame = Engine.frame;
        }

        /// <summary>Loads the level after a frame in which its progress is 0.9.</summary>
        public static AsyncOperation LoadLevelAsync(int level)
        {
            LoadLevel(level);
            Engine.loadFrame += 2;
            return Engine.loadOperation = new AsyncOperation();
        }

        public static void Quit() => Engine.quit = true;

        /// <summary>There is no store app here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public enum KeyCode { None, C }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
        private static KeyCode key;
        private static bool mouseUp;

        public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        /// <summary>For the host: the key is down for the next frame.</summary>
        public static void Press(KeyCode k) => key = k;

        /// <summary>For the host: the pointer is released in the next frame.</summary>
        public static void ReleaseMouse() => mouseUp = true;

        internal static void Clear()
        {
            key = KeyCode.None;
            mouseUp = false;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) ? (int)v : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) ? (float)v : defaultValue;
        public static void SetFloat(string key, float value) => prefs[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
    }

    /// <summary>The art is missing: a blank asset named after the path.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }
}
