// The game's start, playing the part of Unity's player: it makes the Managers object,
// opens the main menu, and turns typed commands into touches, keys and frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Boot sets up the managers and the menu. Each later input line goes to Run as one command, and
/// the loop ends at end of input or once Engine.quit is set, either by the quit command or by a
/// script calling Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Boot()
    {
        // Scene builders go in first because Engine.LoadScene looks the queued name up in
        // Engine.scenes, and a name missing there throws.
        Scenes.Register();
        GameObject managers = new GameObject("Managers");
        managers.AddComponent<NonDestructable>();
        managers.AddComponent<PlayerPrefsHandler>();
        managers.AddComponent<StaticValuesOfGame>();
        managers.AddComponent<AdManager>();
        managers.AddComponent<UnityRewardedAd>();
        // This frame starts the managers. LoadScene only queues the menu, which is built at the
        // start of the next frame.
        Engine.Frame();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    // One command, then at least one frame; show prints the screen after its frame.
    public static void Run(string line)
    {
        // Only the first space splits, so "drag 30 -20" gives the argument "30 -20" and an object
        // name containing spaces stays whole.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        // This is null when no active object has that name. press then prints a message, while
        // hold and release do nothing through the null-conditional calls.
        GameObject target = GameObject.Find(argument);
        int frames = 1;
        switch (words[0])
        {
            case "press":
                Button button = target?.GetComponent<Button>();
                if (button != null && button.interactable)
                    button.onClick.Invoke();
                else
                    Console.WriteLine("no button to press: " + argument);
                break;
            case "hold":
                target?.GetComponent<ShootButton>()?.OnShootButtonDown();
                break;
            case "release":
                target?.GetComponent<ShootButton>()?.OnShootButtonUp();
                // This also reaches the joystick's pointer-up handler, so "release Joystick" sets
                // its input back to zero.
                target?.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
                break;
            case "drag":
                // The numbers are parsed with the invariant culture, so "30.5" works under any
                // locale. Fewer than two numbers makes offset[1] throw.
                float[] offset = argument.Split(' ').Select(number => float.Parse(number, CultureInfo.InvariantCulture)).ToArray();
                Vector3 centre = GameObject.Find("Joystick").transform.position;
                // Adding the offset to the joystick's own position means OnDrag sees just the
                // offset: with handleRange 100, "drag 50 -200" gives input (0.5, -1).
                GameObject.Find("Joystick").GetComponent<IDragHandler>().OnDrag(new PointerEventData { position = new Vector2(centre.x + offset[0], centre.y + offset[1]) });
                break;
            case "key":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait":
                // Seconds become 0.02 s frames: "wait 1.5" runs 75 frames, and "wait 0.001" rounds
                // to 0 and is raised to 1.
                frames = Math.Max(1, (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / Engine.frameTime));
                break;
            case "show":
                break;
            case "quit":
                Engine.quit = true;
                return;
            default:
                Console.WriteLine("commands: press NAME, hold NAME, release NAME, drag X Y, key escape, wait SECONDS, show [NAME], quit");
                break;
        }
        for (int i = 0; i < frames && !Engine.quit; i++)
        {
            Engine.Frame();
        }
        if (words[0] == "show")
        {
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
            // Engine.All yields only active objects, parents first, so a named show prints the
            // first active object with that name and its subtree.
            foreach (GameObject shown in argument == "" ? Engine.All().Where(obj => obj.transform.parent == null) : Engine.All().Where(obj => obj.name == argument).Take(1))
            {
                Show(shown.transform, "");
            }
        }
    }

    // An active object and what it shows, then its active children, indented.
    static void Show(Transform shown, string indent)
    {
        string line = indent + shown.name;
        Text text = shown.GetComponent<Text>();
        Slider slider = shown.GetComponent<Slider>();
        Button button = shown.GetComponent<Button>();
        Image image = shown.GetComponent<Image>();
        Animator animator = shown.GetComponent<Animator>();
        if (text != null) line += " \"" + text.text + "\"";
        if (slider != null) line += " " + slider.value + "/" + slider.maxValue;
        if (button != null) line += button.interactable ? " [button]" : " [locked]";
        if (image != null) line += " " + image.color;
        // Each parameter prints as name=value, such as isShooting=True on an enemy.
        if (animator != null) line += string.Concat(animator.parameters.Select(parameter => " " + parameter.Key + "=" + parameter.Value));
        Console.WriteLine(line);
        for (int i = 0; i < shown.childCount; i++)
        {
            if (shown.GetChild(i).gameObject.activeSelf) Show(shown.GetChild(i), indent + "  ");
        }
    }
}
