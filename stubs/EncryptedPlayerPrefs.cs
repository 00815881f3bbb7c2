/*
 * Replacement for the outside EncryptedPlayerPrefs helper script: each value is kept in PlayerPrefs
 * under its own key, with a check (a hash of key, value and a private secret) under a second key.
 * A value whose check is missing or does not match reads as the default, so hand edits are refused.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    private const string SECRET = "zombie-prefs-check";
    private const string CHECKSUFFIX = "_check";

    private static string Check(string strKey, string strValue)
    {
        return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(strKey + "|" + strValue + "|" + SECRET)));
    }

    public static void SetString(string strKey, string strValue)
    {
        PlayerPrefs.SetString(strKey, strValue);
        PlayerPrefs.SetString(strKey + CHECKSUFFIX, Check(strKey, strValue));
    }

    public static string GetString(string strKey, string strDefault)
    {
        string strValue = PlayerPrefs.GetString(strKey, null);
        if (null == strValue || PlayerPrefs.GetString(strKey + CHECKSUFFIX) != Check(strKey, strValue))
            return strDefault;
        return strValue;
    }

    public static void SetInt(string strKey, int iValue) { SetString(strKey, iValue.ToString()); }

    public static int GetInt(string strKey, int iDefault)
    {
        int iValue;
        return int.TryParse(GetString(strKey, null), out iValue) ? iValue : iDefault;
    }
}
