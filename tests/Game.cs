using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the player's scenes with the player's own commands.</summary>
static class Game
{
    /// <summary>A fresh start at scene 0 with no saved preferences.</summary>
    public static void Start()
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);
        Player.Start();
        Player.Wait(0.1f);
    }

    public static void Do(params string[] commands)
    {
        foreach (string c in commands) Player.Do(c);
    }

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter text = new StringWriter();
        Console.SetOut(text);
        try { Do(commands); }
        finally { Console.SetOut(console); }
        return text.ToString();
    }

    public static GameObject Obj(string name) { return Engine.Find(name); }
    public static SpriteRenderer Sprite(string name) { return Obj(name).GetComponent<SpriteRenderer>(); }
    public static int Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

    /// <summary>From the menu, picks the pet and opens the level, as a player that has unlocked it and
    /// saved the picks given as KEY=VALUE.</summary>
    public static void ToLevel(int level, int pet = 1, params string[] saved)
    {
        Start();
        PlayerPrefs.SetInt("Button" + level, 1);
        foreach (string[] kv in saved.Select(s => s.Split('='))) PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
        Do("click Play", "wait 0.1", "click Button" + pet, "wait 2", "click Button" + level, "wait 5");
    }
}
