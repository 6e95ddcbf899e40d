using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the example's scene as a user does, with PlayerPrefs in a file of the test's own.
/// </summary>
public static class Play
{
    public static Controller Start()
    {
        string prefs = Path.Combine(Path.GetTempPath(), "domino-tests-prefs.txt");
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Controller controller = Scene.Load();
        Host.RunUntilIdle(600);
        return controller;
    }

    /// <summary>A view at the top of the scene.</summary>
    public static T View<T>(string name)
    {
        return Host.Objects.First(o => o.name == name && o.transform.parent == null).GetComponent<T>();
    }

    public static bool Shown(string view)
    {
        return View<Transform>(view).localPosition.y == 0;
    }
}
