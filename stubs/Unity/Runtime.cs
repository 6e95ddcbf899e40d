// Stand-in for Unity's runtime services (namespace UnityEngine): logging, time, coroutine
// instructions, input and PlayerPrefs; only the members this project calls. Input is set by the
// host program through Host.cs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Log lines go to the standard error stream, as a player's log is kept apart from its
    /// screen.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
            this.Seconds = seconds;
        }

        internal float Seconds { get; private set; }
    }

    /// <summary>
    /// Waits until the predicate holds. While one waits, the host paces its frames with real
    /// time, as what it waits for (a reply from the network) does not run on the simulated clock.
    /// </summary>
    public sealed class WaitUntil
    {
        public WaitUntil(Func<bool> predicate)
        {
            this.Predicate = predicate;
        }

        internal Func<bool> Predicate { get; private set; }
    }

    public sealed class Coroutine
    {
        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            this.Owner = owner;
            this.Routine = routine;
        }

        internal MonoBehaviour Owner { get; private set; }

        internal System.Collections.IEnumerator Routine { get; private set; }

        internal object Wait { get; set; }

        internal long Stamp { get; set; }

        internal float Until { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    /// <summary>
    /// What the player did this frame, as the host has set it; cleared after every frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static string inputString { get; internal set; } = string.Empty;

        internal static bool MouseUp { get; set; }

        internal static KeyCode KeyDown { get; set; }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && MouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return KeyDown == key;
        }
    }

    /// <summary>
    /// Unity keeps these in the platform's store; this stand-in keeps them in one text file, a
    /// line "key TAB value" each. Its place is the setting PLAYERPREFS_FILE (default:
    /// unity3d/PlayerPrefs.txt in the user's configuration folder). Save writes the file; the
    /// host saves at quit too, as the Unity player does.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs.txt");
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            var lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values)
            {
                lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", " "));
            }

            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>Forgets what is not saved; the file is read again at the next call.</summary>
        internal static void Reload()
        {
            values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                    }
                }

                return values;
            }
        }
    }
}
