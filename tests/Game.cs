using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the start program's own scenes from wiped PlayerPrefs and time scale 1, and presses as a
/// player would through Program.Do.
/// </summary>
public abstract class Game
{
    protected static void Start(int scene, GC.Weapon weapon = GC.Weapon.Pistol)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        EnemyScript.enemydie = 0;
        GC.currentWeapon = weapon;
        Program.Start(scene);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Do(line);
        }
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    protected static Vector3 Facing()
    {
        return Get<Camera>("Camera").transform.forward;
    }

    /// <summary>What the game printed (sounds, links, ads, logs) while the lines ran.</summary>
    protected static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
