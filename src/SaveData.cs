using UnityEngine;

/// <summary>
/// Values kept between runs (ints and strings), over PlayerPrefs.
/// </summary>
public static class SaveData
{
    public static T Get<T>(string key, T defaultValue)
    {
        object value = typeof(T) == typeof(int)
            ? (object)PlayerPrefs.GetInt(key, (int)(object)defaultValue)
            : PlayerPrefs.GetString(key, defaultValue as string);
        return (T)value;
    }

    public static void Set(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void Set(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}

/// <summary>
/// The player's settings; the controller reads them back at start.
/// </summary>
public static class MainSettings
{
    public static bool Music { get; set; }
}
