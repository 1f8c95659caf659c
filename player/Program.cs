// The start: a console program that does the Unity player's part for the game and no more: the
// build's scene list, each scene's objects (Scenes.cs), and frames driven by typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Boot();
        string line;
        // Stops at end of input or when Do returns false, which happens on quit or once
        // Application.Quit has set Engine.Quitting.
        while ((line = Console.ReadLine()) != null && Do(line)) { }
    }

    /// <summary>Loads scene 0 and runs its first frame.</summary>
    public static void Boot()
    {
        Engine.Start(Scenes.Names, Scenes.Build);
        // Engine.Start only loads and awakes scene 0; this frame runs its scripts' Start and first
        // Update before any command is read.
        Engine.Frame();
    }

    /// <summary>Carries out one command and runs one frame; false once the player has ended.</summary>
    public static bool Do(string line)
    {
        // At most two parts, the command and the rest as its argument, so "press Buy 3" gives
        // "press" and "Buy 3"; a blank line does nothing and runs no frame.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        var arg = words.Length > 1 ? words[1] : "";
        // An active object of that name wins, else an inactive one, so enter, leave and hit can
        // report an existing but inactive object as not active; target is null when no object has
        // that name.
        var target = Engine.Objects.FirstOrDefault(g => g.name == arg && g.activeInHierarchy)
            ?? Engine.Objects.FirstOrDefault(g => g.name == arg);
        var car = GameObject.FindWithTag("car");
        switch (words[0])
        {
            case "quit":
                return false;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return Refuse("wait takes seconds");
                // Whole frames of 0.02 s each, e.g. "wait 1" runs 50 frames; zero or negative
                // seconds run none. wait skips the extra frame at the end of Do and stops early
                // once the game quits.
                for (var i = 0; i < Math.Round(seconds / 0.02f) && !Engine.Quitting; i++) Engine.Frame();
                return !Engine.Quitting;
            case "show":
                Show();
                return true;
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key)) return Refuse("no key " + arg);
                Engine.Key(key);
                break;
            case "click":
            case "point":
                if (target == null) return Refuse("no object " + arg);
                // The pointer goes to the object's world position, which the camera maps straight
                // back to it; only click also presses the button, and only for the next frame.
                Engine.Pointer(target.transform.position, words[0] == "click");
                break;
            case "press":
                // The rest of the argument is the method name followed by its arguments.
                if (!Press(arg.Split(' '))) return Refuse("no script here has " + arg);
                break;
            case "enter":
            case "leave":
            case "hit":
                if (car == null) return Refuse("no car in this scene");
                if (target == null || !target.activeInHierarchy) return Refuse(arg + " is not active");
                // Only enter needs an enabled collider; leave succeeds only for a car and trigger
                // pair that Engine.Enter recorded.
                if (words[0] == "enter" && target.GetComponent<Collider>()?.enabled != true) return Refuse(arg + " has no enabled trigger");
                if (words[0] == "enter") Engine.Enter(car, target);
                else if (words[0] == "hit") Engine.Hit(car, target);
                else if (!Engine.Leave(car, target)) return Refuse("the car is not in " + arg);
                break;
            default:
                return Refuse("unknown command " + words[0]);
        }
        // Just one extra frame: if that frame loads yet another scene, its first frame waits for
        // the next command.
        if (Engine.Frame()) Engine.Frame(); // a new scene runs its first frame before the next command
        return !Engine.Quitting;
    }

    /// <summary>
    /// Refused commands print a line, run no frame and keep the player going.
    /// </summary>
    static bool Refuse(string why)
    {
        Console.WriteLine("cannot: " + why);
        return true;
    }

    /// <summary>A UI button's onClick: the public method of that name on the scene's script that has it.</summary>
    static bool Press(string[] words)
    {
        // Inactive objects are searched too; the first script with a public instance method of
        // that name and as many parameters as given arguments is invoked.
        foreach (var script in Engine.Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()))
        {
            var method = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance);
            if (method == null || method.GetParameters().Length != words.Length - 1) continue;
            // Each argument is converted to its parameter's type with the invariant culture, e.g.
            // "3" to int 3 or "0.5" to float 0.5.
            var args = method.GetParameters()
                .Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try
            {
                method.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown inside the method goes to the player log, and the press
                // still counts as done.
                UnityEngine.Debug.Log(e.InnerException);
            }
            return true;
        }
        return false;
    }

    /// <summary>The scene, then each active object with its text, fill amount or sprite.</summary>
    static void Show()
    {
        // Application.loadedLevel indexes Scenes.Names, the same list Boot gave to Engine.Start.
        Console.WriteLine("scene " + Application.loadedLevel + " " + Scenes.Names[Application.loadedLevel]);
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            // A UI Text takes precedence over a TextMesh on the same object.
            var text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
            var sprite = g.GetComponent<SpriteRenderer>();
            var body = g.GetComponent<Rigidbody>();
            // Each part appears only when its component is there: fill for any Image, sprite only
            // for an enabled renderer with a sprite, held or free by the Rigidbody's isKinematic,
            // and boost while the VehicleControl's shift is on.
            Console.WriteLine("  " + g.name
                + (text != null ? " text \"" + text + "\"" : "")
                + (g.GetComponent<Image>() is Image image ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                + (sprite != null && sprite.enabled && sprite.sprite != null ? " sprite " + sprite.sprite.name : "")
                + (body != null ? (body.isKinematic ? " held" : " free") + " at " + g.transform.position : "")
                + (g.GetComponent<VehicleControl>()?.shift == true ? " boost" : ""));
        }
    }
}
