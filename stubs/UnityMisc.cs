// Stand-in for the Unity engine (UnityEngine services, audio, camera, renderers, UI, scenes, navigation, events): plain state, no rendering or sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
        public static float deltaTime => Engine.deltaTime;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    // Written to standard output as looked up at each call, so a redirected Console.Out sees it.
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message ?? "Null");
        /// <summary>
        /// Writes to standard output exactly as Log does, with no error level, unlike Unity, which
        /// marks the entry as an error in its console.
        /// </summary>
        public static void LogError(object message) => Log(message);

        /// <summary>
        /// Unwraps TargetInvocationException layers and prints only the innermost exception's type
        /// name and message, without the stack trace Unity logs.
        /// </summary>
        public static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException is not null) e = e.InnerException;
            Log(e.GetType().Name + ": " + e.Message);
        }
    }

    public static class Application
    {
        public static string identifier { get; set; } = "";
        /// <summary>
        /// Only prints the URL; Unity hands it to the platform to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    // In memory; Load(path) reads and Save() writes one `key<TAB>int|string<TAB>value` a line.
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string path;

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "")
            => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value ?? "";
        public static void DeleteAll() => prefs.Clear();

        // Host side: every key, in order, and its int or string value.
        public static IEnumerable<string> Keys => prefs.Keys.ToList();
        public static object Value(string key) => prefs.TryGetValue(key, out var v) ? v : null;

        public static void Load(string file)
        {
            path = file;
            prefs.Clear();
            if (!File.Exists(file)) return;
            foreach (var p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                prefs[Unescape(p[0])] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : Unescape(p[2]);
        }

        public static void Save()
        {
            if (path is null) return;
            File.WriteAllLines(path, prefs.Select(kv => Escape(kv.Key) + "\t" + (kv.Value is int i
                ? "int\t" + i.ToString(CultureInfo.InvariantCulture) : "string\t" + Escape((string)kv.Value))));
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    c = s[++i];
                    c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
                }
                b.Append(c);
            }
            return b.ToString();
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    // Plays nothing: prints what it plays and stays playing for the clip's length of scaled time.
    // With playOnAwake it plays its clip each time it becomes active and enabled.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        double until = double.MinValue;
        bool live;

        internal void Wake()
        {
            if (Engine.suspend > 0 || destroyed) return;
            bool on = this.on && Engine.Active(go);
            if (on && !live && playOnAwake) Play();
            live = on;
        }

        public bool isPlaying => Engine.time < until - 1e-6;

        public void Play()
        {
            until = double.MinValue;
            if (clip) until = Sound(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip) until = Math.Max(until, Sound(clip));
        }

        static double Sound(AudioClip c)
        {
            Debug.Log("♪ " + c.name);
            return Engine.time + c.length;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Animator : Behaviour { }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        internal Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class LineRenderer : Component
    {
        /// <summary>
        /// Exactly two positions, with no positionCount to change that; an index other than 0 or 1
        /// throws IndexOutOfRangeException.
        /// </summary>
        readonly Vector3[] points = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public static class RenderSettings
    {
        public static Material skybox = new Material("Skybox");
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, as are the Space height and Tooltip text below; in
        /// Unity these attributes shape how fields appear in the Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height = 8) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent : UnityEvent { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        // Each listener runs; one that throws is logged and the next goes on.
        public void Invoke()
        {
            foreach (var call in calls.ToList()) Engine.Guard(() => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        // Takes effect at the end of the frame; a name with no registered builder changes nothing.
        public static void LoadScene(string sceneName)
        {
            if (Engine.builders.ContainsKey(sceneName)) Engine.toLoad = sceneName;
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
