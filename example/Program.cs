// The start: the host's part of the app. It registers a builder for each scene, loads the first
// scene (dashboard, or the one named on the command line) and reads one command a line from
// standard input, printing what a player would see: the scene, the UI that shows or hides, texts
// that change, and the errors that the scripts log.
//
//   load SCENE | step N | key K | hold K N | click NAME | tap X Y | mouse X Y | drag X1 Y1 X2 Y2
//   tapon NAME (the centre of its screen picture, or of a world object with a collider)
//   type NAME TEXT | send NAME METHOD [ARG] | contact A B | show NAME | list | quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Marks a class whose static Build() makes the named scene.</summary>
[AttributeUsage(AttributeTargets.Class)]
public class SceneAttribute : Attribute
{
    public readonly string name;
    public SceneAttribute(string name) { this.name = name; }
}

public static class Scenes
{
    /// <summary>Registers the builder of every scene with the engine.</summary>
    public static void Register()
    {
        foreach (Type t in typeof(Scenes).Assembly.GetTypes())
        {
            var scene = t.GetCustomAttribute<SceneAttribute>();
            if (scene != null) Host.RegisterScene(scene.name, (Action)Delegate.CreateDelegate(typeof(Action), t.GetMethod("Build")));
        }
    }

    /// <summary>A scene object by name: an active one first, else any (for show).</summary>
    public static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? Host.Objects().FirstOrDefault(g => g.name == name);
    }

    /// <summary>Shown: active, its UI enabled, and no enclosing Canvas switched off.</summary>
    public static bool Visible(GameObject go)
    {
        if (!go.activeInHierarchy) return false;
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            var canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) return false;
        }
        return go.GetComponents<Behaviour>().Where(c => c is Graphic || c is GUITexture || c is GUIText || c is Button).All(c => c.enabled);
    }

    public static string TextOf(GameObject go)
    {
        var t = go.GetComponent<Text>();
        if (t != null) return t.text;
        var g = go.GetComponent<GUIText>();
        if (g != null) return g.text;
        var i = go.GetComponent<InputField>();
        return i?.text;
    }

    public static bool IsUi(GameObject go)
    {
        return go.GetComponent<Graphic>() != null || go.GetComponent<GUITexture>() != null || go.GetComponent<GUIText>() != null
            || go.GetComponent<Button>() != null || go.GetComponent<InputField>() != null;
    }
}

public static class Program
{
    static Dictionary<GameObject, string> seen = new Dictionary<GameObject, string>();
    static int errorsSeen;
    static string sceneSeen = "";
    static float scaleSeen = 1;

    public static int Main(string[] args)
    {
        Scenes.Register();
        Host.Log = s => { };
        Host.Load(args.Length > 0 ? args[0] : "dashboard");
        Report();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            if (w[0] == "quit" || w[0] == "exit") break;
            Command(line);
            Report();
        }
        return 0;
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>Touch 0 begins at one point, moves to the other a frame per 20 pixels, and ends there.</summary>
    static void Drag(Vector2 from, Vector2 to)
    {
        int frames = Math.Max(1, (int)(Vector2.Distance(from, to) / 20));
        Vector2 step = (to - from) / frames;
        Input.SetTouches(new Touch { position = from, phase = TouchPhase.Began });
        for (int i = 1; i <= frames; i++) Input.SetTouches(new Touch { position = from + step * i, deltaPosition = step, phase = TouchPhase.Moved });
        Input.SetTouches(new Touch { position = to, phase = TouchPhase.Ended });
        Host.Step(frames + 2);
    }

