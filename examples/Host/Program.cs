// The start: a console host that plays the engine's and the player's part. It registers the scenes,
// loads "Splash", then reads commands, one a line, from standard input until its end or `quit`.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        // Prefs are kept in prefs.txt; the Save after the loop is not reached when the quitting
        // handler ends the process, since Environment.Exit does not return.
        PlayerPrefs.UseFile("prefs.txt");
        Application.quitting += () => Environment.Exit(0);
        Scenes.Register();
        Commands.Run("load Splash");
        string line;
        // Input ends at end of stream, where ReadLine gives null, or at a line reading quit once
        // trimmed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Blank lines and lines starting with # are skipped before the echo, so scripts can
            // hold comments.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            Commands.Run(line);
        }
        PlayerPrefs.Save();
    }
}

/// <summary>The player's commands; the tests play through them too.</summary>
public static class Commands
{
    static readonly CultureInfo inv = CultureInfo.InvariantCulture;

    /// <summary>
    /// An empty word list, a missing word or an unparsable number throws below and is reported by
    /// the generic catch as an unreadable command.
    /// </summary>
    public static void Run(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // HostException messages are printed as they stand; Running turns what the game's code
            // throws into one.
            switch (w[0])
            {
                // Words after load are rejoined with single spaces, so "load SmallCity (Touch) 1"
                // names the scene whole.
                case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(string.Join(" ", w.Skip(1))); Running(Engine.Step); break;
                case "run": float seconds = float.Parse(w[1], inv); Running(() => Engine.Run(seconds)); break;
                case "click": Click(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
                // Any third word other than on switches the object off.
                case "set": var go = Find(w[1]); bool on = w[2] == "on"; Running(() => go.SetActive(on)); break;
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
                case "mouse": Input.Click(float.Parse(w[1], inv), float.Parse(w[2], inv)); break;
                case "trigger": Trigger(w[1] == "enter", w[2], w.Length > 3 ? w[3] : "Player"); break;
                case "hit": Hit(w[1], float.Parse(w[2], inv)); break;
                case "show": Console.WriteLine(Show(Find(w[1]))); break;
                case "get": Console.WriteLine(w[1] + " = " + Format(Get(w[1]))); break;
                case "prefs": foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " = " + kv.Value); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (HostException e) { Console.WriteLine(e.Message); }
        catch (Exception) { Console.WriteLine("cannot read the command: " + line.Trim()); }
    }

    class HostException : Exception { public HostException(string m) : base(m) { } }

    /// <summary>The command's play, once its input is read: what it throws is told as it is, not as unreadable input.</summary>
    static void Running(Action play)
    {
        try { play(); }
        catch (Exception e) { throw new HostException("the command threw " + e.GetType().Name + ": " + e.Message); }
    }

    /// <summary>An object by name, active or not.</summary>
    public static GameObject Find(string name)
    {
        // OrderBy puts active objects (key false) first and is stable, so of two objects sharing a
        // name the active one, then the earlier one, wins.
        return Engine.Objects.OrderBy(g => !g.activeInHierarchy).FirstOrDefault(g => g.name == name) ?? throw new HostException("unknown object: " + name);
    }

    static Type TypeNamed(string name)
    {
        return new[] { typeof(Constant).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name);
    }

    /// <summary>TARGET is a component type (its first active instance) or an object name.</summary>
    static object Target(string target, string member)
    {
        var type = TypeNamed(target);
        // Order matters: a type with a static member of that name is returned for static access; a
        // component type gives a found instance or its static Instance; another type is returned
        // itself; otherwise the word names an object, giving its first component with that public
        // member, else the object.
        if (type != null && type.GetMember(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).Length > 0) return type;
        if (type != null && typeof(Component).IsAssignableFrom(type))
            return Object.FindObjectOfType(type) ?? type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                ?? throw new HostException("no active " + target);
        if (type != null) return type;
        var go = Find(target);
        return go.GetComponents().FirstOrDefault(c => c.GetType().GetMember(member).Length > 0) ?? (object)go;
    }

    static void Click(string targetMethod, string arg)
    {
        // The last dot splits target from member: "A.B.C" gives target "A.B" and method "C"; no
        // dot makes Substring throw.
        int dot = targetMethod.LastIndexOf('.');
        string method = targetMethod.Substring(dot + 1);
        // Only the scene's objects have buttons: no static call, so a person cannot approve a purchase.
        var target = Target(targetMethod.Substring(0, dot), method) as Component ?? throw new HostException("no button for " + targetMethod);
        // Overloads are told apart only by parameter count, zero without an argument and one with
        // it; the first match wins.
        var m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new HostException("unknown method: " + targetMethod);
        var args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
        // An exception from the method is logged as an error, not reported as a failed command.
        try { m.Invoke(target, args); }
        catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }

    static object Convert(string arg, Type type)
    {
        // A component parameter takes an object name and gets that object's component; other types
        // go through ChangeType, so "3" becomes 3 for an int.
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        return System.Convert.ChangeType(arg, type, inv);
    }

    static object Get(string targetMember)
    {
        int dot = targetMember.LastIndexOf('.');
        string member = targetMember.Substring(dot + 1);
        var target = Target(targetMember.Substring(0, dot), member);
        var type = target as Type ?? target.GetType();
        const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        var instance = target is Type ? null : target;
        // Fields are tried before properties; a type target passes a null instance, for static
        // members.
        if (type.GetField(member, any) is FieldInfo f) return f.GetValue(instance);
        if (type.GetProperty(member, any) is PropertyInfo p) return p.GetValue(instance);
        throw new HostException("unknown member: " + targetMember);
    }

    static string Format(object value)
    {
        // Collections print as bracketed lists, recursively, so an int array holding 1 and 2 gives
        // [1, 2]; floats keep at most three decimals, 1.23456f giving 1.235.
        if (value is IEnumerable list && !(value is string))
            return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
        return value is float f ? f.ToString("0.###", inv) : value?.ToString() ?? "null";
    }

    static Collider ColliderOf(string target, bool active = true)
    {
        var t = Target(target, "");
        var go = t as GameObject ?? (t as Component)?.gameObject ?? throw new HostException("no object: " + target);
        // Trigger passes enter as active, so an exit can still be sent to an object that has been
        // switched off.
        if (active && !go.activeInHierarchy) throw new HostException(target + " is off");
        return go.GetComponent<Collider>() ?? throw new HostException(target + " has no collider");
    }

    static void Trigger(bool enter, string target, string tag)
    {
        var other = GameObject.FindGameObjectWithTag(tag)?.GetComponent<Collider>() ?? throw new HostException("no active object tagged " + tag);
        var trigger = ColliderOf(target, enter);
        Running(() => { if (enter) Physics.BeginOverlap(trigger, other); else Physics.EndOverlap(trigger, other); });
    }

    static void Hit(string target, float speed)
    {
        var bike = GameObject.FindGameObjectWithTag("Player") ?? throw new HostException("no bike");
        var body = bike.GetComponent<Rigidbody>();
        var hit = ColliderOf(target).gameObject;
        // The speed is set along x before the message, so OnCollisionEnter sees it on the
        // Collision's rigidbody.
        body.velocity = new Vector3(speed, 0f, 0f);
        Running(() => hit.SendMessage("OnCollisionEnter", new Collision { collider = bike.GetComponent<Collider>(), rigidbody = body }));
    }

    public static string Show(GameObject go)
    {
        // activeSelf under an inactive parent shows as on (parent off); UI parts are appended when
        // present.
        string s = go.name + ": " + (go.activeInHierarchy ? "on" : go.activeSelf ? "on (parent off)" : "off");
        if (go.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text t) s += ", text \"" + t.text + "\", colour " + t.color;
        if (go.GetComponent<UnityEngine.UI.Image>() is UnityEngine.UI.Image i) s += ", fill " + Format(i.fillAmount);
        if (go.GetComponent<UnityEngine.UI.Button>() is UnityEngine.UI.Button b) s += ", interactable " + b.interactable;
        return s;
    }
}
