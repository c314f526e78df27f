// Does the Unity player's part: loads scene_start_up, then runs frames and moves the pointer as
// typed commands say, printing what the GUI drew.
using System;
using System.Globalization;
using UnityEngine;

// Scenes must be registered before the first Load, which looks the name up in the engine's scene
// table and throws for a name that was never registered.
Scenes.Register();
Engine.Load("scene_start_up");
Console.WriteLine("loaded scene_start_up");
string line;
// The loop ends at the end of input, or once Application.Quit has been called during a frame.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.Length == 0 ? "" : words[0])
        {
            case "": break;
            case "move":
                Point(words);
                Frame(false);
                break;
            case "click":
                // The first frame settles the hover on the new spot with the button up, so the
                // held frame after it is a fresh press and sends OnMouseDown as well as the GUI
                // click.
                Point(words);
                Frame(false);
                Frame(true);
                break;
            case "frames":
                for (int n = int.Parse(words[1]); n > 0 && !Engine.quit; n--)
                    Frame(false);
                break;
            case "show":
                Engine.drawn.ForEach(Console.WriteLine);
                break;
            case "object":
                // The name is cut from the raw line rather than taken from words, so a name with
                // spaces, such as Main Camera, still matches.
                string name = line.Trim().Substring(words[0].Length).Trim();
                GameObject o = GameObject.Find(name);
                Console.WriteLine(o is null ? name + " is not there" :
                    $"{name}: position {o.transform.position}, angles {o.transform.localEulerAngles}, scale {o.transform.localScale}, colour {o.renderer?.material.color.ToString() ?? "none"}");
                break;
            default:
                throw new FormatException("unknown command " + words[0]);
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("error: " + e.Message + " (commands: move X Y, click X Y, frames N, show, object NAME)");
    }
}

// Invariant culture keeps the decimal point a dot whatever the machine's locale is.
void Point(string[] words) => Engine.Point(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));

void Frame(bool click)
{
    // Engine.Frame loads any requested scene at the end of the frame, so a changed name means a
    // new scene. Reloading the scene already loaded prints nothing.
    string before = Engine.scene;
    Engine.Frame(click);
    if (Engine.scene != before)
        Console.WriteLine("loaded " + Engine.scene);
}
