// The start: builds the scene, shows it, then takes a child's clicks from standard input until its
// end or Application.Quit: click PATH, set PATH VALUE, wait SECONDS. The screen follows each.
using System;
using System.Globalization;
using UnityEngine;

Host.Load(Scene.Build);
Host.Frame();
Console.Write(Host.Screen());
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 2 && w[0] == "click") Host.Click(w[1]);
    else if (w.Length == 3 && w[0] == "set" && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var v)) Host.Set(w[1], v);
    else if (w.Length == 2 && w[0] == "wait" && double.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var s)) Host.Wait(s);
    else
    {
        Console.WriteLine("commands: click PATH | set PATH VALUE | wait SECONDS");
        continue;
    }
    Host.Frame();
    if (!Host.Quit) Console.Write(Host.Screen());
}
