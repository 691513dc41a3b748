// The start: plays the game in a text host, in place of the Unity player. It loads a level, then
// reads commands, one a line, until the input ends:
//   wait S          runs frames for S seconds
//   click NAME      presses, and on the next frame releases, the pointer on NAME
//   drag NAME X Y   presses on NAME, moves the pointer to the world point X Y over 10 frames and
//                   releases there
//   key escape      holds Escape for one frame
//   show NAME       prints what NAME has: position, scale, rotation, parent, sprite, button, gravity
// Blank lines and lines starting with # are skipped.
using System;
using System.IO;
using UnityEngine;

public static class Player
{
    public static int Main(string[] args)
    {
        try
        {
            Start(args.Length > 0 ? args[0] : "MainMenu", Console.Out);
        }
        catch (ArgumentOutOfRangeException)
        {
            Console.Error.WriteLine("no level " + args[0]);
            return 1;
        }
        for (string line; (line = Console.In.ReadLine()) != null;)
        {
            Command(line);
        }
        return 0;
    }

    public static void Start(string level, TextWriter output)
    {
        Engine.Start(level, output);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (words[0] == "wait" && words.Length == 2)
        {
            for (int i = (int)Math.Round(Engine.Number(words[1]) * Engine.FramesPerSecond); i > 0; i--)
            {
                Engine.Frame();
            }
        }
        else if (line.Trim() == "key escape")
        {
            Input.held = KeyCode.Escape;
            Engine.Frame();
            Input.held = null;
        }
        else if (target == null && words.Length > 1 && (words[0] == "click" || words[0] == "drag" || words[0] == "show"))
        {
            Engine.Log("no object " + words[1]);
        }
        else if (words[0] == "click" && words.Length == 2)
        {
            Engine.Frame(() => Pointer(target, "OnMouseDown"));
            Engine.Frame(() =>
            {
                Pointer(target, "OnMouseUp");
                Pointer(target, "OnMouseUpAsButton");
            });
        }
        else if (words[0] == "drag" && words.Length == 4)
        {
            Drag(target, Engine.Number(words[2]), Engine.Number(words[3]));
        }
        else if (words[0] == "show" && words.Length == 2)
        {
            Engine.Log(Describe(target));
        }
        else
        {
            Engine.Log("unknown command: " + line);
        }
    }

    /// <summary>
    /// The pointer's events reach only a live object with an enabled BoxCollider.
    /// </summary>
    static void Pointer(GameObject target, string message)
    {
        BoxCollider collider = target == null ? null : target.GetComponent<BoxCollider>();
        if (collider != null && collider.enabled)
        {
            target.SendMessage(message);
        }
    }

    static void Drag(GameObject target, float x, float y)
    {
        Vector3 from = target.transform.position;
        Input.mousePosition = new Vector3(from.x, from.y, 0);
        Engine.Frame(() => Pointer(target, "OnMouseDown"));
        for (int i = 1; i <= 10; i++)
        {
            Input.mousePosition = new Vector3(from.x + (x - from.x) * i / 10, from.y + (y - from.y) * i / 10, 0);
            Engine.Frame(() =>
            {
                Pointer(target, "OnMouseDrag");
                if (i == 10)
                {
                    Pointer(target, "OnMouseUp");
                }
            });
        }
    }

    static string Describe(GameObject target)
    {
        Transform transform = target.transform;
        string text = target.name + " position " + transform.position + " scale " + transform.localScale + " rotation " + transform.eulerAngles;
        if (transform.parent != null)
        {
            text += " parent " + transform.parent.name;
        }
        tk2dSprite sprite = target.GetComponent<tk2dSprite>();
        if (sprite != null)
        {
            text += " sprite " + sprite.CurrentSprite.name + " order " + sprite.SortingOrder;
        }
        tk2dButton button = target.GetComponent<tk2dButton>();
        if (button != null)
        {
            text += " button " + (button.enabled ? "on" : "off");
        }
        Rigidbody body = target.GetComponent<Rigidbody>();
        if (body != null)
        {
            text += " gravity " + (body.useGravity ? "on" : "off");
        }
        return text;
    }
}
