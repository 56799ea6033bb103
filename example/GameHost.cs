using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the build list of scenes, the frame loop and a player's input as commands.
/// </summary>
public static class GameHost
{
    /// <summary>
    /// Start adds scenes in this order, giving the indices Init 0, StartMenu 1, Level1 2, GameEnd 3
    /// and SearchRoom 4. LoadLevel(1) and Level1's exit to scene 3 depend on that order.
    /// </summary>
    public const string Init = "Init", StartMenu = "StartMenu", Level1 = "Level1", GameEnd = "GameEnd", SearchRoom = "SearchRoom";

    /// <summary>
    /// Starts the game as the player does: the first scene, then, as the splash screen does, the menu;
    /// whenever the first scene loads again, the menu follows it.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        // Prefabs come before any scene is built, because Init hands Prefabs' popups and audio
        // listener to its components.
        Prefabs.Create();
        Engine.AddScene(Init, InitScene.Create);
        Engine.AddScene(StartMenu, StartMenuScene.Create);
        Engine.AddScene(Level1, Level1Scene.Create);
        Engine.AddScene(GameEnd, GameEndScene.Create);
        Engine.AddScene(SearchRoom, SearchRoomScene.Create);
        // This is set before LoadLevel(0), so the very first load of scene 0 already moves on to
        // the menu.
        Engine.LevelLoaded = level =>
        {
            if (level == 0) Application.LoadLevel(1);
        };
        Engine.LoadLevel(0);
        Engine.Frame();
        Engine.Run(0.1f);
    }

    public static bool Quit { get { return Engine.quit; } }

    /// <summary>Runs one command line; a mistyped command or an unknown name is reported and the run goes on.</summary>
    public static void Execute(string line)
    {
        // Runs of spaces or tabs count as one separator, so no word is ever empty.
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines are skipped, and so is any line whose first word starts with "#".
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        try
        {
            // Command names ignore case. The arguments keep their case, and object names must
            // match exactly.
            Run(words[0].ToLowerInvariant(), words.Skip(1).ToArray());
        }
        catch (Exception e) when (e is CommandError || e is FormatException || e is ArgumentException || e is OverflowException)
        {
            // Only these exception types are reported this way; any other escapes Execute.
            Engine.Print("? " + e.Message);
        }
    }

    sealed class CommandError : Exception
    {
        public CommandError(string message) : base(message) { }
    }

    static void Run(string command, string[] args)
    {
        switch (command)
        {
            case "wait":
                Engine.Run(Number(args, 0));
                break;
            case "look":
                Look(args);
                break;
            case "key":
                // The key is down for one frame and up for the next, so both a press and a release
                // are seen.
                Input.SetKey(Parse<KeyCode>(Arg(args, 0)), true);
                Engine.Frame();
                Input.SetKey(Parse<KeyCode>(Arg(args, 0)), false);
                Engine.Frame();
                break;
            case "swipe":
                Swipe(Arg(args, 0));
                break;
            case "click":
                Click(Find(Name(args)));
                break;
            case "slide":
                Slide(Find(Arg(args, 0)), Number(args, 1));
                break;
            case "tap":
                Cardboard.PullTrigger();
                Engine.Frame();
                break;
            case "focus":
                // Only the exact word "on" turns focus on; any other word turns it off.
                Engine.Focus(Arg(args, 0) == "on");
                Engine.Frame();
                break;
            case "send":
                // The object name here is a single word. Every word after the method name is
                // passed as an argument.
                Send(Find(Arg(args, 0)), Arg(args, 1), args.Skip(2).ToArray());
                Engine.Frame();
                break;
            case "show":
                Show(Find(Name(args)));
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                throw new CommandError("unknown command '" + command + "' (wait, look, key, swipe, click, slide, tap, focus, send, show, quit)");
        }
    }

    static string Arg(string[] args, int index)
    {
        // This throws CommandError rather than an index error, which Execute's filter would not
        // catch.
        if (index >= args.Length) throw new CommandError("missing argument");
        return args[index];
    }

    /// <summary>A name may hold spaces, as "Main Camera" does.</summary>
    static string Name(string[] args) { return string.Join(" ", args.Length == 0 ? new[] { Arg(args, 0) } : args); }

    static float Number(string[] args, int index)
    {
        float value;
        // Invariant culture is used so that "0.5" reads the same under any system locale.
        if (!float.TryParse(Arg(args, index), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            throw new CommandError("'" + args[index] + "' is not a number");
        return value;
    }

    static T Parse<T>(string text) where T : struct
    {
        T value;
        // Case is ignored, and a plain number is accepted as the enum's underlying value.
        if (!Enum.TryParse(text, true, out value)) throw new CommandError("unknown " + typeof(T).Name + " '" + text + "'");
        return value;
    }

    /// <summary>An object of the running scenes by name or path, active ones first.</summary>
    static GameObject Find(string name)
    {
        // GameObject.Find sees only active objects. The search below also finds inactive ones,
        // skips assets, and takes the first match when names repeat.
        GameObject found = GameObject.Find(name);
        if (found != null) return found;
        found = Resources.FindObjectsOfTypeAll<Transform>().Select(t => t.gameObject)
            .FirstOrDefault(g => !g.IsAsset && (g.name == name || Path(g) == name));
        if (found == null) throw new CommandError("no object named '" + name + "'");
        return found;
    }

    static string Path(GameObject go)
    {
        return Engine.PathOf(go);
    }

    static CardboardHead Head()
    {
        CardboardHead head = UnityEngine.Object.FindObjectOfType<CardboardHead>();
        if (head == null) throw new CommandError("no Cardboard head in this scene");
        return head;
    }

    /// <summary>Turns the Cardboard head toward an object, or to yaw and pitch angles.</summary>
    static void Look(string[] args)
    {
        CardboardHead head = Head();
        // Two words with a number first are read as yaw then pitch: "look 30 -10" turns 30° about
        // the vertical axis and pitches by -10. "look 30 Door" fails, because 'Door' is not a
        // number.
        if (args.Length >= 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float yaw))
        {
            head.transform.localRotation = Quaternion.Euler(Number(args, 1), yaw, 0);
            return;
        }
        GameObject target = Find(Name(args));
        BoxCollider box = target.GetComponent<BoxCollider>();
        // The head aims at the box's centre in world space, not at the pivot, which may lie
        // outside the box.
        Vector3 point = box != null ? target.transform.TransformPoint(box.center) : target.transform.position;
        head.transform.LookAt(point);
    }

    /// <summary>A touch drag across the screen, fast and long enough to count as a swipe.</summary>
    static void Swipe(string direction)
    {
        // Only "left" and "right", in lower case, are accepted.
        float dx = direction == "left" ? -400 : direction == "right" ? 400 : throw new CommandError("swipe left or right");
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Input.SetMouseButton(true, start);
        Engine.Frame();
        // For "right" the pointer passes +80, +160, +240 and +320 pixels from the centre, then
        // lifts at +400, making six frames in all.
        for (int i = 1; i <= 4; i++)
        {
            Input.mousePosition = start + new Vector3(dx * i / 5f, 0, 0);
            Engine.Frame();
        }
        Input.SetMouseButton(false, start + new Vector3(dx, 0, 0));
        Engine.Frame();
    }

    /// <summary>A tap on a UI element, in the input module's order: pointer down, pointer up, its Button or Toggle action.</summary>
    static void Click(GameObject target)
    {
        if (!target.activeInHierarchy || Hidden(target.transform)) throw new CommandError(target.name + " is not shown");
        Selectable selectable = target.GetComponent<Selectable>();
        if (selectable == null) throw new CommandError(target.name + " is no button or toggle");
        ExecuteEvents.Pointer(target, true);
        Engine.Frame();
        ExecuteEvents.Pointer(target, false);
        // A control that is not interactable still gets pointer down and up, but no action.
        if (selectable.interactable)
        {
            if (selectable is Button button) button.onClick.Invoke();
            // Setting isOn raises the toggle's onValueChanged, as a real tap does.
            if (selectable is Toggle toggle) toggle.isOn = !toggle.isOn;
        }
        Engine.Frame();
    }

    /// <summary>Inside a popup whose animation has it hidden, as the menu's popups are while showPopup is off.</summary>
    static bool Hidden(Transform t)
    {
        // The walk starts at the target itself and climbs to the root. Any ancestor named "Popup…"
        // with an Animator whose showPopup is off hides the target.
        for (; t != null; t = t.parent)
        {
            Animator animator = t.GetComponent<Animator>();
            if (animator != null && t.name.StartsWith("Popup") && !animator.GetBool("showPopup")) return true;
        }
        return false;
    }

    /// <summary>A drag of a slider's handle to a value.</summary>
    static void Slide(GameObject target, float value)
    {
        Slider slider = target.GetComponent<Slider>();
        if (slider == null) throw new CommandError(target.name + " is no slider");
        // The value changes while the handle is held, and half a second passes before release, so
        // code that acts on release sees the new value.
        ExecuteEvents.Pointer(target, true);
        Engine.Frame();
        slider.value = value;
        Engine.Run(0.5f);
        ExecuteEvents.Pointer(target, false);
        Engine.Frame();
    }

    /// <summary>
    /// Calls a script's method by name, as an animation event or an editor button does; a method that
    /// takes one text gets all the words.
    /// </summary>
    static void Send(GameObject target, string method, string[] args)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            // Methods of any access match by name in two cases: the parameter count equals the
            // word count, or there are two or more words and the single parameter is a string.
            // Exact counts rank first, so "send Sign Say hello there" calls Say(string) with
            // "hello there".
            MethodInfo found = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == method && (m.GetParameters().Length == args.Length
                    || args.Length > 1 && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string)))
                .OrderBy(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(string) ? 1 : 0)
                .FirstOrDefault();
            if (found == null) continue;
            ParameterInfo[] parameters = found.GetParameters();
            // Conversion errors here reach Execute and are reported; errors thrown inside the
            // method are logged below instead.
            object[] values = parameters.Length == args.Length
                ? parameters.Select((p, i) => Convert(args[i], p.ParameterType)).ToArray()
                : new object[] { string.Join(" ", args) };
            try
            {
                object result = found.Invoke(script, values);
                // An IEnumerator result is started as a coroutine, because calling an iterator
                // method by itself runs none of its body.
                if (result is System.Collections.IEnumerator routine) script.StartCoroutine(routine);
                else if (result != null) Engine.Print(method + ": " + Describe(result));
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            // Only the first component with a matching method is called.
            return;
        }
        throw new CommandError(target.name + " has no method " + method);
    }

    static object Convert(string text, Type type)
    {
        // Enums ignore case, and GameObject or Component arguments are found by one-word names.
        // Other types go through ChangeType with invariant culture, as "1.5" or "true" do.
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>The object's active state, position and its components' fields, as the inspector shows them.</summary>
    static void Show(GameObject target)
    {
        Transform t = target.transform;
        Engine.Print(Path(target) + (target.activeInHierarchy ? " (active)" : " (inactive)") + " position " + t.position
            + " rotation " + t.eulerAngles + " scale " + t.localScale);
        foreach (Component c in target.GetComponents<Component>())
        {
            if (c is Transform) continue;
            var fields = new List<string>();
            // The walk goes from the script's own type up to the first engine base, taking
            // declared fields only, so each field shows once. Names holding "<" are auto-property
            // backing fields and are left out.
            for (Type type = c.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.Name.Contains("<")) fields.Add(f.Name + "=" + Describe(f.GetValue(c)));
            if (c is Behaviour b && !b.enabled) fields.Insert(0, "(disabled)");
            Engine.Print("  " + c.GetType().Name + ": " + string.Join(", ", fields));
        }
    }

    static string Describe(object value)
    {
        // String is checked before IEnumerable, since a string is also enumerable, and
        // dictionaries before plain lists. A destroyed UnityEngine.Object compares equal to null.
        // Lists show only their first 12 items, and floats keep up to three decimals, so 1.23456
        // shows as "1.235" and 2 as "2".
        switch (value)
        {
            case null: return "null";
            case UnityEngine.Object o: return o == null ? "null" : o.name;
            case string s: return "\"" + s + "\"";
            case System.Collections.IDictionary d:
                return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Describe(d[k]))) + "}";
            case System.Collections.IEnumerable e:
                return "[" + string.Join(", ", e.Cast<object>().Take(12).Select(Describe)) + "]";
            case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
            default: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
