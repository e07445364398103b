// The start: builds the scene, then reads standard input a line at a time. "click X Y" clicks at that
// screen point, "wait SECONDS" runs frames for that long; after each line the screen is printed.
using System;
using System.Globalization;
using UnityEngine;

Scene.Build();
PlayerLoop.RunFrame(Scene.FrameTime);
Print("start");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 3 && words[0] == "click")
    {
        Scene.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
    }
    else if (words.Length == 2 && words[0] == "wait")
    {
        Scene.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    }
    else if (words.Length > 0)
    {
        Console.WriteLine("unknown command: " + line);
        continue;
    }
    Print(line);
}

static void Print(string command)
{
    Console.WriteLine("> {0}: {1}, timeScale {2}, time {3}", command, UIController.Instance.CurrentType, Time.timeScale, Time.time);
    foreach (var (kind, text, rect) in GUI.drawn)
    {
        Console.WriteLine("  {0} {1} {2}", kind, text, kind == "texture" ? "" : rect.ToString());
    }
}
