using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's host on a fresh PlayerPrefs file, with the saved values given.
/// </summary>
public static class World
{
    public static void Start(params (string key, string value)[] saved)
    {
        PlayerPrefs.FilePath = Path.GetTempFileName();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetString(key, value);
        }
        Time.timeScale = 1;
        GoogleMobileAd.IsInited = false;
        GoogleMobileAd.Inits = 0;
        GoogleMobileAd.InterstitialsAsked = 0;
        DragCard.Insta = true;
        Input.SetKey(KeyCode.Mouse0, false);
        Engine.Errors = 0;
        Host.Start();
    }

    /// <summary>
    /// Loads level n from the menu and lets it start.
    /// </summary>
    public static GameManager Level(int n, params (string key, string value)[] saved)
    {
        Start(saved);
        Do("Play.LoadLevel " + n, "wait 0.1");
        return GameManager.GMInstance;
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Do(line);
        }
    }

    /// <summary>
    /// What the commands print.
    /// </summary>
    public static string Out(params string[] lines)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            Do(lines);
        }
        finally
        {
            Console.SetOut(old);
        }
        return writer.ToString();
    }

    public static GameObject Find(string name)
    {
        return Host.Find(name);
    }

    public static bool On(string name)
    {
        return Find(name).activeSelf;
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    public static T[] All<T>()
    {
        return Engine.SceneObjects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    /// <summary>
    /// Puts a copy of a prefab into the scene where the scene's own code would.
    /// </summary>
    public static GameObject Spawn(GameObject prefab, float x, float z, float yaw)
    {
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.Euler(0, yaw, 0));
    }
}
