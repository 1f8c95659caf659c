using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps its state in statics and PlayerPrefs: one test at a time, each from cleared PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the player does: its scenes and its commands.</summary>
public abstract class Play
{
    /// <summary>The player log of this test.</summary>
    protected readonly StringWriter Log = new StringWriter();

    protected Play()
    {
        Console.SetError(Log);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Runs the commands and returns what they wrote to standard output.</summary>
    protected static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands)
                if (!Player.Do(command)) break;
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>From the main menu through the shop and level selection into level n.</summary>
    protected static void StartLevel(int n)
    {
        PlayerPrefs.SetInt("LevelOpen", n);
        Player.Boot();
        Run("click play", "press ButtonNexLevel", "click Level" + n);
        Assert.Equal(n + 2, Application.loadedLevel);
    }

    protected static GameObject Obj(string name) => Engine.Objects.First(g => g.name == name);
    protected static bool Shown(string name) => Obj(name).activeInHierarchy;
    protected static string Text(string name) => Obj(name).GetComponent<Text>()?.text ?? Obj(name).GetComponent<TextMesh>().text;
    protected static float Fill(string name) => Obj(name).GetComponent<Image>().fillAmount;
    protected static bool Held => Obj("Taxi").rigidbody.isKinematic;
}
