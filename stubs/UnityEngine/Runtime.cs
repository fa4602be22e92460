// Stand-in for Unity's runtime services the scripts call: Debug, Time, Input, PlayerPrefs,
// Application, Resources, inspector attributes, and the plain components (renderers, materials,
// animator, audio). They keep state; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is fixed at 0.02 s here, while Unity's varies from frame to frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        /// <summary>
        /// fixedDeltaTime cannot be set here, while Unity lets scripts change it.
        /// </summary>
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public enum KeyCode { None = 0, Space = 32, A = 97, D = 100, S = 115, W = 119 }

    /// <summary>Keys the host presses: held for one frame, released at the next.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();

        public static void Press(KeyCode key) { s_Down.Add(key); s_Held.Add(key); }
        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        internal static void EndFrame()
        {
            s_Up.Clear();
            s_Up.UnionWith(s_Held);
            s_Held.Clear();
            s_Down.Clear();
        }

        internal static void Clear() { s_Down.Clear(); s_Up.Clear(); s_Held.Clear(); }
    }

    /// <summary>Per process; a null key neither throws nor matches.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { if (key != null) s_Values[key] = value; }
        public static void SetString(string key, string value) { if (key != null) s_Values[key] = value; }
        public static int GetInt(string key) { object v; return key != null && s_Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static string GetString(string key) { object v; return key != null && s_Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static bool HasKey(string key) { return key != null && s_Values.ContainsKey(key); }
        /// <summary>
        /// Save writes nothing, so values live only in memory, while Unity keeps them on disk.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() { s_Values.Clear(); }
    }

    public static class Application
    {
        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitRequested = true; }
        public static void LoadLevel(string name) { Engine.RequestLoad(name, null); }
    }

    public static class Resources
    {
        /// <summary>A prefab the host registered under path, or null.</summary>
        public static Object Load(string path) { return Engine.LoadPrefab(path); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute { }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        /// <summary>Host hook: a shader that Find can return.</summary>
        public static void Register(string name) { s_Shaders[name] = new Shader { name = name }; }
        public static Shader Find(string name) { Shader s; return s_Shaders.TryGetValue(name, out s) ? s : null; }
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; private set; }
        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public Material material
        {
            // The getter gives the stored material itself, while Unity's material getter makes and
            // returns a copy unique to this renderer.
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }
        /// <summary>A copy of the array, as in Unity: changing an element does not reach the renderer.</summary>
        public Material[] materials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        List<string> m_Triggers = new List<string>();
        float m_Speed = 1;
        public float speed { get { return m_Speed; } set { m_Speed = value; } }
        public void SetBool(string name, bool value) { m_Bools = new Dictionary<string, bool>(m_Bools) { [name] = value }; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
        public void SetTrigger(string name) { m_Triggers = new List<string>(m_Triggers) { name }; }
        /// <summary>Host view: the triggers set so far, in order.</summary>
        public IList<string> Triggers { get { return m_Triggers; } }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        AudioClip m_LastShot;
        public bool isPlaying { get { return m_Playing; } }
        public AudioClip lastOneShot { get { return m_LastShot; } }
        /// <summary>
        /// isPlaying stays true until Stop, while in Unity it also turns false when a clip that
        /// does not loop ends.
        /// </summary>
        public void Play() { m_Playing = true; }
        public void Stop() { m_Playing = false; }
        public void PlayOneShot(AudioClip clip) { m_LastShot = clip; }
    }
}
