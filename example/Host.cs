/*
 * The host's part, as the engine's player would do it: starts in a scene (Main menu unless the
 * first argument names another), then reads one command a line from standard input and runs
 * frames at 60 a second on a 1920 x 1080 screen. Commands: frames N, press X Y, press NAME,
 * release, click NAME, key NAME, hit TAG, gui LABEL, show, show NAME.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        // Print is set before Start so that the "Scene: ..." line from Load reaches the console;
        // by default Engine.Print discards its text.
        Engine.Print = Console.WriteLine;
        Start(args.Length > 0 ? args[0] : "Main menu");
        string line;
        // The loop ends when a script calls Application.Quit, which sets QuitRequested, or when
        // standard input runs out and ReadLine returns null.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start(string scene)
    {
        // Reset comes first so that no objects, held keys or game time carry over; Load then looks
        // the scene name up in the dictionary that Register has just filled.
        Engine.Reset();
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Run(string line)
    {
        line = line.Trim();
        // Only the first space splits the line, so "press Play Button" gives the command "press"
        // and the rest "Play Button".
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        switch (command)
        {
            case "":
                break;
            case "frames":
                // The rest must be a whole number, since int.Parse throws on anything else.
                Frames(int.Parse(rest));
                break;
            case "press":
                Press(rest);
                break;
            case "release":
                // The button goes up in the next frame, where Engine sends OnMouseUp and
                // OnMouseUpAsButton to the pressed object and then clears Engine.Pressed.
                Input.Hold(KeyCode.Mouse0, false);
                Frames(1);
                break;
            case "click":
                Press(rest);
                // A click takes two frames: the press, and then the release.
                Run("release");
                break;
            case "key":
                // Enum.Parse needs an exact KeyCode member name; the key is down for one frame and
                // up in the next.
                KeyCode key = Enum.Parse<KeyCode>(rest);
                Input.Hold(key, true);
                Frames(1);
                Input.Hold(key, false);
                Frames(1);
                break;
            case "hit":
                // Engine.Frame runs the collision once in this frame and then clears HitTag.
                Engine.HitTag = rest;
                Frames(1);
                break;
            case "gui":
                // GUI.Button returns true for this label only during this frame's OnGUI calls.
                Engine.GuiLabel = rest;
                Frames(1);
                break;
            case "show":
                // This prints the state without running a frame.
                Engine.Print(rest == "" ? ShowScene() : ShowObject(rest));
                break;
            default:
                // Lines that start with # are skipped silently.
                if (!command.StartsWith("#"))
                {
                    Engine.Print("Unknown command: " + line);
                }
                break;
        }
    }

    static void Frames(int count)
    {
        // The loop stops early on a quit, so "frames 600" ends at the frame that quit.
        for (int i = 0; i < count && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// "X Y" puts the pointer at that pixel; anything else names the object pressed.
    /// </summary>
    static void Press(string target)
    {
        string[] xy = target.Split(' ');
        // The coordinate form needs exactly two parts that both parse: "960 540" sets the pointer,
        // but "Play Button" fails on "Play" and goes on to Find.
        if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Input.mousePosition = new Vector3(x, y, 0);
        }
        else if ((Engine.Pressed = GameObject.Find(target)) == null)
        {
            Engine.Print("No object: " + target);
        }
        // The button goes down even when no object was found, so scripts still see GetKeyDown.
        Input.Hold(KeyCode.Mouse0, true);
        Frames(1);
    }

    static string ShowScene()
    {
        Camera camera = Camera.main;
        return "Scene: " + Engine.SceneName + ", time " + Number(Time.time) + ", timeScale " + Number(Time.timeScale)
            + "\nCamera: " + (camera == null ? "none" : camera.transform.position + ", size " + Number(camera.orthographicSize))
            + "\nPlayerPrefs:" + string.Concat(PlayerPrefs.Values.Select(p => " " + p.Key + "=" + p.Value))
            + "\nTags:" + string.Concat(Engine.Active().GroupBy(o => o.tag).Select(g => " " + g.Key + " " + g.Count()));
    }

    static string ShowObject(string name)
    {
        // This searches every object, inactive ones too, unlike GameObject.Find.
        GameObject o = Engine.Objects.FirstOrDefault(x => x.name == name);
        if (o == null)
        {
            return "No object: " + name;
        }
        return name + ": active " + o.activeSelf + ", tag " + o.tag + ", position " + o.transform.position
            + ", localScale " + o.transform.localScale + ", rotation " + o.transform.eulerAngles
            + string.Concat(o.components.Skip(1).Select(c => "\n  " + State(c)));
    }

    static string State(Component c)
    {
        return c switch
        {
            Text t => "Text: \"" + t.text + "\", enabled " + t.enabled,
            Image i => "Image: fillAmount " + Number(i.fillAmount),
            SpriteRenderer s => "SpriteRenderer: sprite " + s.sprite?.name + ", enabled " + s.enabled,
            LineRenderer l => "LineRenderer: enabled " + l.enabled + ", positions " + l.positions[0] + " " + l.positions[1],
            Light l => "Light: range " + Number(l.range),
            AudioSource a => "AudioSource: playing " + a.isPlaying + ", volume " + Number(a.volume) + ", time " + Number(a.time),
            Rigidbody2D r => "Rigidbody2D: velocity " + r.velocity + ", gravityScale " + Number(r.gravityScale),
            Camera camera => "Camera: orthographicSize " + Number(camera.orthographicSize),
            _ => c.GetType().Name
        };
    }

    /// <summary>
    /// This gives at most four decimals with no trailing zeros, so one frame's time, 1/60, prints
    /// as "0.0167".
    /// </summary>
    static string Number(float value) => value.ToString("0.####", CultureInfo.InvariantCulture);
}
