using System;
using System.Collections;
using System.Linq;
using ConsoleDomino;
using LitJson;
using UnityEngine;

/// <summary>
/// Runs the game in the Unity stand-in. Each line of the standard input is one action of the
/// player: "VIEW BUTTON" clicks a button of a view (hand and field tiles by their bone's id),
/// "escape" presses Escape, "type TEXT" types text, "drag X Y" drags a market tile to the screen
/// point X Y (pixels). After each action the frames run until the game waits again. It prints
/// every global event the logic raises, and the logic that waits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Controller controller = Scene.Load((sender, e) => Console.WriteLine(e.EventName + string.Concat(e.Args.Select(a => " " + Show(a)))));
        Host.RunUntilIdle(600);
        Console.WriteLine("[waiting: " + controller.ActiveLogicName + "]");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Act(line);
            Console.WriteLine("[waiting: " + controller.ActiveLogicName + "]");
        }

        Host.Quit();
    }

    /// <summary>
    /// Does what the line says, then runs the frames until the game waits again.
    /// </summary>
    public static void Act(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1] : null;
        if (words.Length == 0)
        {
            return;
        }
        else if (words[0] == "escape")
        {
            Host.PressKey(KeyCode.Escape);
        }
        else if (words[0] == "type")
        {
            Host.Type(rest);
        }
        else if (words[0] == "drag")
        {
            Drag(rest);
        }
        else
        {
            Click(words[0], rest);
        }

        Host.RunUntilIdle(600);
    }

    /// <summary>
    /// The buttons under the view (an object of that name, at the top of the scene first), in the order they were made.
    /// </summary>
    public static tk2dSimpleButton[] Buttons(string view)
    {
        GameObject root = Host.Objects.OrderBy(o => o.transform.parent != null).FirstOrDefault(o => o.name == view);
        return Host.Objects.Select(o => o.GetComponent<tk2dSimpleButton>())
            .Where(b => b != null && root != null && Under(b.transform, root.transform)).ToArray();
    }

    private static bool Under(Transform transform, Transform root)
    {
        return transform != null && (transform == root || Under(transform.parent, root));
    }

    private static void Click(string view, string name)
    {
        tk2dSimpleButton button = Buttons(view).FirstOrDefault(b => name == null || b.name == name);
        if (button == null)
        {
            Console.WriteLine("no button " + name + " in " + view);
        }
        else if (!button.Enabled)
        {
            Console.WriteLine("the button " + button.name + " is disabled");
        }
        else
        {
            Host.Click(button);
        }
    }

    private static void Drag(string point)
    {
        float[] xy = (point ?? string.Empty).Split(' ').Select(p => float.TryParse(p, out float v) ? v : 0).ToArray();
        tk2dSimpleButton tile = Buttons("market").FirstOrDefault();
        if (tile == null || xy.Length < 2)
        {
            Console.WriteLine("nothing to drag");
            return;
        }

        Host.Press(tile);
        Host.Frame();
        Host.MoveMouse(new Vector3(xy[0], xy[1], 0));
        Host.Frame();
        Host.Release();
        Host.Frame();
        Console.WriteLine("tile at " + tile.transform.position);
    }

    /// <summary>
    /// An argument in readable form: bones as their ToString with their id after '#'.
    /// </summary>
    private static string Show(object value)
    {
        if (value == null)
        {
            return "null";
        }

        if (value is string)
        {
            return (string)value;
        }

        if (value is JsonData)
        {
            return ((JsonData)value).ToJson();
        }

        if (value is Bone)
        {
            return value + "#" + ((Bone)value).Id;
        }

        if (value is BoneUnity)
        {
            return "tile" + (((BoneUnity)value).Bone == null ? string.Empty : " " + Show(((BoneUnity)value).Bone));
        }

        if (value is PlayerAction)
        {
            var action = (PlayerAction)value;
            return action.PutAside + ":" + Show(action.BoneMove) + "->" + Show(action.BoneField);
        }

        if (value is IEnumerable)
        {
            return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
        }

        return value.ToString();
    }
}
