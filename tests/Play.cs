using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the player does and plays it as a child would.</summary>
static class Play
{
    /// <summary>A first start on cleared settings, or, with fresh false, the next start on the saved ones.</summary>
    public static void Start(bool fresh = true)
    {
        if (fresh) PlayerPrefs.DeleteAll();
        Host.Load(Scene.Build);
        Host.Frame();
    }

    public static void Click(params string[] paths)
    {
        foreach (var p in paths)
        {
            Host.Click(p);
            Host.Frame();
        }
    }

    public static T Get<T>(string path) => GameObject.Find(path).GetComponent<T>();
    public static string Text(string path) => Get<Text>(path).text;
    public static bool Shown(string path) => GameObject.Find(path) != null;
    public static bool Locked(string path) => !Get<Button>(path).enabled;
    public static int Count(string name, int n) => Enumerable.Range(0, n).Count(i => Shown(name + i));
    public static void Type(string canvas, int number)
    {
        foreach (var digit in number.ToString()) Click(canvas + "/b" + digit);
    }

    /// <summary>What the exercise j1 sign j2 comes to.</summary>
    public static int Solve(string j1, string sign, string j2) =>
        sign == "+" ? int.Parse(j1) + int.Parse(j2) : sign == "-" ? int.Parse(j1) - int.Parse(j2) : int.Parse(j1) * int.Parse(j2);

    /// <summary>The voices of a canvas played since the scene was loaded, in order, by name.</summary>
    public static string[] Read(string canvas) => Host.Lines.Where(l => l.StartsWith("♪ " + canvas + "/")).Select(l => l.Split('/')[1]).ToArray();
}
