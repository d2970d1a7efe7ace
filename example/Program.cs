using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part: loads the first scene (Intro unless one is named), then reads one command
/// a line and runs frames, 50 a second. The end of the input ends it, and so does
/// Application.Quit.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var game = new Game();
        game.Start(args.Length > 0 ? args[0] : "Intro");
        game.Run(Console.In);
    }
}

/// <summary>
/// The commands, one public method each, so that tests drive the scenes as a user does.
/// </summary>
public class Game
{
    const float SwipeLength = 200;

    public Game()
    {
        Host.SceneBuilder = Scenes.Build;
    }

    /// <summary>
    /// Empties the world and loads the scene.
    /// </summary>
    public void Start(string scene)
    {
        Host.Reset();
        Host.LoadScene(scene);
    }

    public void Run(TextReader input)
    {
        string line;
        while (!Host.HasQuit && (line = input.ReadLine()) != null)
        {
            try
            {
                Execute(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("cannot run '" + line + "': " + e.Message);
            }
        }
    }

    public void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "wait": Wait(Number(words[1])); break;
            case "tap": Tap(words[1]); break;
            case "swipe": Swipe(words[1]); break;
            case "tilt": Tilt(Number(words[1])); break;
            case "key": Key(words[1]); break;
            case "send": Send(words[1], words[2], words.Length > 3 ? words[3] : null); break;
            case "show": Console.WriteLine(Show(words[1])); break;
            case "add": Add(words[1], words[2]); break;
            case "click": Click(line.Trim().Substring(words[0].Length).Trim()); break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Host.FrameTime) && !Host.HasQuit; i++)
            Host.Frame();
    }

    /// <summary>
    /// Touches the screen over the object: pressed one frame, released the next.
    /// </summary>
    public void Tap(string name)
    {
        GameObject target = Host.FindAny(name);
        if (target == null || Camera.main == null)
        {
            Console.WriteLine("cannot tap " + name + ": no such object or no camera");
            return;
        }
        Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
        Touch(point, point);
    }

    /// <summary>
    /// A drag across the screen's middle.
    /// </summary>
    public void Swipe(string direction)
    {
        var drag = direction == "up" ? new Vector3(0, SwipeLength, 0) : direction == "down" ? new Vector3(0, -SwipeLength, 0)
            : direction == "left" ? new Vector3(-SwipeLength, 0, 0) : direction == "right" ? new Vector3(SwipeLength, 0, 0)
            : throw new ArgumentException("a swipe goes up, down, left or right");
        var middle = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Touch(middle - drag / 2, middle + drag / 2);
    }

    void Touch(Vector3 from, Vector3 to)
    {
        Host.Press(from);
        Host.Frame();
        Host.Release(to);
        Host.Frame();
    }

    /// <summary>
    /// Holds the phone tilted: acceleration x is x until the next tilt.
    /// </summary>
    public void Tilt(float x)
    {
        Vector3 reading = Host.Acceleration;
        Host.Acceleration = new Vector3(x, reading.y, reading.z);
    }

    public void Key(string name)
    {
        Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
        Host.Frame();
    }

    /// <summary>
    /// SendMessage to the named object, as a UI event would, with a whole number or a number.
    /// </summary>
    public void Send(string name, string method, string number)
    {
        GameObject target = GameObject.Find(name);
        int whole;
        if (target == null)
            Console.WriteLine("cannot send to " + name + ": no such active object");
        else if (number == null)
            target.SendMessage(method);
        else if (int.TryParse(number, out whole))
            target.SendMessage(method, whole);
        else
            target.SendMessage(method, Number(number));
    }

    public string Show(string name)
    {
        GameObject target = Host.FindAny(name);
        if (target == null)
            return name + ": none";
        var text = target.GetComponent<TextMesh>();
        return name + ": " + (target.activeInHierarchy ? "active" : "inactive") + ", position " + target.transform.position
            + ", euler " + target.transform.eulerAngles + (text == null ? "" : ", text \"" + text.text + "\"");
    }

    /// <summary>
    /// Puts a new object with a script of Assembly-CSharp into the scene, as the editor would.
    /// </summary>
    public GameObject Add(string name, string script)
    {
        Type type = typeof(PlayerController).Assembly.GetType(script);
        if (type == null)
            throw new ArgumentException("no script " + script);
        var go = new GameObject(name);
        go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Clicks the GUI button with that text, as the last OnGUI pass drew it.
    /// </summary>
    public void Click(string text)
    {
        if (!Host.Drawn.Any(row => row.Contains("[" + text + "]")))
        {
            Console.WriteLine("cannot click " + text + ": no such button");
            return;
        }
        Host.Click(text);
        Host.Frame();
    }
}
