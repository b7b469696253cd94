// The example: it does Unity's part for the game's scripts. It builds the scene of each build index,
// runs the frames and reads a user's commands from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The first argument is the folder for saved data; without one, a data folder in the
        // working directory is used.
        Host.Start(args.Length > 0 ? args[0] : Path.Combine(Directory.GetCurrentDirectory(), "data"));
        string line;
        // Each line of standard input is one command, and the loop ends at the end of input.
        while ((line = Console.ReadLine()) != null)
            Host.Run(line);
    }
}

public static class Host
{
    /// <summary>
    /// Seconds each frame advances; wait divides by it, so "wait 1" runs 20 frames.
    /// </summary>
    public const float FrameTime = 0.05f;

    /// <summary>Starts the game at build index 1, with its saved data in the given folder.</summary>
    public static void Start(string dataPath)
    {
        // CreateDirectory also makes the data folder itself when it is missing, and does nothing
        // when both already exist.
        Directory.CreateDirectory(Path.Combine(dataPath, "AllObjectsNames"));
        // The engine is handed the folder and two builders from Scenes: Build makes a scene from
        // its build index, and AddPrefabs registers the prefabs.
        Engine.Reset(dataPath, Scenes.Build, Scenes.AddPrefabs);
        // Build index 1 is the main menu in Scenes.Build; three frames then run before the first
        // command is read.
        Engine.Load(1);
        Frames(3);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so extra spaces between words do no harm, and a blank line
        // returns at once.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0)
            return;
        GameObject target = word.Length > 1 ? Find(word[1]) : null;
        // load, key and wait take a number or a key name rather than an object, so only the other
        // commands stop on a second word that matches nothing.
        if (word.Length > 1 && target == null && word[0] != "load" && word[0] != "key" && word[0] != "wait")
        {
            Console.WriteLine("no object " + word[1]);
            return;
        }
        switch (word[0])
        {
            case "load":
                // The command goes through the game's own Application.LoadLevel with a build
                // index, so "load 4" builds the hidden-object round.
                Application.LoadLevel(int.Parse(word[1]));
                break;
            // click needs a third word, the method to send (click <object> <method>); with only
            // two words no case matches and it falls to default.
            case "click" when word.Length > 2:
                // As with a real UI button, nothing is sent while the button is not interactable
                // or a CanvasGroup above it blocks it; otherwise SendMessage calls that method on
                // every script of the object.
                if (TakesInput(target))
                    target.SendMessage(word[2]);
                else
                    Console.WriteLine(word[1] + " takes no input now");
                break;
            case "tap":
                // The press reaches the engine before the down message, and one frame runs between
                // down and up, because GameManager counts clicks by polling
                // Input.GetMouseButtonDown, not by these messages; a tap that finds nothing still
                // uses a click.
                Engine.PressMouse();
                Touch(target, "OnMouseDown");
                Engine.Frame(FrameTime);
                Touch(target, "OnMouseUp");
                break;
            // press and release send only their message and register no mouse press, so they use
            // no click in GameManager.
            case "press":
                Touch(target, "OnMouseDown");
                break;
            case "release":
                Touch(target, "OnMouseUp");
                break;
            case "key":
                // Key names are parsed ignoring case, so "key escape" gives KeyCode.Escape.
                Engine.HoldKey(Enum.Parse<KeyCode>(word[1], true));
                break;
            case "wait":
                // Seconds are parsed with the invariant culture and rounded to whole frames: 0.5 /
                // 0.05 gives 10 frames, and 0.02 rounds to none.
                Frames((int)Math.Round(float.Parse(word[1], System.Globalization.CultureInfo.InvariantCulture) / FrameTime));
                // wait returns here, so the three frames that follow other commands are not added.
                return;
            case "show":
                Show();
                return;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        // Every command that can change the game is followed by three frames, so the next command
        // and show see its effects.
        Frames(3);
    }

    /// <summary>An active object by its name, else one that shows that text, a tappable one first.</summary>
    public static GameObject Find(string name)
    {
        // Engine.Live is read once, so both searches run over the same objects.
        GameObject[] live = Engine.Live().ToArray();
        // An exact object name wins; otherwise objects whose shown text equals the word are
        // ordered with those having a Collider2D first (false sorts before true), so a visible
        // label resolves to its tappable object. With no match the result is null.
        return live.FirstOrDefault(go => go.name == name)
            ?? live.Where(go => Shows(go) == name).OrderBy(go => go.GetComponent<Collider2D>() == null).FirstOrDefault();
    }

    /// <summary>
    /// A TextMesh's text is tried before a UI Text's; an object with neither gives null.
    /// </summary>
    private static string Shows(GameObject go) => go.GetComponent<TextMesh>()?.text ?? go.GetComponent<Text>()?.text;

    /// <summary>A button takes input while it is interactable and no canvas group above it blocks it.</summary>
    private static bool TakesInput(GameObject go)
    {
        // Only an existing Selectable that is not interactable blocks; an object without one
        // passes this test.
        if (go.GetComponent<Selectable>() is Selectable s && !s.interactable)
            return false;
        // The walk starts at the object itself and goes up to the root, so the CanvasGroup that
        // Scenes puts on every canvas can block each button under it.
        for (Transform t = go.transform; t != null; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup g && !g.interactable)
                return false;
        return true;
    }

    /// <summary>Mouse messages reach an object through its enabled collider.</summary>
    private static void Touch(GameObject go, string message)
    {
        // Without an enabled Collider2D nothing is sent, and only the down message is reported, so
        // a failed tap prints a single line.
        if (go.GetComponent<Collider2D>() is Collider2D c && c.enabled)
            Engine.Send(go, message);
        else if (message == "OnMouseDown")
            Console.WriteLine(go.name + " takes no tap");
    }

    public static void Show()
    {
        // Printing starts from each root, the live objects that have no parent.
        foreach (GameObject root in Engine.Live().Where(go => go.transform.parent == null))
            Show(root, 0);
    }

    private static void Show(GameObject go, int depth)
    {
        string shows = "";
        if (Shows(go) is string text)
            shows += " text=\"" + text + "\"";
        // A SpriteRenderer's sprite is preferred over an Image's.
        if ((go.GetComponent<SpriteRenderer>()?.sprite ?? go.GetComponent<Image>()?.sprite) is Sprite sprite)
            shows += " sprite=" + sprite.name;
        // Fill is printed only when below 1 and with at most two decimals, so 0.333 prints as
        // 0.33.
        if (go.GetComponent<Image>() is Image image && image.fillAmount < 1)
            shows += " fill=" + image.fillAmount.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        // The colour comes from the first of TextMesh, SpriteRenderer and Graphic found; opaque
        // white, the default, is left out.
        Color? color = go.GetComponent<TextMesh>()?.color ?? go.GetComponent<SpriteRenderer>()?.color ?? go.GetComponent<Graphic>()?.color;
        if (color is Color c && (c.r != 1 || c.g != 1 || c.b != 1 || c.a != 1))
            shows += " color=" + c;
        // Scales are compared in their printed form, so the test matches exactly what would be
        // printed.
        if (go.transform.localScale.ToString() != Vector3.one.ToString())
            shows += " scale=" + go.transform.localScale;
        // Only a RectTransform with a nonzero size prints it, such as the 800 by 600 canvases.
        if (go.transform is RectTransform rect && (rect.sizeDelta.x != 0 || rect.sizeDelta.y != 0))
            shows += " size=" + rect.sizeDelta;
        // The Animator's State integer is printed only when it is not 0.
        if (go.GetComponent<Animator>()?.GetInteger("State") is int state && state != 0)
            shows += " State=" + state;
        // Each level of depth indents two spaces, and the position is the world position.
        Console.WriteLine(new string(' ', depth * 2) + go.name + shows + " at " + go.transform.position);
        // Only children that are active in themselves are walked, so a closed popup hides its
        // whole subtree.
        for (int i = 0; i < go.transform.childCount; i++)
            if (go.transform.GetChild(i).gameObject.activeSelf)
                Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
