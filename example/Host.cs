// The host's commands: load, run, key, call, set, show, join, leave, room, spawn, quit.
// PATH is an object's path from its scene root ("Menu/Party/Connect"); inactive objects count.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs one text command at a time against the loaded scenes. Its only state is the output writer
/// and the quit flag. Everything else is looked up again for each command, by path and by component
/// name.
/// </summary>
public class Host
{
    readonly TextWriter m_Out;
    /// <summary>
    /// Program's read loop checks this before reading each line. It turns true once "quit" has run
    /// or once Engine.QuitRequested is set.
    /// </summary>
    public bool Quit { get { return m_Quit || Engine.QuitRequested; } }
    bool m_Quit;

    public Host(TextWriter output) { m_Out = output; }

    /// <summary>
    /// Dispatches on the first word and hands the rest to the command. Any exception is caught and
    /// printed as "error: message", so one bad line never ends the session. This includes a command
    /// given too few words, where indexing past the end of the word array throws.
    /// </summary>
    public void Execute(string line)
    {
        var words = Words(line);
        try
        {
            switch (words[0])
            {
                case "load": Engine.LoadSceneNow(words[1]); break;
                case "run": Engine.Run(Float(words[1])); break;
                // The key name is matched ignoring case, so "space" and "Space" give the same
                // KeyCode. A name that is not a KeyCode member throws and is reported. After the
                // press, one Engine.Step follows.
                case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Engine.Step(); break;
                case "call": Call(words[1], words[2], words.Skip(3).ToArray()); break;
                // The words after the member are joined again with single spaces, so a text value
                // can span several words. Runs of spaces inside an unquoted value shrink to one.
                case "set": Set(words[1], words[2], string.Join(" ", words.Skip(3))); break;
                case "show": Show(words[1]); break;
                case "join": PhotonNetwork.AddRemotePlayer(words[1]); break;
                case "leave": PhotonNetwork.RemoveRemotePlayer(words[1]); break;
                case "room": PhotonNetwork.AddRemoteRoom(words[1], words[2]); break;
                case "spawn":
                    // Named after its owner, so that its path tells it from this client's own copy.
                    var copia = PhotonNetwork.InstantiateRemote(words[1], words[2], words.Length > 3 ? (Vector3)Convert(words[3], typeof(Vector3)) : Vector3.zero);
                    // Worked example: owner "p2" and prefab "Players/PlayerContenedorSlide" give
                    // the name "PlayerContenedorSlide(p2)". The text after the last '/' is kept; a
                    // name with no '/' is kept whole, because LastIndexOf returns -1.
                    copia.name = words[2].Substring(words[2].LastIndexOf('/') + 1) + "(" + words[1] + ")";
                    m_Out.WriteLine("spawned " + copia.name);
                    break;
                case "quit": m_Quit = true; break;
                default: m_Out.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            m_Out.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>Words split at spaces; "a b" in quotes is one word (paths such as "Base HumanSpine3").</summary>
    static string[] Words(string line)
    {
        // Group 1 is the text between quotes, without the quotes; group 2 is a run of non-space
        // characters. So `show "Base HumanSpine3"` gives [show, Base HumanSpine3]. A quote that is
        // never closed fails the first alternative and stays part of an ordinary word.
        return System.Text.RegularExpressions.Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<System.Text.RegularExpressions.Match>()
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
    }

    /// <summary>
    /// Invariant culture makes "1.5" read as one and a half whatever the machine's locale is.
    /// </summary>
    static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static GameObject Find(string path)
    {
        var go = Engine.FindPath(path);
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    /// <summary>COMPONENT.MEMBER: the object itself for "GameObject", else its component of that name.</summary>
    static object Target(GameObject go, string component)
    {
        if (component == "GameObject") return go;
        // Components are matched by their short type name only, not by namespace. If several share
        // the name, the first in the object's component order wins.
        var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == component);
        if (c == null) throw new ArgumentException(go.name + " has no " + component);
        return c;
    }

    /// <summary>
    /// The member is COMPONENT.METHOD, split at the last dot. A member with no dot makes
    /// Substring(0, -1) throw, and Execute reports it.
    /// </summary>
    void Call(string path, string member, string[] args)
    {
        var dot = member.LastIndexOf('.');
        var target = Target(Find(path), member.Substring(0, dot));
        var name = member.Substring(dot + 1);
        MethodInfo method = null;
        // Walks from the runtime type up through its base types, one declared level at a time, so
        // private methods of base classes are found too. The first method with the right name and
        // argument count wins, most derived first. Overloads with the same count cannot be chosen
        // between.
        for (var t = target.GetType(); t != null && method == null; t = t.BaseType)
            method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
        if (method == null) throw new ArgumentException("no method " + member + " with " + args.Length + " arguments");
        // Each word is converted to the type of the parameter at the same position.
        var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        object result = null;
        Engine.Guard(() => result = method.Invoke(target, values));
        var routine = result as IEnumerator;
        // An IEnumerator returned by a MonoBehaviour is started as a coroutine on that component
        // instead of being printed. Any other non-void result prints as "= value"; void methods
        // print nothing.
        if (routine != null && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine(routine);
        else if (method.ReturnType != typeof(void)) m_Out.WriteLine("= " + Format(result));
    }

    void Set(string path, string member, string value)
    {
        var dot = member.LastIndexOf('.');
        var target = Target(Find(path), member.Substring(0, dot));
        var name = member.Substring(dot + 1);
        // GetField and GetProperty without binding flags see only public members. A field is tried
        // before a property of the same name.
        var field = target.GetType().GetField(name);
        if (field != null) { field.SetValue(target, Convert(value, field.FieldType)); return; }
        var property = target.GetType().GetProperty(name);
        if (property == null) throw new ArgumentException("no member " + member);
        property.SetValue(target, Convert(value, property.PropertyType));
    }

    /// <summary>A number, true/false, text, x,y[,z] (a rotation's angles too), or @PATH (the object,
    /// or its component of the type). For a PhotonStream, what the owner's client sends: values
    /// split by ';', one number an int, three a Vector3 and four a Quaternion (x,y,z,w); any word is a PhotonMessageInfo.</summary>
    static object Convert(string s, Type type)
    {
        if (type == typeof(PhotonPlayer)) return PhotonNetwork.FindPlayer(s);
        if (type == typeof(PhotonMessageInfo)) return new PhotonMessageInfo();
        if (type == typeof(PhotonStream))
            return new PhotonStream(false, s.Split(';').Select(v => v.Split(',').Select(Float).ToArray())
                .Select(n => n.Length == 1 ? (int)n[0] : n.Length == 4 ? (object)new Quaternion(n[0], n[1], n[2], n[3]) : new Vector3(n[0], n[1], n[2])).ToArray());
        if (s.StartsWith("@"))
        {
            var go = Find(s.Substring(1));
            // A GameObject or object parameter gets the object itself. Any other type gets
            // GetComponent(type), which is null when the object has no such component.
            return type == typeof(GameObject) || type == typeof(object) ? go : (object)go.GetComponent(type);
        }
        if (type == typeof(Vector3) || type == typeof(Quaternion))
        {
            // "1,2" gives (1, 2, 0). For a Quaternion the numbers are Euler angles in degrees, so
            // "0,90" is a quarter turn about y.
            var n = s.Split(',').Select(Float).ToArray();
            var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            return type == typeof(Quaternion) ? (object)Quaternion.Euler(v) : v;
        }
        if (type == typeof(string)) return s;
        if (type == typeof(bool)) return bool.Parse(s);
        if (type.IsEnum) return Enum.Parse(type, s, true);
        // Ints, floats and the other IConvertible types go through ChangeType with invariant
        // culture.
        return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
    }

    void Show(string path)
    {
        var go = Find(path);
        // "active False" without "(off)" means the object itself is on but a parent is off.
        m_Out.WriteLine(path + ": active " + go.activeInHierarchy + (go.activeSelf ? "" : " (off)") + ", position " + go.transform.position);
        foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            // Lists every public instance field of the component. Properties are listed only if
            // they are declared by UnityEngine types other than Object and Component, take no
            // index, and are value types, strings or Material arrays. So properties declared by
            // scripts, and name or tag, are not listed.
            var values = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Format(f.GetValue(c)))
                .Concat(c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(p => p.DeclaringType.Namespace != null && p.DeclaringType.Namespace.StartsWith("UnityEngine") && p.GetIndexParameters().Length == 0
                        && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component) && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(Material[])))
                    .Select(p => p.Name + "=" + Format(p.GetValue(c))));
            m_Out.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
        }
    }

    static string Format(object value)
    {
        var material = value as Material;
        // Unity's bool test on Material is false for null or destroyed materials, so both plain
        // and textured materials fall through safely. Only a material with a main texture shows as
        // "name(texture)".
        if (material && material.mainTexture) return material.name + "(" + material.mainTexture.name + ")";
        // Checked before value == null: a destroyed UnityEngine.Object is not a null reference in
        // C#, but Unity's bool test treats it as false, so it prints "null".
        if (value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
        if (value == null) return "null";
        if (value is string) return "\"" + value + "\"";
        var list = value as IEnumerable;
        // Strings are handled above because a string is also IEnumerable. Only the first eight
        // items are shown, followed by " …" when there are more; an int[10] of zeros prints "[0 0
        // 0 0 0 0 0 0 …]".
        if (list != null) return "[" + string.Join(" ", list.Cast<object>().Take(8).Select(Format)) + (list.Cast<object>().Count() > 8 ? " …" : "") + "]";
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
