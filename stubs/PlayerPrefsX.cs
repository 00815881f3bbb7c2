/*
 * Replacement for the outside PlayerPrefsX helper script: an int array kept in one PlayerPrefs
 * string, comma separated.
 */
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (!PlayerPrefs.HasKey(key))
            return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
        return PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
    }

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
