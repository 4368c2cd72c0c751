// The example plays the Unity player's part: it loads Introduction, turns each typed line into a
// tap, a message or frames, runs a frame after it, and at the end of input quits the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed for an empty line, an unknown first word, or a command word that is not one of the
    /// seven cases in Run.
    /// </summary>
    const string Usage = "commands: tap NAME, send NAME MESSAGE, drag DX, wait SECONDS, pause, resume, show NAME";

    /// <summary>
    /// Reads standard input until it ends, handing each line to Run, so one bad line never ends the
    /// session; only the end of input ends it.
    /// </summary>
    public static void Main()
    {
        Scenes.Start("Introduction");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // When input comes from a file or pipe, the command is not otherwise visible, so it is
            // echoed before its output to keep the transcript readable.
            if (Console.IsInputRedirected)
            {
                Console.WriteLine("> " + line);
            }
            try
            {
                // Game methods are reached through reflection in Host.Call, so their exceptions
                // arrive wrapped in a TargetInvocationException; taking InnerException logs the
                // game's own message instead of the wrapper's.
                Run(line);
            }
            catch (Exception e)
            {
                // As the player does, an exception is logged and the game goes on.
                Debug.LogError((e.InnerException ?? e).Message);
            }
        }
        Host.Broadcast("OnApplicationQuit");
    }

    public static void Run(string line)
    {
        // A blank line gives no words, so FirstOrDefault is null and the default case prints the
        // usage. A command missing its argument, such as a bare "tap", throws on words[1].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every command but drag is followed by exactly one frame, so Start, Update and coroutines
        // due by then have run before the next command.
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case "tap":
                Tap(Lookup(words[1]));
                break;
            case "send":
                // An unknown name has already been reported by Lookup and is skipped here; a
                // missing message word throws.
                Lookup(words[1])?.SendMessage(words[2]);
                break;
            case "drag":
                // Mouse X holds DX throughout: the press frame is ignored and the release frame ends the drag.
                Host.MouseX = float.Parse(words[1], CultureInfo.InvariantCulture);
                Host.MouseDown = true;
                Host.Frame();
                Host.MouseDown = false;
                Host.Frame();
                Host.MouseUp = true;
                Host.Frame();
                Host.MouseUp = false;
                Host.MouseX = 0;
                // The drag already ran its own three frames, so no extra frame follows.
                frames = 0;
                break;
            case "wait":
                // Seconds become whole frames of Host.FrameMilliseconds each, rounded to nearest:
                // "wait 0.8" gives 800 / 100 = 8 frames, "wait 0" gives none.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 1000 / Host.FrameMilliseconds);
                break;
            case "pause":
            case "resume":
                // The one broadcast carries true for pause and false for resume.
                Host.Broadcast("OnApplicationPause", words[0] == "pause");
                break;
            case "show":
                Show(Lookup(words[1]));
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// The object of that name in the loaded scene, active or not.
    /// </summary>
    static GameObject Lookup(string name)
    {
        // Host.Objects includes inactive objects, unlike GameObject.Find, so hidden UI can still
        // be shown or reported. With duplicate names the first one built wins.
        GameObject found = Host.Objects.FirstOrDefault(o => o.name == name);
        if (found == null)
        {
            Console.WriteLine("no object " + name + " in this scene");
        }
        return found;
    }

    static void Tap(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        Button button = target.GetComponent<Button>();
        IPointerClickHandler handler = target.GetComponent<IPointerClickHandler>();
        // An enabled Button is preferred. A disabled one falls through to a pointer-click handler,
        // and failing that nothing happens. An inactive object is never tapped.
        if (target.activeInHierarchy && button != null && button.enabled)
        {
            button.onClick.Invoke();
        }
        else if (target.activeInHierarchy && handler != null)
        {
            // A fresh, empty event is passed, so handlers get no pointer position.
            handler.OnPointerClick(new PointerEventData());
        }
        else
        {
            Console.WriteLine("nothing to tap at " + target.name);
        }
    }

    static void Show(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        // The first entry is always the active state, so a count of one later means none of the UI
        // parts below were found.
        List<string> shown = new List<string> { target.activeInHierarchy ? "active" : "inactive" };
        // Searched in children too, so an answer button shows the text of its child label.
        Text text = target.transform.GetComponentInChildren<Text>();
        Graphic graphic = target.GetComponent<Graphic>();
        Button button = target.GetComponent<Button>();
        Image image = target.GetComponent<Image>();
        Canvas canvas = target.GetComponent<Canvas>();
        if (text != null)
        {
            shown.Add("text \"" + text.text + "\"");
        }
        if (graphic != null)
        {
            shown.Add("alpha " + graphic.color.a + ", raycast target " + graphic.raycastTarget);
        }
        if (button != null)
        {
            shown.Add("button " + (button.enabled ? "enabled" : "disabled"));
        }
        if (image != null)
        {
            // A null sprite prints as "sprite" with no name after it.
            shown.Add("sprite " + image.sprite?.name);
        }
        if (canvas != null)
        {
            shown.Add("canvas " + (canvas.enabled ? "enabled" : "disabled"));
        }
        if (shown.Count == 1)
        {
            // An object with no UI state shows its transform instead.
            shown.Add("rotation " + target.transform.eulerAngles);
        }
        Console.WriteLine(target.name + ": " + string.Join(", ", shown));
    }
}
