// The start: plays the Unity player's part. It builds each scene when it is loaded, starts at scene
// 0 and runs the game on commands typed one a line, printing the engine's log as it comes.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Numbers in commands are parsed with the invariant culture, so "0.5" means one half whatever
    /// the machine's locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static void Main(string[] args)
    {
        string prefs = "prefs.txt";
        bool gyroscope = true;
        // An unknown argument, or a "--prefs" with no file after it, prints the usage and ends
        // before the engine is touched.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length)
                prefs = args[++i];
            else if (args[i] == "--no-gyro")
                gyroscope = false;
            else
            {
                Console.WriteLine("usage: example [--prefs FILE] [--no-gyro]");
                return;
            }
        }
        // Reset puts the gyroscope, the orientation reading, the camera devices and
        // supportsGyroscope back to defaults, so the device setup that follows has to come after
        // it or Reset would wipe it.
        Engine.Reset();
        Engine.Logged = Console.WriteLine;
        PlayerPrefs.UseFile(prefs);
        SystemInfo.supportsGyroscope = gyroscope;
        // The device starts held upright, looking ahead.
        if (gyroscope)
            Tilt(90, 0, 0);
        else
            Tilt(0, 0, -90);
        WebCamTexture.devices = new[] { new WebCamDevice { name = "Back Camera" } };
        // The builder must be in place before the first load, since LoadLevel invokes it only if
        // it is set and would otherwise leave an empty scene.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadLevel(0);
        // LoadLevel only calls Awake, so this first frame runs each script's Start before any
        // command is read.
        Engine.Frame();

        string line;
        // The loop ends when the game quits, when input runs out (ReadLine gives null) or on the
        // "quit" command.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // The line splits into at most three parts: the command, a one-word object name and
            // the rest kept whole. For example, "stick JoystickLeft 0.5 -1" keeps "0.5 -1"
            // together as p[2].
            string[] p = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0)
                continue;
            if (p[0] == "quit")
                break;
            try
            {
                // Only commands that return true run a frame, and their input runs inside it.
                if (Run(p, out Action input))
                    Engine.Frame(input);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line.Trim() + ": see the README for the commands");
            }
        }
        // Closing the app writes PlayerPrefs, as the Unity player does.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Carries out one command; true where a frame follows it, with the player's input given in that
    /// frame after the scripts' Start, as the Unity player delivers touches.
    /// </summary>
    static bool Run(string[] p, out Action input)
    {
        // Null input still lets key, tap and tilt run a plain frame; their effect is already in
        // Input or the sensors.
        input = null;
        switch (p[0])
        {
            case "frames":
                // Runs the frames itself, stopping early if the game quits, and returns false so
                // Main adds no frame of its own.
                Engine.Frames(int.Parse(p[1], Inv));
                return false;
            case "show":
                Show();
                return false;
            case "objects":
                foreach (GameObject g in Engine.Objects())
                    Console.WriteLine(g.name + " [" + g.tag + "] " + g.transform.position);
                return false;
            case "key":
                // Only "escape" is accepted. The key stays in Input.keys until the Input.Clear at
                // the end of the next frame.
                if (p[1] != "escape")
                    throw new FormatException();
                Engine.PressKey(KeyCode.Escape);
                return true;
            case "tap":
                Engine.Tap(float.Parse(p[1], Inv), float.Parse(p[2], Inv));
                return true;
            case "tilt":
                // The three-way split leaves "tilt 10 20 30" as "10" and "20 30", so the parts are
                // split again into three angles.
                string[] a = p[1..].SelectMany(s => s.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
                Tilt(float.Parse(a[0], Inv), float.Parse(a[1], Inv), float.Parse(a[2], Inv));
                return true;
        }
        // Any other unknown word throws, which gives the README hint. The listed commands all need
        // an object name in p[1].
        if (!new[] { "click", "press", "release", "send", "select", "slide", "stick" }.Contains(p[0]))
            throw new FormatException();
        // The target is looked up now, before the frame, and the input lambda keeps this object.
        GameObject target = GameObject.Find(p[1]);
        if (target == null)
        {
            Console.WriteLine("no active object named " + p[1]);
            return false;
        }
        switch (p[0])
        {
            case "click":
                input = () => target.SendMessage("OnClick");
                return true;
            case "press":
                input = () => target.SendMessage("OnPress", true);
                return true;
            case "release":
                input = () => target.SendMessage("OnPress", false);
                return true;
            case "send":
                input = () => target.SendMessage(p[2]);
                return true;
            case "select":
                var popup = target.GetComponent<UIPopupList>();
                // && binds before ||, so an empty item list accepts any selection. For example,
                // "select TargetList Foo" passes while TargetList has no items.
                if (popup == null || popup.items.Count > 0 && !popup.items.Contains(p[2]))
                {
                    Console.WriteLine(p[1] + " offers no " + p[2]);
                    return false;
                }
                input = () => popup.selection = p[2];
                return true;
            case "slide":
                var slider = target.GetComponent<UISlider>();
                float value = float.Parse(p[2], Inv);
                // Only 0 to 1 inclusive is accepted. For example, 1.5 prints the refusal and runs
                // no frame.
                if (slider == null || value < 0 || value > 1)
                {
                    Console.WriteLine(p[1] + " takes no value " + p[2]);
                    return false;
                }
                input = () => slider.sliderValue = value;
                return true;
            case "stick":
                var stick = target.GetComponent<EasyJoystick>();
                // A missing p[2] throws here, before the joystick check, and shows the README
                // hint.
                string[] xy = p[2].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (stick == null)
                {
                    Console.WriteLine(p[1] + " is no joystick");
                    return false;
                }
                // Unlike the other object commands, the axis is set at once rather than in the
                // frame, and it stays set in later frames until it is changed.
                stick.JoystickAxis = new Vector2(float.Parse(xy[0], Inv), float.Parse(xy[1], Inv));
                return true;
        }
        return false;
    }

    /// <summary>The device's attitude in degrees, for the gyroscope and the orientation sensor alike.</summary>
    static void Tilt(float x, float y, float z)
    {
        // Both sensors get the same three angles: the gyroscope as a quaternion, and the
        // orientation sensor as raw degrees, which getOrientation returns as a copy.
        Input.gyro.attitude = Quaternion.Euler(x, y, z);
        AndroidJavaObject.orientation = new[] { x, y, z };
    }

    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevel);
        // An object with several of these UI components prints one line for each of them.
        foreach (GameObject g in Engine.Objects())
        {
            var label = g.GetComponent<UILabel>();
            if (label != null)
                Console.WriteLine("label " + g.name + ": " + label.text);
            var popup = g.GetComponent<UIPopupList>();
            if (popup != null)
                Console.WriteLine("popup " + g.name + ": " + popup.selection + " of [" + string.Join(", ", popup.items) + "]");
            var slider = g.GetComponent<UISlider>();
            if (slider != null)
                Console.WriteLine("slider " + g.name + ": " + slider.sliderValue.ToString("F2", Inv));
            var box = g.GetComponent<UICheckbox>();
            if (box != null)
                Console.WriteLine("checkbox " + g.name + ": " + (box.isChecked ? "checked" : "unchecked"));
        }
        // Reads every public static field of Globals. Stats and Unlocks values are spelled out as
        // their public fields, "name=value", lists show only their count, and other values print
        // through string concatenation.
        foreach (FieldInfo f in typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static))
        {
            object v = f.GetValue(null);
            if (v is Stats || v is Unlocks)
                v = string.Join(", ", v.GetType().GetFields().Select(x => x.Name + "=" + x.GetValue(v)));
            else if (v is System.Collections.IList list)
                v = list.Count + " items";
            Console.WriteLine("Globals." + f.Name + " = " + v);
        }
    }
}
