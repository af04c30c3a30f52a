// The player: does the Unity player's part. It registers the scenes' set-ups, loads scene 0, runs
// frames and turns typed commands into pointer, key and button input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        // Preferences are kept in playerprefs.txt in the program's own folder, and the path is set
        // before Start loads any scene.
        Engine.prefsFile = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        Start();
        string line;
        // The loop ends when Engine.quit is set, at the end of input (ReadLine gives null), or on
        // a line that trims to quit; that line never reaches Do.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Do(line);
        }
    }

    /// <summary>Builds the engine afresh and loads scene 0.</summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(0);
    }

    /// <summary>Runs one command; see the README for the list.</summary>
    public static void Do(string line)
    {
        // Runs of spaces collapse, so an empty or blank line gives no words and does nothing.
        string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            case "click": Click(word[1]); break;
            // A tap is a press and then a release at the same point; each Pointer call runs its
            // own frame, so a tap takes two frames.
            case "tap": Pointer(word, true); Pointer(word, false); break;
            case "down":
            // down and move both send a held pointer; move is simply a held pointer at a new
            // point.
            case "move": Pointer(word, true); break;
            // up releases at the last pointer position, which is already a screen point, so no
            // camera shift applies.
            case "up": Engine.Pointer(Input.mousePosition, false); Engine.Frame(); break;
            // The word is parsed as a KeyCode name, as in key Escape, and only a key-up is sent
            // before the frame.
            case "key": Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), word[1])); Engine.Frame(); break;
            // InvariantCulture keeps the decimal point fixed, so 0.5 parses the same under any
            // system locale.
            case "wait": Wait(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
            case "look": Look(); break;
            case "show": Console.WriteLine(Show(word[1])); break;
            default: Console.WriteLine("commands: click NAME, tap X Y, down X Y, move X Y, up, key Escape, wait S, look, show NAME, quit"); break;
        }
    }

    /// <summary>
    /// Runs round(seconds / Time.deltaTime) frames and stops early if the engine quits; with a
    /// delta of 0.02 s, wait 1 runs 50 frames.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.quit; i++) Engine.Frame();
    }

    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        Button button = target == null ? null : target.GetComponent<Button>();
        // Only a found object whose Button is both enabled and interactable is clicked; the frame
        // after it runs either way.
        if (button == null || !button.enabled || !button.interactable)
        {
            Console.WriteLine("no button to click: " + name);
        }
        else
        {
            // The selected object is set before the listeners run, so handlers that read
            // currentSelectedGameObject see the clicked button.
            EventSystem.current.currentSelectedGameObject = target;
            button.onClick.Invoke();
        }
        Engine.Frame();
    }

    /// <summary>Commands speak world points; the engine takes screen points, which are measured from the camera.</summary>
    static void Pointer(string[] word, bool held)
    {
        // With X and Y given, the world point is shifted by the camera: with the camera at (2, 0),
        // tap 3 1 gives screen point (1, 1). Without them, the last pointer position is reused as
        // it is, since it is already a screen point.
        Vector3 world = word.Length > 2 ? new Vector3(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture), 0) : Input.mousePosition;
        // With no main camera there is no shift.
        Vector3 camera = Camera.main != null ? Camera.main.transform.position : Vector3.zero;
        Engine.Pointer(word.Length > 2 ? new Vector3(world.x - camera.x, world.y - camera.y, 0) : world, held);
        Engine.Frame();
    }

    static void Look()
    {
        // Lists each button with its position, marked locked when disabled or not interactable,
        // then each enabled 2D collider as a pointer target; in Unity, FindObjectsOfType skips
        // inactive objects.
        foreach (Button b in UnityEngine.Object.FindObjectsOfType<Button>())
            Console.WriteLine("button " + b.name + " at " + b.transform.position + (b.enabled && b.interactable ? "" : " (locked)"));
        foreach (Collider2D c in UnityEngine.Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled))
            Console.WriteLine("pointer " + c.name + " at " + c.transform.position);
    }

    /// <summary>One line: active state, position, and what the object's components hold.</summary>
    public static string Show(string name)
    {
        GameObject o = Engine.Find(name);
        if (o == null) return name + ": none";
        // activeInHierarchy takes parents into account, so a child of an inactive object reads
        // inactive.
        string s = name + ": " + (o.activeInHierarchy ? "active" : "inactive") + " at " + o.transform.position;
        SpriteRenderer r = o.GetComponent<SpriteRenderer>();
        if (r != null) s += " sprite " + (r.sprite == null ? "-" : r.sprite.name) + " alpha " + r.color.a.ToString("0.##") + " size " + r.size + " order " + r.sortingOrder;
        // Scale is shown only when x differs from 1; the 0.## format keeps up to two decimals, so
        // 1.256 prints 1.26 and 0.5 prints 0.5.
        if (o.transform.localScale.x != 1) s += " scale " + o.transform.localScale.x.ToString("0.##");
        Image image = o.GetComponent<Image>();
        if (image != null) s += " image alpha " + image.color.a.ToString("0.##");
        Text text = o.GetComponent<Text>();
        if (text != null) s += " text " + text.text;
        Button button = o.GetComponent<Button>();
        if (button != null) s += " button " + (button.enabled ? "enabled" : "disabled") + (button.interactable ? " interactable" : " not-interactable");
        // An AudioSource and a ParticleSystem both add the same word, playing, so the line doesn't
        // say which one is playing.
        if (o.GetComponent<AudioSource>() != null && o.GetComponent<AudioSource>().isPlaying) s += " playing";
        if (o.GetComponent<ParticleSystem>() != null && o.GetComponent<ParticleSystem>().isPlaying) s += " playing";
        Animator animator = o.GetComponent<Animator>();
        if (animator != null) s += " animator " + (animator.enabled ? "on " : "off ") + animator;
        return s;
    }
}
