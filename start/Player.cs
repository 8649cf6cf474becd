// The player's side of the start: typed commands become input, run frames and print what the
// screen shows.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Player
{
    public const string Help = @"Commands:
  wait <seconds>              run the game for simulated seconds
  press <path>                press a UI button (or any UI object with a pointer handler); not one inactive or scaled to 0
  click <path>                left click a world object (a building, a crate, a ticket...)
  drag <path> onto <path>     drag one object onto another and let go
  drag <path> onto <path> for <seconds>   the same, moving slowly (e.g. to scrub)
  axis <name> <value>         hold an input axis (Horizontal, Vertical, Mouse ScrollWheel); 0 lets go
  mouse <x> <y>               move the pointer to a screen point (pixels)
  button <0|1> <down|up>      press or release a mouse button where the pointer is
  texts                       print the texts on screen
  tree [path]                 print the object tree (inactive objects in brackets, colours that are not white, {scale 0} on objects scaled to nothing)
  scene                       print the loaded scene
  help                        this list
  quit                        stop
A path is an object's name, or names of an object and its children joined with '/'; name#2 is the second of that name.";

    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>Runs one typed command; returns false for quit.</summary>
    public static bool Run(string line, TextWriter output)
    {
        line = line.Trim();
        // Empty lines and lines starting with '#' are skipped, which lets a command script hold
        // comments.
        if (line.Length == 0 || line.StartsWith("#")) return true;
        int sp = line.IndexOf(' ');
        string cmd = sp < 0 ? line : line.Substring(0, sp);
        // The command is the text before the first space and the argument is the rest, trimmed:
        // "drag A onto B" gives "drag" and "A onto B".
        string arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
        switch (cmd)
        {
            case "quit": case "exit": return false;
            case "help": output.WriteLine(Help); break;
            case "wait": Engine.Run(float.Parse(arg, Inv)); break;
            case "press": Press(Need(arg, output), output); break;
            case "click": Click(Need(arg, output)); break;
            case "drag":
                {
                    // "A onto B for 2" splits into "A", "B" and "2"; the steps are the seconds
                    // divided by Engine.FrameTime, rounded, and 10 when no duration is given.
                    var parts = arg.Split(new[] { " onto ", " for " }, StringSplitOptions.None);
                    if (parts.Length < 2) { output.WriteLine("usage: drag <path> onto <path> [for <seconds>]"); break; }
                    var a = Need(parts[0], output); var b = Need(parts[1], output);
                    if (a != null && b != null) Drag(a, b, parts.Length > 2 ? (int)Math.Round(float.Parse(parts[2], Inv) / Engine.FrameTime) : 10);
                    break;
                }
            case "axis":
                {
                    // The axis name can contain spaces ("Mouse ScrollWheel"), so only the last
                    // space separates it from the value.
                    int k = arg.LastIndexOf(' ');
                    Input.SetAxis(arg.Substring(0, k), float.Parse(arg.Substring(k + 1), Inv));
                    break;
                }
            case "mouse":
                {
                    var p = arg.Split(' ');
                    Input.mousePosition = new Vector3(float.Parse(p[0], Inv), float.Parse(p[1], Inv), 0);
                    // One frame runs so that scripts see the pointer move.
                    Engine.Frame();
                    break;
                }
            case "button":
                {
                    var p = arg.Split(' ');
                    // The pointer target is cleared so that the button change is not sent to an
                    // object left over from an earlier command.
                    EventSystem.SetPointerTarget(null);
                    Input.SetMouseButton(int.Parse(p[0]), p[1] == "down");
                    Engine.Frame();
                    break;
                }
            case "texts": output.Write(Texts()); break;
            case "tree": output.Write(Tree(arg.Length == 0 ? null : Need(arg, output))); break;
            case "scene": output.WriteLine(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name); break;
            default: output.WriteLine("unknown command: " + cmd + " (help lists them)"); break;
        }
        return true;
    }

    static GameObject Need(string path, TextWriter output)
    {
        // Need reports a missing path, but still returns null, which Press and Click ignore and
        // Drag checks for.
        var go = Find(path);
        if (go == null) output.WriteLine("no object: " + path);
        return go;
    }

    /// <summary>Finds an object by name or path; active objects first.</summary>
    public static GameObject Find(string path)
    {
        var parts = path.Split('/');
        GameObject found = null;
        var candidates = AllObjects();
        // OrderBy is a stable sort, so active objects come first while each group keeps tree
        // order, depth first.
        foreach (var c in candidates.OrderBy(g => g.activeInHierarchy ? 0 : 1))
        {
            // The first name may match an object at any depth, not just a root; its index is
            // counted among the siblings under the same parent.
            if (!Matches(c, parts[0], c.transform.parent == null ? null : c.transform.parent)) continue;
            var t = c.transform;
            // Each later part steps down one level, and a missing child ends the walk with t null.
            for (int i = 1; i < parts.Length && t != null; i++) t = Child(t, parts[i]);
            if (t != null) { found = t.gameObject; break; }
        }
        return found;
    }

    static bool Matches(GameObject go, string part, Transform parent)
    {
        SplitIndex(part, out var name, out var index);
        if (go.name != name) return false;
        // Index 1 skips the sibling count: a plain name, or name#1, matches any object with that
        // name.
        if (index == 1) return true;
        var siblings = parent != null ? parent.Cast<Transform>().Select(t => t.gameObject) : go.scene.GetRootGameObjects();
        // "Resposta#3" matches only the third sibling named "Resposta" under the same parent, or
        // among scene roots when there is no parent.
        return siblings.Where(s => s.name == name).ElementAtOrDefault(index - 1) == go;
    }

    static Transform Child(Transform t, string part)
    {
        SplitIndex(part, out var name, out var index);
        return t.Cast<Transform>().Where(c => c.name == name).ElementAtOrDefault(index - 1);
    }

    static void SplitIndex(string part, out string name, out int index)
    {
        int h = part.LastIndexOf('#');
        // h > 0 keeps a leading '#' in the name, and text after '#' that is not a number leaves
        // the whole part as the name with index 1.
        if (h > 0 && int.TryParse(part.Substring(h + 1), out index)) { name = part.Substring(0, h); return; }
        name = part; index = 1;
    }

    static System.Collections.Generic.IEnumerable<GameObject> AllObjects()
    {
        foreach (var root in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            foreach (var t in Descend(root.transform)) yield return t.gameObject;
    }

    static System.Collections.Generic.IEnumerable<Transform> Descend(Transform t)
    {
        yield return t;
        foreach (Transform c in t) foreach (var d in Descend(c)) yield return d;
    }

    static Vector3 ScreenPoint(GameObject go)
    {
        var cam = Camera.main;
        var col = go.GetComponent<Collider2D>();
        // The centre of a 2D collider is preferred; without one the transform position is used,
        // and with no main camera the point is the screen origin.
        var p = col != null ? col.bounds.center : go.transform.position;
        return cam != null ? cam.WorldToScreenPoint(p) : Vector3.zero;
    }

    /// <summary>Presses a UI object: pointer down, up and click on the handlers that take them.</summary>
    public static void Press(GameObject go, TextWriter output = null)
    {
        if (go == null) return;
        // lossyScale includes the parents' scale, so a child of an object scaled to 0 is refused
        // here, even though tree marks only the object whose own scale is 0.
        if (!EventSystem.Reachable(go) || Flat(go.transform.lossyScale)) { output?.WriteLine("not reachable (inactive or scaled to 0): " + go.name); return; }
        EventSystem.SetPointerTarget(go);
        Input.mousePosition = ScreenPoint(go);
        // Down, up and click run in one queued action, so the whole press fits into the single
        // frame that follows.
        EventSystem.Queue(() =>
        {
            var e = new PointerEventData { position = Input.mousePosition, pointerCurrentRaycast = new RaycastResult { gameObject = go } };
            var down = EventSystem.Handler<IPointerDownHandler>(go);
            EventSystem.Execute<IPointerDownHandler>(down, h => h.OnPointerDown(e));
            var up = EventSystem.Handler<IPointerUpHandler>(go);
            EventSystem.Execute<IPointerUpHandler>(up, h => h.OnPointerUp(e));
            var click = EventSystem.Handler<IPointerClickHandler>(go);
            EventSystem.Execute<IPointerClickHandler>(click, h => h.OnPointerClick(e));
        });
        Engine.Frame();
        EventSystem.SetPointerTarget(null);
    }

    /// <summary>A left click on a world object: the mouse button goes down on it for a frame, then up.</summary>
    public static void Click(GameObject go)
    {
        if (go == null) return;
        // Only UI objects, those with a RectTransform, become the pointer target; world objects
        // get null.
        EventSystem.SetPointerTarget(go.transform is RectTransform ? go : null);
        Input.mousePosition = ScreenPoint(go);
        var e = new PointerEventData { position = Input.mousePosition, pointerCurrentRaycast = new RaycastResult { gameObject = go } };
        // The button stays down for a full frame before going up, so scripts polling the mouse see
        // it held on that frame.
        Input.SetMouseButton(0, true);
        EventSystem.Queue(() => EventSystem.Execute<IPointerDownHandler>(EventSystem.Handler<IPointerDownHandler>(go), h => h.OnPointerDown(e)));
        Engine.Frame();
        Input.SetMouseButton(0, false);
        EventSystem.Queue(() =>
        {
            EventSystem.Execute<IPointerUpHandler>(EventSystem.Handler<IPointerUpHandler>(go), h => h.OnPointerUp(e));
            EventSystem.Execute<IPointerClickHandler>(EventSystem.Handler<IPointerClickHandler>(go), h => h.OnPointerClick(e));
        });
        Engine.Frame();
        EventSystem.SetPointerTarget(null);
    }

    /// <summary>Presses on one object, moves the pointer onto the other over a few frames, and lets go there.</summary>
    public static void Drag(GameObject from, GameObject to, int steps = 10)
    {
        var start = ScreenPoint(from);
        var e = new PointerEventData { position = start, pressPosition = start, pointerCurrentRaycast = new RaycastResult { gameObject = from } };
        // press and drag are captured variables: the actions queued later read the handlers that
        // the first action stores in them, and every action shares the same event object e.
        GameObject press = null, drag = null;
        EventSystem.SetPointerTarget(from.transform is RectTransform ? from : null);
        Input.mousePosition = start;
        Input.SetMouseButton(0, true);
        EventSystem.Queue(() =>
        {
            press = EventSystem.Handler<IPointerDownHandler>(from);
            e.pointerPress = press;
            EventSystem.Execute<IPointerDownHandler>(press, h => h.OnPointerDown(e));
            drag = EventSystem.Handler<IDragHandler>(from);
            e.pointerDrag = drag;
            e.dragging = true;
            EventSystem.Execute<IBeginDragHandler>(drag, h => h.OnBeginDrag(e));
        });
        Engine.Frame();
        for (int i = 1; i <= steps; i++)
        {
            // The target point is recomputed each step, so a moving target is followed; at i =
            // steps the pointer is exactly on it.
            var end = to ? ScreenPoint(to) : Input.mousePosition;
            var p = Vector3.Lerp(start, end, i / (float)steps);
            // delta is the move since the previous step, taken before the pointer position is
            // updated.
            e.delta = (Vector2)(p - Input.mousePosition);
            Input.mousePosition = p;
            e.position = p;
            EventSystem.Queue(() => EventSystem.Execute<IDragHandler>(drag, h => h.OnDrag(e)));
            Engine.Frame();
        }
        Input.SetMouseButton(0, false);
        EventSystem.Queue(() =>
        {
            e.dragging = false;
            EventSystem.Execute<IPointerUpHandler>(press, h => h.OnPointerUp(e));
            EventSystem.Execute<IEndDragHandler>(drag, h => h.OnEndDrag(e));
        });
        Engine.Frame();
        EventSystem.SetPointerTarget(null);
    }

    /// <summary>The texts on screen: each active, enabled text that shows something, with its object.</summary>
    public static string Texts()
    {
        var sb = new StringBuilder();
        // Only active objects are read, and only the TMP_Text on each object itself.
        foreach (var go in AllObjects().Where(g => g.activeInHierarchy))
        {
            var tmp = go.GetComponent<TMP_Text>();
            if (tmp != null && tmp.enabled && tmp.GetParsedText().Trim().Length > 0)
                sb.AppendLine(PathOf(go) + ": " + tmp.GetParsedText().Replace("\n", " / "));
        }
        return sb.ToString();
    }

    public static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

    public static string Tree(GameObject root = null)
    {
        var sb = new StringBuilder();
        // With no root, every root of the active scene is printed.
        var roots = root != null ? new[] { root } : UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects();
        foreach (var r in roots) Print(r.transform, 0, sb);
        return sb.ToString();
    }

    static string Describe(Component c)
    {
        string name = c.GetType().Name;
        // Images and sprite renderers show their sprite name and any colour that is not white; a
        // button shows a note only when it is not interactable.
        if (c is UnityEngine.UI.Image i) return name + (i.sprite != null ? ": " + i.sprite.name : "") + Tint(i.color);
        if (c is SpriteRenderer r) return name + (r.sprite != null ? ": " + r.sprite.name : "") + Tint(r.color);
        if (c is UnityEngine.UI.Button b && !b.interactable) return name + ": not interactable";
        return name;
    }

    static string Tint(Color c) => c == Color.white ? "" : " " + c;

    static bool Flat(Vector3 scale) => scale.x == 0 || scale.y == 0;

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        // Skip(1) drops the first component, which is the Transform.
        var comps = t.GetComponents<Component>().Skip(1).Select(Describe);
        // Brackets follow activeSelf, so the children of an inactive object are printed without
        // brackets; {scale 0} uses the local scale.
        string label = (t.gameObject.activeSelf ? t.name : "[" + t.name + "]") + (Flat(t.localScale) ? " {scale 0}" : "");
        sb.Append(new string(' ', depth * 2)).Append(label);
        var list = string.Join(", ", comps);
        if (list.Length > 0) sb.Append("  (").Append(list).Append(")");
        sb.AppendLine();
        foreach (Transform c in t) Print(c, depth + 1, sb);
    }
}