    /// <summary>Runs one command as the player typed it; false (and a note) when it could not be done.</summary>
    public static bool Command(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try { return Run(w, line.Trim()); }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("? " + line.Trim()); return false; }
        finally { Host.Settle(); }
    }

    static bool Run(string[] w, string line)
    {
        switch (w[0])
        {
            case "load": Host.Load(w[1]); break;
            case "step": Host.Step(int.Parse(w[1])); break;
            case "key": Input.Press(w[1]); Host.Step(); break;
            case "hold": Input.Hold(w[1], int.Parse(w[2])); Host.Step(int.Parse(w[2])); break;
            case "tap": Input.Tap(F(w[1]), F(w[2])); Host.Step(2); break;
            case "mouse": Input.Mouse(F(w[1]), F(w[2])); Host.Step(); break;
            case "drag": Drag(new Vector2(F(w[1]), F(w[2])), new Vector2(F(w[3]), F(w[4]))); break;
            case "tapon":
                {
                    GameObject go = GameObject.Find(w[1]);
                    GUITexture g = go?.GetComponent<GUITexture>();
                    if (g == null && go?.GetComponent<Collider>() == null) { Console.WriteLine("no picture " + w[1]); return false; }
                    Vector2 c = g != null ? g.screenRect.center : (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);
                    Input.Tap(c.x, c.y);
                    Host.Step(2);
                    break;
                }
            case "click":
                {
                    GameObject go = GameObject.Find(w[1]);
                    Button b = go?.GetComponent<Button>();
                    if (b == null || !b.enabled || !Scenes.Visible(go)) { Console.WriteLine("no button " + w[1] + " shown"); return false; }
                    b.onClick.Invoke();
                    Host.Step();
                    break;
                }
            case "type":
                {
                    InputField f = Scenes.Find(w[1])?.GetComponent<InputField>();
                    if (f == null) { Console.WriteLine("no input field " + w[1]); return false; }
                    f.text = line.Substring(line.IndexOf(w[1], 5, StringComparison.Ordinal) + w[1].Length).Trim();
                    break;
                }
            case "send":
                {
                    GameObject go = Scenes.Find(w[1]);
                    if (go == null) { Console.WriteLine("no object " + w[1]); return false; }
                    object arg = null;
                    if (w.Length > 3) arg = int.TryParse(w[3], out int i) ? i : float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)w[3];
                    if (arg == null) go.SendMessage(w[2]); else go.SendMessage(w[2], arg);
                    Host.Step();
                    break;
                }
            case "contact":
                {
                    GameObject a = GameObject.Find(w[1]), b = GameObject.Find(w[2]);
                    if (a == null || b == null) { Console.WriteLine("no object " + (a == null ? w[1] : w[2])); return false; }
                    Host.Contact(a, b);
                    Host.Step();
                    break;
                }
            case "show": Show(w[1]); break;
            case "list":
                foreach (GameObject go in Host.Objects().Where(g => g.activeInHierarchy))
                    Console.WriteLine("  " + Path(go) + (Scenes.TextOf(go) is string t && t != "" ? "  \"" + t + "\"" : ""));
                break;
            default: Console.WriteLine("? " + line); return false;
        }
        return true;
    }

    static string Path(GameObject go) { return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name; }

    static void Show(string name)
    {
        GameObject go = Scenes.Find(name);
        if (go == null) { Console.WriteLine("no object " + name); return; }
        Console.WriteLine(Path(go) + (go.activeInHierarchy ? " active" : " inactive") + (Scenes.IsUi(go) ? Scenes.Visible(go) ? ", shown" : ", hidden" : "")
            + " at " + go.transform.position + " tag " + go.tag);
        if (Scenes.TextOf(go) is string text) Console.WriteLine("  text: " + text);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (!(c is MonoBehaviour)) continue;
            Console.WriteLine("  " + c.GetType().Name + ((Behaviour)c).enabled switch { true => "", false => " (disabled)" });
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object v = f.GetValue(c);
                string s = v is UnityEngine.Object o ? (o ? o.name : "null") : v is Array a ? "[" + a.Length + "]" : Convert.ToString(v, CultureInfo.InvariantCulture);
                Console.WriteLine("    " + f.Name + " = " + s);
            }
        }
    }

    /// <summary>Prints what changed for the player since the last command.</summary>
    static void Report()
    {
        if (Application.loadedLevelName != sceneSeen)
        {
            sceneSeen = Application.loadedLevelName;
            seen.Clear();
            Console.WriteLine("scene: " + sceneSeen);
        }
        if (Time.timeScale != scaleSeen)
        {
            scaleSeen = Time.timeScale;
            Console.WriteLine(scaleSeen == 0 ? "(time frozen)" : "(time runs)");
        }
        var now = new Dictionary<GameObject, string>();
        foreach (GameObject go in Host.Objects().Where(Scenes.IsUi))
            if (Scenes.Visible(go)) now[go] = Scenes.TextOf(go) ?? "";
        foreach (var pair in now)
            if (!seen.TryGetValue(pair.Key, out string before)) Console.WriteLine("+ " + pair.Key.name + (pair.Value != "" ? ": " + pair.Value : ""));
            else if (before != pair.Value) Console.WriteLine("  " + pair.Key.name + ": " + pair.Value);
        foreach (var gone in seen.Keys.Where(g => !now.ContainsKey(g))) Console.WriteLine("- " + gone.name);
        seen = now;
        foreach (string e in Host.Errors.Skip(errorsSeen)) Console.WriteLine("error: " + e.Split('\n')[0]);
        errorsSeen = Host.Errors.Count;
    }
}
