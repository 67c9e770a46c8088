/*
 * Stores booleans in PlayerPrefs as 1 or 0. GetBool treats a missing key as false, and the
 * two-argument overload returns the given default instead.
 */
using UnityEngine;
using System.Security.Cryptography;

public class PlayerPrefsX
{
    public static void SetBool(string name, bool booleanValue)
    {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }

    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }

    public static bool GetBool(string name, bool defaultValue)
    {
        if (PlayerPrefs.HasKey(name))
        {
            return GetBool(name);
        }

        return defaultValue;
    }
}
