// Builds scene objects by hand (there are no scene files) and fills what a scene leaves unset with
// blank placeholders: unset object and engine-component fields get a blank child named after the
// field, unset arrays four blank entries (an array the scene sets is kept as it is), unset texts "". References to scripts are left to the
// scene, which sets every one its scripts read.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Blank
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
    {
        var c = go.AddComponent<T>();
        if (setup != null) setup(c);
        return c;
    }

    public static T Add<T>(string name, GameObject parent, Action<T> setup = null) where T : Component
    {
        return Add(Obj(name, parent), setup);
    }

    public static GameObject[] Children(GameObject parent, string prefix, int count)
    {
        return Enumerable.Range(1, count).Select(i => Obj(prefix + i, parent, i, 0, 0)).ToArray();
    }

    /// <summary>Fills the unset fields of every script under these roots.</summary>
    public static void Fill(params GameObject[] roots)
    {
        foreach (var root in roots)
            foreach (var c in root.GetComponentsInChildren<Component>(true).ToList())
                if (IsScript(c.GetType())) FillFields(c);
    }

    static bool IsScript(Type t)
    {
        return t.Namespace == null || !t.Namespace.StartsWith("UnityEngine");
    }

    static void FillFields(Component c)
    {
        foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.IsDefined(typeof(NonSerializedAttribute)) || !IsScript(f.DeclaringType) || f.DeclaringType == typeof(PhotonView)) continue;
            var value = f.GetValue(c);
            var type = f.FieldType;
            if (type.IsArray)
            {
                var element = type.GetElementType();
                if (value != null) continue;
                var array = Array.CreateInstance(element, 4);
                for (int i = 0; i < array.Length; i++)
                {
                    var made = Make(element, c, f.Name + i);
                    if (made != null) array.SetValue(made, i);
                }
                f.SetValue(c, array);
            }
            else if (value == null || (value is UnityEngine.Object && !(UnityEngine.Object)value))
            {
                var made = Make(type, c, f.Name);
                if (made != null) f.SetValue(c, made);
            }
        }
    }

    static object Make(Type type, Component owner, string name)
    {
        if (type == typeof(string)) return "";
        if (type == typeof(GameObject)) return Obj(name, owner.gameObject);
        if (type == typeof(Transform)) return Obj(name, owner.gameObject).transform;
        if (typeof(Component).IsAssignableFrom(type) && !IsScript(type))
        {
            if (type == typeof(Collider)) type = typeof(BoxCollider);
            if (type == typeof(Renderer)) type = typeof(MeshRenderer);
            return Obj(name, owner.gameObject).AddComponent(type);
        }
        if (type == typeof(Material)) return new Material((Shader)null) { name = name };
        if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            var o = (UnityEngine.Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }
        return null;
    }
}
