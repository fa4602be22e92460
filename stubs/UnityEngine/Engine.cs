// Stand-in for the Unity player loop. The host (example/) registers scenes and prefabs, then steps
// frames: FixedUpdate and physics, Update, coroutines, LateUpdate, end-of-frame coroutines,
// destroys, scene load. One frame is 0.02 s of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<Object> s_ToDestroy = new List<Object>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static bool s_Building;
        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        static readonly List<string> s_SceneOrder = new List<string>();
        static readonly Dictionary<string, Func<GameObject>> s_PrefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        static readonly List<Action> s_NextFrame = new List<Action>();
        static string s_PendingScene;
        static AsyncOperation s_PendingOperation;
        static bool s_InEndOfFrame;

        public static int frameCount { get; private set; }
        public static string ActiveScene { get; private set; } = "";
        public static int ActiveSceneIndex { get { return s_SceneOrder.IndexOf(ActiveScene); } }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
            if (!s_SceneOrder.Contains(name)) s_SceneOrder.Add(name);
        }

        /// <summary>A prefab for Resources.Load, built on first use; it is in no scene.</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build) { s_PrefabBuilders[path] = build; s_Prefabs.Remove(path); }

        internal static GameObject LoadPrefab(string path)
        {
            GameObject prefab;
            if (s_Prefabs.TryGetValue(path, out prefab)) return prefab;
            Func<GameObject> build;
            if (!s_PrefabBuilders.TryGetValue(path, out build)) return null;
            prefab = Build(build);
            MarkAsset(prefab.transform);
            return s_Prefabs[path] = prefab;
        }

        /// <summary>Builds objects without running Awake or OnEnable, as a scene file is read.</summary>
        public static T Build<T>(Func<T> build)
        {
            bool was = s_Building;
            s_Building = true;
            try { return build(); }
            finally { s_Building = was; }
        }

        /// <summary>Makes a built object a prefab for an inspector field: in no scene.</summary>
        public static GameObject AsPrefab(GameObject go) { MarkAsset(go.transform); return go; }

        static void MarkAsset(Transform t)
        {
            t.gameObject.m_Asset = true;
            s_Objects.Remove(t.gameObject);
            foreach (var c in t.m_Children) MarkAsset(c);
        }

        /// <summary>Host view: an object by its path from its scene root, inactive ones included.</summary>
        public static GameObject FindPath(string path)
        {
            var parts = path.Trim('/').Split(new[] { '/' }, 2);
            foreach (var root in s_Objects.Where(g => g.transform.parent == null && g.name == parts[0]).ToList())
            {
                if (parts.Length == 1) return root;
                var t = root.transform.Find(parts[1]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        /// <summary>Runs an action at the start of the next frame (network callbacks).</summary>
        public static void NextFrame(Action a) { s_NextFrame.Add(a); }

        /// <summary>Loads a scene now: everything not kept by DontDestroyOnLoad goes.</summary>
        public static void LoadSceneNow(string name)
        {
            Action build;
            if (!s_Scenes.TryGetValue(name, out build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            foreach (var go in s_Objects.Where(g => g.transform.parent == null && !g.m_Persistent).ToList()) DestroyNow(go);
            ActiveScene = name;
            var before = new HashSet<GameObject>(s_Objects);
            Build(() => { build(); return 0; });
            foreach (var go in s_Objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToList())
                ActivateTree(go.transform);
        }

        internal static void RequestLoad(string name, AsyncOperation op)
        {
            s_PendingScene = name;
            s_PendingOperation = op;
        }

        /// <summary>Destroys every object, coroutine, prefab and pending call: a fresh player.</summary>
        public static void Reset()
        {
            foreach (var go in s_Objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            s_Objects.Clear(); s_ToDestroy.Clear(); s_Coroutines.Clear(); s_NextFrame.Clear();
            s_Scenes.Clear(); s_SceneOrder.Clear(); s_PrefabBuilders.Clear(); s_Prefabs.Clear();
            s_PendingScene = null; s_PendingOperation = null;
            frameCount = 0; Time.time = 0; ActiveScene = ""; QuitRequested = false;
            PlayerPrefs.DeleteAll();
            Input.Clear();
            Physics.Clear();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Step();
        }

        /// <summary>One frame.</summary>
        public static void Step()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            var calls = s_NextFrame.ToList();
            s_NextFrame.Clear();
            foreach (var a in calls) Guard(a);

            foreach (var mb in Behaviours())
                if (!mb.m_Started && mb.m_Awoken && mb.enabled && Alive(mb))
                {
                    mb.m_Started = true;
                    var r = Call(mb, "Start") as IEnumerator;
                    if (r != null) StartCoroutine(mb, r, null);
                }
            Send("FixedUpdate");
            Physics.Step();
            Send("Update");
            foreach (var c in s_Coroutines.ToList())
                if (!c.m_EndOfFrame && Ready(c)) Advance(c);
            Send("LateUpdate");
            Input.EndFrame();
            s_InEndOfFrame = true;
            foreach (var c in s_Coroutines.ToList())
                if (c.m_EndOfFrame && Ready(c)) Advance(c);
            s_InEndOfFrame = false;
            s_Coroutines.RemoveAll(c => c.m_Done);

            var doomed = s_ToDestroy.ToList();
            s_ToDestroy.Clear();
            foreach (var o in doomed)
            {
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o is Component) DestroyComponent((Component)o);
                else o.m_Destroyed = true;
            }

            if (s_PendingScene != null)
            {
                var name = s_PendingScene; var op = s_PendingOperation;
                s_PendingScene = null; s_PendingOperation = null;
                LoadSceneNow(name);
                if (op != null) op.isDone = true;
            }
        }

        static bool Alive(Behaviour b) { return !b.m_Destroyed && b.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> Behaviours()
        {
            return s_Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components.OfType<MonoBehaviour>()).ToList();
        }

        static void Send(string message)
        {
            foreach (var mb in Behaviours())
                if (mb.m_Started && mb.enabled && Alive(mb)) Call(mb, message);
        }

        /// <summary>Calls message on every active behaviour that has it (Photon's callbacks).</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var mb in Behaviours())
                if (Alive(mb)) Call(mb, message, args);
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            var key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (s_Methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && (args < 0 || x.GetParameters().Length == args));
            return s_Methods[key] = m;
        }

        /// <summary>Calls a message with the arguments it takes; the result, or null.</summary>
        internal static object Call(Component c, string message, params object[] args)
        {
            var m = FindMethod(c.GetType(), message, args.Length) ?? FindMethod(c.GetType(), message, 0);
            if (m == null) return null;
            object result = null;
            Guard(() => result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args));
            return result;
        }

        /// <summary>An exception a script throws is logged and the frame goes on, as in Unity.</summary>
        public static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static void Activate(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null) return;
            if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && Alive(mb)) Call(mb, "OnEnable");
        }

        internal static void ActivateTree(Transform t)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (var c in t.gameObject.m_Components.ToList()) Activate(c);
            foreach (var child in t.m_Children.ToList()) ActivateTree(child);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool nowActive)
        {
            if (s_Building || go.m_Asset) return;
            if (nowActive) { ActivateTree(go.transform); return; }
            Deactivate(go.transform);
        }

        static void Deactivate(Transform t)
        {
            foreach (var mb in t.gameObject.m_Components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.m_Awoken && mb.enabled) Call(mb, "OnDisable");
                mb.StopAllCoroutines();
            }
            foreach (var child in t.m_Children.ToList())
                if (child.gameObject.m_ActiveSelf) Deactivate(child);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed) return;
            foreach (var child in go.transform.m_Children.ToList()) DestroyNow(child.gameObject);
            bool active = go.activeInHierarchy;
            foreach (var c in go.m_Components.ToList()) DestroyComponent(c, active);
            go.m_Destroyed = true;
            if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
            s_Objects.Remove(go);
        }

        static void DestroyComponent(Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.m_Destroyed) return;
            var mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (active && mb.m_Awoken && mb.enabled) Call(mb, "OnDisable");
                if (mb.m_Awoken) Call(mb, "OnDestroy");
                mb.StopAllCoroutines();
            }
            c.m_Destroyed = true;
            if (!(c is Transform)) c.gameObject.m_Components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { m_Owner = owner, m_Method = method };
            c.m_Routines.Push(routine);
            // An owner on an inactive object gets a coroutine that is already marked done, and
            // nothing is logged; Unity instead logs an error that the coroutine couldn't be
            // started because the game object is inactive.
            if (!Alive(owner)) { c.m_Done = true; return c; }
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.m_Done) return false;
            if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy) { c.m_Done = true; return false; }
            return frameCount >= c.m_ResumeFrame && Time.time >= c.m_ResumeTime - 1e-4f
                && (c.m_Operation == null || c.m_Operation.isDone) && (c.m_Inner == null || c.m_Inner.m_Done);
        }

        static void Advance(Coroutine c)
        {
            c.m_EndOfFrame = false; c.m_Operation = null; c.m_Inner = null; c.m_ResumeTime = 0;
            while (!c.m_Done)
            {
                var top = c.m_Routines.Peek();
                bool more = false;
                Guard(() => more = top.MoveNext());
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Routines.Pop();
                    if (c.m_Routines.Count == 0) c.m_Done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator) { c.m_Routines.Push((IEnumerator)y); continue; }
                c.m_ResumeFrame = frameCount + 1;
                if (y is WaitForSeconds) c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
                else if (y is WaitForEndOfFrame) { c.m_EndOfFrame = true; if (!s_InEndOfFrame) c.m_ResumeFrame = frameCount; }
                else if (y is AsyncOperation) c.m_Operation = (AsyncOperation)y;
                else if (y is Coroutine) c.m_Inner = (Coroutine)y;
                return;
            }
        }

        /// <summary>Instantiate: copies the hierarchy; references inside it point at the copies.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(srcGo.transform, null, map);
            copy.gameObject.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            if (position.HasValue) copy.position = position.Value;
            if (rotation.HasValue) copy.rotation = rotation.Value;
            if (!s_Building) ActivateTree(copy);
            return map[original];
        }

        static Transform CopyTree(Transform src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.gameObject.name);
            go.tag = src.gameObject.tag;
            go.m_ActiveSelf = src.gameObject.m_ActiveSelf;
            var t = go.transform;
            t.localPosition = src.localPosition; t.localRotation = src.localRotation; t.localScale = src.localScale;
            if (parent != null) { parent.m_Children.Add(t); SetParentField(t, parent); }
            map[src.gameObject] = go; map[src] = t;
            foreach (var c in src.gameObject.m_Components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = go;
                go.m_Components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.m_Children) CopyTree(child, t, map);
            return t;
        }

        static readonly FieldInfo s_ParentField = typeof(Transform).GetField("m_Parent", BindingFlags.Instance | BindingFlags.NonPublic);
        static void SetParentField(Transform t, Transform parent) { s_ParentField.SetValue(t, parent); }

        static readonly string[] s_EngineFields = { "m_GameObject", "m_Awoken", "m_Started", "m_Destroyed" };

        /// <summary>Public fields of scripts; all the state of the engine's own components.</summary>
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engineType = (t.Namespace != null && t.Namespace.StartsWith("UnityEngine")) || IsStubType(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private fields are skipped even when marked [SerializeField],
                    // though Unity's Instantiate copies them. Its public fields are copied
                    // whatever their type, so a public Dictionary is shared with the original
                    // rather than left at its initial value as in Unity, which does not serialize
                    // dictionaries.
                    if (s_EngineFields.Contains(f.Name) || !(f.IsPublic || engineType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
            }
        }

        /// <summary>Stand-in components (Rigidbody, PhotonView…) keep their state in private fields.</summary>
        static bool IsStubType(Type t) { return t.GetCustomAttribute<StandInAttribute>() != null; }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            var o = value as Object;
            if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                if (typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // A List, or any other reference that is neither an Object nor an array, comes back as
            // it is, so the original and the clone share one instance; Unity gives the clone its
            // own copy of a serialized List. Arrays are copied, but only elements that are Objects
            // are remapped.
            return value;
        }
    }

    /// <summary>Marks a stand-in component whose private state Instantiate copies.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StandInAttribute : Attribute { }
}
