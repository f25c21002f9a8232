using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes as a player would; the engine's state is reset by each start.</summary>
public abstract class GameTest
{
    protected static string Do(params string[] lines) => string.Concat(lines.Select(Game.Play));

    /// <summary>From the splash to the main menu.</summary>
    protected static void Menu()
    {
        Game.Start();
        Do("wait 5.1");
    }

    /// <summary>From the main menu into Level n (scene n + 1), before its scripts start.</summary>
    protected static void Level(int n)
    {
        Menu();
        Application.LoadLevel(n + 1);
        Engine.Frame();
    }

    protected static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Get<TextMesh>(name).text;

    protected static string Shown(string kind) => string.Join("|", GUI.drawn.Where(d => d.kind == kind).Select(d => d.text));

    protected static bool Drawn(string text) => GUI.drawn.Any(d => d.text == text);
}
