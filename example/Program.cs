// The start: plays the Unity player's part. It loads Splash, then runs frames and sets the input on typed commands.
using System;
using UnityEngine;

Scenes.Load("Splash");
// Reads commands until input ends or a frame sets Engine.quit, for example after esc.
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // An empty line fails at a[0], and a missing or non-numeric argument fails in parsing; both
    // print the usage and the loop goes on.
    try
    {
        switch (a[0])
        {
            case "run":
                // Stops early if a frame quits; at a time scale of 1, run 50 moves Time.time on by
                // 1.00.
                for (int n = int.Parse(a[1]); n > 0 && !Engine.quit; n--) Engine.Frame();
                Console.WriteLine(Scenes.Status());
                break;
            case "tilt": Input.acceleration = new Vector3(float.Parse(a[1]), 0, 0); break;
            case "axis": Input.axes["Horizontal"] = float.Parse(a[1]); break;
            case "jump": Input.buttons.Add("Jump"); break;
            case "tap": Input.tap = new Vector2(float.Parse(a[1]), float.Parse(a[2])); break;
            case "start": Scenes.PressStart(); break;
            case "esc": Input.keys.Add(KeyCode.Escape); break;
            default: throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
    {
        Console.WriteLine("commands: run N, tilt X, axis H, jump, tap X Y, start, esc");
    }
}
