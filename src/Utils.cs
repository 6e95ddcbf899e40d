using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Class, that provides useful methods for the game object types
/// </summary>
public class Utils
{
    /// <summary>
    /// Random number
    /// </summary>
    private static Random randomValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="Utils"/> class.
    /// </summary>
    public Utils()
    {
    }

    /// <summary>
    /// Accessing a random value
    /// </summary>
    public static Random RandomValue
    {
        // Creates one shared generator on first use; assigning a seeded Random makes shuffles and
        // picks repeatable.
        get { return Utils.randomValue ?? (Utils.randomValue = new Random()); }

        set
        {
            Utils.randomValue = value;
        }
    }

    /// <summary>
    /// Getting view string array
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Array instance</param>
    /// <returns>String collection</returns>
    public static string ArrayToString<T>(T[] array)
    {
        return ArrayToString(array, ", ");
    }

    /// <summary>
    /// Getting view string array
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Two-dimensional Array instance</param>
    /// <returns>String collection</returns>
    public static string ArrayToString<T>(T[][] array)
    {
        return ArrayToString(array, ", ");
    }

    /// <summary>
    /// Getting view string List
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="list">List instance</param>
    /// <returns>String collection</returns>
    public static string ListToString<T>(List<T> list)
    {
        return ListToString(list, ", ");
    }

    /// <summary>
    /// Getting view string List
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="list">List instance</param>
    /// <param name="separator">List separator</param>
    /// <returns>String collection</returns>
    public static string ListToString<T>(List<T> list, string separator)
    {
        // Null and empty input return marker text rather than throwing.
        if (list == null)
        {
            return "Array in null";
        }

        if (list.Count == 0)
        {
            return "Array is empty";
        }

        var sb = new StringBuilder();
        // A separator follows every element except the last, so "a, b, c" has no trailing
        // separator.
        for (var i = 0; i < list.Count - 1; i++)
        {
            sb.Append(list[i].ToString() + separator);
        }

        return sb.Append(list[list.Count - 1]).ToString();
    }

    /// <summary>
    /// Getting view string array
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Array instance</param>
    /// <param name="separator">Array separator</param>
    /// <returns>String collection</returns>
    public static string ArrayToString<T>(T[] array, string separator)
    {
        if (array == null)
        {
            return "Array in null";
        }

        if (array.Length == 0)
        {
            return "Array is empty";
        }

        var sb = new StringBuilder();
        for (var i = 0; i < array.Length - 1; i++)
        {
            sb.Append(array[i].ToString() + separator);
        }

        return sb.Append(array[array.Length - 1]).ToString();
    }

    /// <summary>
    /// Getting view string two-dimensional array
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Two-dimensional Array instance</param>
    /// <param name="separator">Array separator</param>
    /// <returns>String collection</returns>
    public static string ArrayToString<T>(T[][] array, string separator)
    {
        if (array == null)
        {
            return "Array in null";
        }

        if (array.Length == 0)
        {
            return "Array is empty";
        }

        var sb = new StringBuilder();
        for (var i = 0; i < array.Length - 1; i++)
        {
            sb.Append(ArrayToString(array[i]) + '\n');
        }

        return sb.Append(ArrayToString(array[array.Length - 1])).ToString();
    }

    /// <summary>
    /// Shuffle array method
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Input array</param>
    /// <returns>Output array</returns>
    public static T[] ArrayShufle<T>(T[] array)
    {
        var newRandom = Utils.RandomValue;
        // Every slot swaps with itself or a later index, so each order is equally likely; the array
        // is changed in place and the same instance is returned.
        for (var i = 0; i < array.Length; i++)
        {
            int idRand = newRandom.Next(i, array.Length);
            T tempValue = array[i];
            array[i] = array[idRand];
            array[idRand] = tempValue;
        }

        return array;
    }

    /// <summary>
    /// Shuffle List method
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="list">Input List instance</param>
    /// <returns>Output List instance</returns>
    public static List<T> ListShufle<T>(List<T> list)
    {
        var newRandom = Utils.RandomValue;
        // Shuffles in place the same way as ArrayShufle, returning the same list.
        for (var i = 0; i < list.Count; i++)
        {
            int idRand = newRandom.Next(i, list.Count);
            T tempValue = list[i];
            list[i] = list[idRand];
            list[idRand] = tempValue;
        }

        return list;
    }

    /// <summary>
    /// Creating new List using arguments constructor
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="args">Constructor argumets</param>
    /// <returns>New List</returns>
    public static List<T> CreateList<T>(params T[] args)
    {
        return new List<T>(args);
    }

    /// <summary>
    /// Select raandom value
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="array">Array to select</param>
    /// <returns>Random value of object</returns>
    public static T SelectRandom<T>(T[] array)
    {
        // Throws on an empty array, because Next(0, 0) returns 0.
        return array[RandomValue.Next(0, array.Length)];
    }

    /// <summary>
    /// Select raandom value
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="list">List to select</param>
    /// <returns>Random value of object</returns>
    public static T SelectRandom<T>(List<T> list)
    {
        return list[RandomValue.Next(0, list.Count)];
    }

    /// <summary>
    /// Creating new array
    /// </summary>
    /// <typeparam name="T">Any type</typeparam>
    /// <param name="length">Array length</param>
    /// <param name="defaultValue">Default value that uses for every element in array</param>
    /// <returns>New array</returns>
    public static T[] CreateArray<T>(int length, T defaultValue)
    {
        // Every slot gets the same defaultValue; for a reference type they all share one instance.
        var array = new T[length];
        for (int i = 0; i < length; ++i)
        {
            array[i] = defaultValue;
        }

        return array;
    }
}
