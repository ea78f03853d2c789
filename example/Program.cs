// The host: what Unity did for the scripts of src/. It registers the scenes, loads the menu, then reads the
// player's commands from standard input, one a line, runs the frames and prints a status line after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set true by press and false by release or Start; while it is true, each frame sends
    /// OnMouseDrag to the ball.
    /// </summary>
    static bool pressed;
    /// <summary>
    /// The ball that the inside set belongs to. When Find returns a different object, for example a
    /// new Ball after a reload, the set is cleared so the zones send Enter again.
    /// </summary>
    static GameObject touchedBall;
    /// <summary>
    /// Holds the zones the ball is in now. Add returning true is what picks OnTriggerEnter2D over
    /// OnTriggerStay2D.
    /// </summary>
    static readonly HashSet<GameObject> inside = new HashSet<GameObject>();

    public static void Main()
    {
        Start();
        // The first status line is printed before any command is read.
        Console.WriteLine(Status());
        string line;
        // The loop stops at the end of input or once a script has called Application.Quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Start()
    {
        Engine.Scenes[0] = Scenes.Menu;
        for (int i = 1; i <= 40; i++)
        {
            // Levels 1 to 40 all run the same builder, so they differ only in their build index.
            Engine.Scenes[i] = Scenes.Level;
        }
        pressed = false;
        Engine.Load(0);
    }

    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The name is everything after the first word, with its inner spaces kept. "click Start
        // Button" gives "Start Button", and a one-word command gives "".
        string name = words.Length > 1 ? command.Trim().Substring(words[0].Length).Trim() : "";
        // An empty line gives null here, which falls to default and returns the help text without
        // running a frame.
        switch (words.FirstOrDefault())
        {
            case "click":
                Frame(() =>
                {
                    Button button = GameObject.Find(name)?.GetComponent<Button>();
                    // A missing object or a disabled button still runs the frame, with nothing
                    // clicked.
                    if (button != null && button.enabled)
                    {
                        button.onClick();
                    }
                });
                break;
            case "press":
                // The pointer moves before the frame, so OnMouseDown already sees the new
                // position. A press without two numbers throws here.
                Point(words);
                Frame(() =>
                {
                    pressed = true;
                    GameObject.Find("Ball")?.SendMessage("OnMouseDown");
                });
                break;
            case "drag":
                Point(words);
                // Drag only moves the pointer. The OnMouseDrag itself comes from Frame while
                // pressed is true.
                Frame(null);
                break;
            case "release":
                Frame(() =>
                {
                    // Cleared before the frame's drag check, so the release frame sends no
                    // OnMouseDrag.
                    pressed = false;
                    GameObject.Find("Ball")?.SendMessage("OnMouseUp");
                });
                break;
            case "hit":
                Frame(() =>
                {
                    GameObject ball = GameObject.Find("Ball"), other = GameObject.Find(name);
                    if (ball != null && other != null)
                    {
                        // Each side gets the other object, as a physics contact would deliver it.
                        ball.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
                        other.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ball });
                    }
                });
                break;
            case "wait":
                // Seconds become frames at 60 a second, rounded. "wait 0.5" runs 30 frames, and
                // "wait 0.001" rounds to 0 and runs none.
                for (int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
                {
                    Frame(null);
                }
                break;
            case "show":
                // Show runs no frame and returns no status line.
                return Show(name);
            default:
                return "commands: click NAME, press X Y, drag X Y, release, hit NAME, wait SECONDS, show NAME";
        }
        return Status();
    }

    static void Point(string[] words) =>
        Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);

    // One frame; with the command's event, the ball's drag while pressed and the trigger zones it is in.
    static void Frame(Action input)
    {
        Engine.Step(() =>
        {
            // The command's event runs first, so a press frame sends OnMouseDown and then
            // OnMouseDrag.
            input?.Invoke();
            GameObject ball = GameObject.Find("Ball");
            // In the menu there is no ball, so drag and trigger handling are skipped.
            if (ball == null)
            {
                return;
            }
            if (pressed)
            {
                ball.SendMessage("OnMouseDrag");
            }
            if (ball != touchedBall)
            {
                inside.Clear();
                touchedBall = ball;
            }
            // The zones are snapshotted with ToList so handlers that change the scene don't
            // disturb the loop. Only trigger colliders count, so the ball's own collider is never
            // a zone.
            foreach (Collider2D zone in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider2D>()).Where(c => c != null && c.isTrigger).ToList())
            {
                // Only the ball's centre is tested against the zone's radius. The goal at (0, 3.5)
                // with radius 0.625 is entered once the centre is within 0.625 of it.
                if (Vector2.Distance(ball.transform.position, zone.transform.position) > zone.radius)
                {
                    // Leaving sends no message, but it lets the next entry send OnTriggerEnter2D
                    // again.
                    inside.Remove(zone.gameObject);
                }
                else
                {
                    zone.gameObject.SendMessage(inside.Add(zone.gameObject) ? "OnTriggerEnter2D" : "OnTriggerStay2D", ball.GetComponent<Collider2D>());
                }
            }
        });
    }

    public static string Status()
    {
        // Progress is the saved "Customs" value, or 0 while none is saved.
        string status = string.Format(CultureInfo.InvariantCulture, "scene {0}, time {1:0.00} s, progress {2}",
            SceneManager.GetActiveScene().buildIndex, Engine.Time, PlayerPrefs.GetInt("Customs"));
        GameObject number = GameObject.Find("Number"), ball = GameObject.Find("Ball");
        // The collision count and ball parts only appear in a level, where these objects exist.
        if (number != null)
        {
            status += ", collisions left " + number.GetComponent<Text>().text;
        }
        if (ball != null)
        {
            status += ", ball " + (Vector2)ball.transform.position + " velocity " + ball.GetComponent<Rigidbody2D>().velocity;
        }
        return status;
    }

    static string Show(string name)
    {
        // This searches Engine.Objects directly, so inactive objects are shown. Prefabs, which are
        // taken out of that list, report that they are not in the scene.
        GameObject shown = Engine.Objects.FirstOrDefault(g => g.name == name);
        if (shown == null)
        {
            return name + ": not in the scene";
        }
        string text = string.Format(CultureInfo.InvariantCulture, "{0}: position {1}, scale {2}, rotation {3:0.0}, active {4}", name,
            (Vector2)shown.transform.position, (Vector2)shown.transform.localScale, shown.transform.rotation.eulerAngles.z, shown.activeInHierarchy);
        if (shown.GetComponent<SpriteRenderer>() != null)
        {
            text += ", colour " + shown.GetComponent<SpriteRenderer>().color;
        }
        if (shown.GetComponent<Camera>() != null)
        {
            text += ", background " + shown.GetComponent<Camera>().backgroundColor;
        }
        if (shown.GetComponent<Text>() != null)
        {
            text += ", text " + shown.GetComponent<Text>().text;
        }
        if (shown.GetComponent<Button>() != null)
        {
            text += ", button " + (shown.GetComponent<Button>().enabled ? "enabled" : "disabled");
        }
        return text;
    }
}
