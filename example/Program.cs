/*
 * Runs the game from standard input, one command per line, and registers the scene builders before
 * anything loads. After Home or the scene named by the first argument loads, each line is split
 * into words and matched to a command. Each command handled (send, slide, look) is followed by
 * Host.Wait(0.1f) so the game runs before the next line is read.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads Home (or the scene named on the command line) and runs the typed commands,
/// stepping frames between them, until quit, the end of input or the game's Application.Quit.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The builders are hooked to sceneLoaded, so they must be registered before LoadScene or
        // the first scene would load with nothing built.
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Home");
        Host.Wait(0.1f);
        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            switch (words[0])
            {
                // Each `when` guard checks the word count, so a short command such as "send Door"
                // falls through to default and prints the usage.
                case "send" when words.Length >= 3:
                    Host.Send(words[1], words[2], words.Length > 3 ? Number(words[3]) : (float?)null);
                    break;
                case "slide" when words.Length == 3:
                    Host.Slide(words[1], Number(words[2]));
                    break;
                case "wait" when words.Length == 2:
                    Host.Wait(Number(words[1]));
                    // continue skips the extra 0.1-second wait after the loop body, so "wait 2"
                    // waits only the 2 seconds asked for.
                    continue;
                case "look":
                    Look();
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: send <object> <message> [number] | slide <object> <value> | wait <seconds> | look | quit");
                    continue;
            }
            Host.Wait(0.1f);
        }
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same under any locale; a word that is not a
        // number throws FormatException, which nothing here catches.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary> Prints the active objects with what their widgets show. </summary>
    static void Look()
    {
        foreach (GameObject go in GameObject.FindObjectsOfType<GameObject>())
        {
            string shown = "";
            UILabel label = go.GetComponent<UILabel>();
            UISprite sprite = go.GetComponent<UISprite>();
            UISlider slider = go.GetComponent<UISlider>();
            // Readings are appended as label, then sprite, then slider, giving a line such as:
            // Play "Start" [button] 0.50.
            if (label != null) shown += " \"" + label.text + "\"";
            if (sprite != null) shown += " [" + sprite.spriteName + "]";
            if (slider != null) shown += " " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
            Console.WriteLine(go.name + shown);
        }
    }
}
