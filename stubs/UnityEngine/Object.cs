// Stand-in for Unity's object model (Object, GameObject, Component, Transform): fake null after
// Destroy, DontDestroyOnLoad, Instantiate as a deep copy, and the Find family. No rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, DontSave = 52 }

    public class Object
    {
        string m_Name = "";
        internal bool m_Destroyed;

        /// <summary>A component's name is its object's.</summary>
        public string name
        {
            get { var c = this as Component; return c != null && c.m_GameObject != null ? c.m_GameObject.name : m_Name; }
            set { var c = this as Component; if (c != null && c.m_GameObject != null) c.m_GameObject.name = value; else m_Name = value; }
        }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Uses the short type name, giving "Cube (GameObject)"; Unity prints the full type name,
        /// as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (!IsNull(o)) Engine.s_ToDestroy.Add(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            var go = o as GameObject ?? (o as Component)?.gameObject;
            // Marks the root of the hierarchy even when called on a child, whereas Unity acts only
            // on root objects (or their components) and warns otherwise.
            if (go != null) go.transform.root.gameObject.m_Persistent = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, position, rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return (T[])FindObjectsOfType(typeof(T)); }

        /// <summary>Components of active objects; the array's element type is the type asked for.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            // Only components are searched, so asking for GameObject or another non-component type
            // yields an empty array here, whereas Unity also returns GameObjects and other loaded
            // objects of that type.
            var found = Engine.s_Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.m_Components).Where(c => type.IsInstanceOfType(c)).ToList();
            var array = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) array[i] = found[i];
            return array;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_Persistent;
        internal bool m_Asset;
        Transform m_Transform;

        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in the project's
        /// tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            Engine.s_Objects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return !m_Asset && !m_Destroyed && m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (activeInHierarchy && !Engine.s_Building) Engine.Activate(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return m_Components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.m_Components.OfType<T>());
            foreach (var child in t.m_Children) Collect(child, includeInactive, list);
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) Engine.HierarchyActiveChanged(this, !was);
        }

        /// <summary>An active object by name, or by path ("A/B").</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.Trim('/').Split(new[] { '/' }, 2);
                foreach (var root in Engine.s_Objects.Where(g => g.transform.parent == null && g.activeInHierarchy && g.name == parts[0]))
                {
                    var t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.s_Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.s_Objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;

        public Vector3 localPosition { get; set; }
        Quaternion m_LocalRotation = Quaternion.identity;
        /// <summary>Kept normalised, as Unity keeps it.</summary>
        public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = Quaternion.Normalize(value); } }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
        public int childCount { get { return m_Children.Count; } }

        /// <summary>
        /// Multiplies the local scales down the chain without regard to rotation; Unity derives it
        /// from the world matrix, so the two agree only while parent rotations leave the axes
        /// aligned or scales are uniform.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + m_Parent.rotation * Vector3.Scale(m_Parent.lossyScale, localPosition); }
            set
            {
                if (m_Parent == null) { localPosition = value; return; }
                var s = m_Parent.lossyScale;
                var l = Quaternion.Inverse(m_Parent.rotation) * (value - m_Parent.position);
                localPosition = new Vector3(Div(l.x, s.x), Div(l.y, s.y), Div(l.z, s.z));
            }
        }

        static float Div(float a, float b) { return Math.Abs(b) < 1e-6f ? a : a / b; }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>Keeps the world pose, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform p)
        {
            var pos = position; var rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            position = pos; rotation = rot;
            if (wasActive != gameObject.activeInHierarchy) Engine.HierarchyActiveChanged(gameObject, !wasActive);
        }

        /// <summary>A child by name, or a path of names ("A/B").</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.m_Children.FirstOrDefault(c => !c.m_Destroyed && c.gameObject.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
        public void Translate(Vector3 v) { position = position + rotation * v; }
        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                var mb = this as MonoBehaviour;
                if (mb != null && gameObject.activeInHierarchy && mb.m_Awoken) Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }
}
