// The host's part of the engine and the phone: sets the screen and the paths, starts the game at
// "Loading", and turns typed commands into input, UI events and frames.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start must run once before Execute, because it sets the screen size that TapObject checks
/// against and registers the scenes that the commands act on.
/// </summary>
public static class Host
{
    /// <summary>Sets the phone's screen and paths, registers the scenes and loads "Loading".</summary>
    public static void Start(string persistentDataPath, string serverPath = null)
    {
        // A 720 by 1280 portrait screen at 320 dpi, the bounds TapObject compares projected points
        // against.
        Screen.width = 720;
        Screen.height = 1280;
        Screen.dpi = 320;
        Application.dataPath = AppContext.BaseDirectory;
        Application.persistentDataPath = persistentDataPath;
        Scenes.Register(serverPath ?? "file://" + Path.Combine(AppContext.BaseDirectory, "MoreGamesServer") + "/");
        Engine.LoadScene("Loading");
    }

    /// <summary>An object by name or by path from a root, active or not.</summary>
    public static GameObject Find(string name)
    {
        // FindObjectsOfTypeAll also returns inactive objects, which is how hidden dialogs can be
        // found and switched on.
        var all = Resources.FindObjectsOfTypeAll<GameObject>();
        // Several scenes' objects share plain names such as Holder or Scrollbar, so an active
        // match is preferred and the first inactive one is the fallback.
        if (!name.Contains('/')) return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? all.FirstOrDefault(g => g.name == name);
        // Splits only at the first slash: "MoreGamesDialog/DugmeBack/x" gives root
        // "MoreGamesDialog" and the rest "DugmeBack/x" for Transform.Find.
        var parts = name.Split('/', 2);
        // Only parentless objects are tried as roots, and the first root under which the rest of
        // the path is found wins; if none is found the result is null.
        return all.Where(g => g.transform.parent == null && g.name == parts[0]).Select(g => g.transform.Find(parts[1])).FirstOrDefault(t => t != null)?.gameObject;
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same under any locale; text that is not a number
    /// throws a FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>Runs one typed command; returns false when it is not understood.</summary>
    public static bool Execute(string line)
    {
        // Everything after a # is ignored, so a blank or comment-only line returns true without
        // being echoed.
        var hash = line.IndexOf('#');
        var words = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        Console.WriteLine("> " + string.Join(" ", words));
        switch (words[0])
        {
            case "tap" when words.Length == 3: Tap(new Vector3(Number(words[1]), Number(words[2]))); return true;
            case "tap" when words.Length == 2: return TapObject(words[1]);
            // Words after the method are joined back with single spaces into one argument, so
            // "click A Do x  y" passes "x y"; one frame then runs so the call's effects appear.
            case "click" when words.Length >= 3: Click(words[1], words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); Engine.Step(); return true;
            case "scroll" when words.Length == 3: Scroll(words[1], Number(words[2])); Engine.Step(); return true;
            case "key" when words.Length == 2 && words[1] == "escape":
                // Two frames: the key is down in the first and released in the next.
                Input.PressKey(KeyCode.Escape); Engine.Step(); Input.ReleaseKey(KeyCode.Escape); Engine.Step(); return true;
            case "touch":
                // Numbers after "touch" are taken in pairs; "touch 10 20 30" gives (3)/2 = 1
                // point, (10, 20), and drops the 30, while a bare "touch" sets an empty array.
                Input.SetTouches(Enumerable.Range(0, (words.Length - 1) / 2).Select(i => new Vector2(Number(words[1 + 2 * i]), Number(words[2 + 2 * i]))).ToArray());
                Engine.Step(); return true;
            case "wait" when words.Length == 2: Engine.Run(Number(words[1])); return true;
            case "show" when words.Length == 2: Console.WriteLine(Show(words[1])); return true;
        }
        // Unknown commands, and known ones with the wrong word count, fall through to this help
        // line.
        Console.WriteLine("? commands: tap NAME | tap X Y | click NAME METHOD [ARG] | scroll NAME VALUE | key escape | touch [X Y [X2 Y2]] | wait SECONDS | show NAME");
        return false;
    }

    /// <summary>
    /// A tap lasts one frame pressed and one frame released, at the same point.
    /// </summary>
    static void Tap(Vector3 screen)
    {
        Input.PressMouse(screen);
        Engine.Step();
        Input.ReleaseMouse(screen);
        Engine.Step();
    }

    static bool TapObject(string name)
    {
        // Only BoxColliders count, and only an enabled one on an object that is active in the
        // hierarchy; the first such match is used.
        var box = Resources.FindObjectsOfTypeAll<BoxCollider>().FirstOrDefault(c => c.name == name && c.enabled && c.gameObject.activeInHierarchy);
        if (box == null) { Console.WriteLine($"  no active collider {name}"); return false; }
        // The box centre is local, so it is moved into world space and then projected by the
        // camera tagged MainCamera.
        var screen = Camera.main.WorldToScreenPoint(box.transform.TransformPoint(box.center));
        if (screen.x < 0 || screen.y < 0 || screen.x > Screen.width || screen.y > Screen.height) { Console.WriteLine($"  {name} is off the screen"); return false; }
        // The depth from the projection is dropped; only x and y are used.
        Tap(new Vector3(screen.x, screen.y));
        return true;
    }

    /// <summary>What a UI event or the phone's UnitySendMessage does: calls METHOD on the object NAME.</summary>
    public static void Click(string name, string method, string arg)
    {
        var go = Find(name);
        if (go == null) { Console.WriteLine($"  no object {name}"); return; }
        // SetActive is handled directly: any argument other than "true", including none,
        // deactivates the object.
        if (method == "SetActive") { go.SetActive(arg == "true"); return; }
        foreach (var c in go.GetComponents<MonoBehaviour>())
        {
            // Public and non-public instance methods are both searched, matched by name and by
            // parameter count, which is none without an argument and one with an argument.
            var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The text argument is converted to the type of the method's single parameter.
            var args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
            // An exception inside the called method is logged and not rethrown, so the command
            // loop keeps running.
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            // Only the first component that has a matching method is called.
            return;
        }
        Console.WriteLine($"  {name} has no {method}");
    }

    /// <summary>
    /// Handles string, bool (only "true" is true), int and float; any other type reads the text as
    /// an object name and gives that object, or its component of the parameter type, or null.
    /// </summary>
    static object Convert(string arg, Type type)
    {
        if (type == typeof(string)) return arg;
        if (type == typeof(bool)) return arg == "true";
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return Number(arg);
        var go = Find(arg);
        return type == typeof(GameObject) ? go : go?.GetComponent(type);
    }

    static void Scroll(string name, float value)
    {
        var go = Find(name);
        // A Scrollbar on the object is tried before a Slider.
        if (go?.GetComponent<Scrollbar>() is Scrollbar bar) bar.value = value;
        else if (go?.GetComponent<Slider>() is Slider slider) slider.value = value;
        else Console.WriteLine($"  no scrollbar or slider {name}");
    }

    /// <summary>The object: active or not, where it is, and what its components hold.</summary>
    public static string Show(string name)
    {
        var go = Find(name);
        if (go == null) return $"  no object {name}";
        var t = go.transform;
        // The state distinguishes active in the hierarchy, active itself but under an inactive
        // parent, and inactive itself.
        var text = new StringBuilder($"  {name}: {(go.activeInHierarchy ? "active" : go.activeSelf ? "inactive parent" : "inactive")}, position {t.position}, scale {t.localScale}, rotation {t.eulerAngles}");
        foreach (var c in go.GetComponents<Component>())
        {
            // Case order matters: a SpriteRenderer matches its own case before the general
            // Renderer case, and components that match no case are left out.
            string state = c switch
            {
                SpriteRenderer r => $"sprite {r.sprite?.name ?? "none"}, {(r.enabled ? "shown" : "hidden")}",
                Renderer r => $"sorting layer {r.sortingLayerName}",
                TextMesh m => $"text \"{m.text}\", colour {m.color}",
                Text x => $"text \"{x.text}\"",
                Image i => $"sprite {i.sprite?.name ?? "none"}, colour {i.color}",
                AudioSource a => $"clip {a.clip?.name ?? "none"}, {(a.isPlaying ? "playing" : "not playing")}, volume {a.volume:0.0}, {(a.enabled ? "enabled" : "disabled")}",
                Animator a => $"last trigger {a.lastTrigger ?? "none"}",
                Animation a => $"last played {a.lastPlayed ?? "none"}",
                Scrollbar b => $"value {b.value:0.00}",
                Slider s => $"value {s.value:0.00}",
                Collider b => b.enabled ? "collider on" : "collider off",
                ParticleSystem p => $"played {p.playCount} times",
                _ => null,
            };
            if (state != null) text.Append($"\n    {c.GetType().Name}: {state}");
        }
        foreach (var mb in go.GetComponents<MonoBehaviour>())
        {
            // Only public fields of type Material are checked, and a texture size is reported only
            // once a texture is set, such as on the photo scripts' Slika.
            foreach (var f in mb.GetType().GetFields().Where(f => f.FieldType == typeof(Material)))
                if (f.GetValue(mb) is Material mat && mat.mainTexture != null)
                    text.Append($"\n    {mb.GetType().Name}.{f.Name}: texture {mat.mainTexture.width}x{mat.mainTexture.height}");
        }
        return text.ToString();
    }
}
