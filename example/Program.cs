// The host: builds the game's scenes (Scenes.cs) on the engine stand-in, starts in Splash and runs
// frames on the commands typed on standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        // LoadScene builds Splash at once, and RunFrame then wakes its scripts and draws, so a
        // first "show" already lists drawings.
        Engine.LoadScene("Splash");
        Engine.RunFrame();
        string line;
        // Input stops at end of input, at "quit", or once the game calls Application.Quit.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && Run(line))
        {
        }
    }

    /// <summary>
    /// Carries out one command; false when it asks to quit.
    /// </summary>
    public static bool Run(string line)
    {
        // Repeated spaces are ignored; a blank line gives no words and so prints the help line.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : string.Empty;
        if (command == "frames" && words.Length == 2)
        {
            Frames(int.Parse(words[1]));
        }
        else if (command == "key" && words.Length == 3)
        {
            // Input.GetKey matches this name only during these frames; clearing it after means
            // later frames see no key.
            Engine.heldKey = words[1];
            Frames(int.Parse(words[2]));
            Engine.heldKey = null;
        }
        else if (command == "tap" && words.Length == 3)
        {
            // RunFrame clears the tap after OnGUI, so it reaches only this frame's buttons; the
            // invariant culture reads "1.5" with a dot.
            Engine.tap = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
            Frames(1);
        }
        else if (command == "show")
        {
            Console.WriteLine("scene " + Engine.scene + ", time " + Time.timeSinceLevelLoad.ToString("0.00", CultureInfo.InvariantCulture));
            Engine.drawn.ForEach(Console.WriteLine);
        }
        else if (command == "objects")
        {
            Engine.objects.ForEach(o => Console.WriteLine(o.name + " [" + o.tag + "] " + o.transform.position));
        }
        else if (command == "quit")
        {
            return false;
        }
        else
        {
            Console.WriteLine("commands: frames N, key K N, tap X Y, show, objects, quit");
        }
        return true;
    }

    private static void Frames(int count)
    {
        // "frames 60" is one second of game time; a frame that quits stops the rest.
        for (int i = 0; i < count && !Engine.quitRequested; i++)
        {
            Engine.RunFrame();
        }
    }
}
