/*
 * Main builds a Player, which registers the scenes, loads scene 0 and runs one frame. It then
 * hands each input line to Do until the engine stops or input ends. Do moves the shared pointer
 * and touch phase and calls Frame, which copies them into Input before each engine frame and then
 * steps the phase on. Press finds its target's screen point through Where first, so a name that no
 * camera shows is reported and runs no frame.
 */
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine's host part: loads scene 0 and runs frames, 60 to a second, feeding the player's typed
/// commands in as mouse, touch and key input. On Android the pointer is a touch.
/// </summary>
public class Player
{
    readonly bool android;
    Vector3 pointer;
    /// <summary>
    /// Null while no finger is down.
    /// </summary>
    TouchPhase? phase;

    public Player(bool android)
    {
        this.android = android;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        Scenes.List();
        Application.LoadLevel(0);
        Frame();
    }

    public static void Main(string[] args)
    {
        var player = new Player(args.Contains("android"));
        string line;
        while (!Engine.stopped && (line = Console.ReadLine()) != null) player.Do(line);
    }

    public void Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            // Release runs only if the press found its target, so an unknown name costs no frame
            // at all.
            case "click": if (Press(arg)) Release(); break;
            case "press": Press(arg); break;
            case "release": Release(); break;
            case "drag":
                float dy = float.Parse(arg, CultureInfo.InvariantCulture);
                // Six Moved frames share the distance: drag 60 raises the pointer 10 pixels a
                // frame.
                for (int i = 0; i < 6; i++) { pointer.y += dy / 6; phase = TouchPhase.Moved; Frame(); }
                break;
            case "back":
                // Escape goes down in one frame and up in the next, so scripts see the key-down
                // and key-up in separate frames.
                Input.keysDown.Add(KeyCode.Escape); Frame();
                Input.keysUp.Add(KeyCode.Escape); Frame();
                break;
            case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
            case "look": Look(); break;
            case "": break;
            default: Console.WriteLine("commands: click NAME, press NAME, drag DY, release, back, wait SECONDS, look"); break;
        }
    }

    public void Wait(float seconds)
    {
        // At 60 frames a second, wait 1.5 runs 90 frames, and wait 0.005 rounds to 0 frames.
        for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
    }

    bool Press(string name)
    {
        var at = Where(name);
        if (at == null) { Console.WriteLine(name + " is not on screen"); return false; }
        pointer = at.Value;
        phase = TouchPhase.Began;
        Frame();
        return true;
    }

    void Release()
    {
        phase = TouchPhase.Ended;
        Frame();
    }

    /// <summary>Where the active object of that name shows on the screen of a camera, the top camera first.</summary>
    static Vector3? Where(string name)
    {
        var obj = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        if (obj == null) return null;
        // Cameras of higher depth come first, so the HUD camera (depth 1) wins over the main
        // camera. A point counts only with z > 0 and inside the screen rectangle.
        foreach (var cam in Camera.allCameras.OrderByDescending(c => c.depth))
        {
            var p = cam.WorldToScreenPoint(obj.transform.position);
            if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) return p;
        }
        return null;
    }

    void Frame()
    {
        Input.touches.Clear();
        if (android && phase != null) Input.touches.Add(new Touch { position = pointer, phase = phase.Value });
        Input.mousePosition = pointer;
        // The button counts as held in every phase before Ended, so the release frame already
        // reports it up.
        Input.mouseHeld = phase != null && phase < TouchPhase.Ended;
        Engine.Frame();
        // Began and Moved last one frame each, then become Stationary; Ended clears the phase
        // after its frame.
        phase = phase switch { TouchPhase.Ended => null, null => null, _ => TouchPhase.Stationary };
    }

    void Look()
    {
        Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}");
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
            Console.WriteLine("  " + o.name + (o.GetComponent<TextMesh>() is TextMesh t ? ": " + t.text : ""));
    }
}
