// Stand-in for the ZPlayerPrefs plug-in (encrypted PlayerPrefs). Its entries live in UnityEngine.PlayerPrefs'
// file beside the plain keys, each key and value AES-encrypted (fixed key, so a key always encrypts the same
// and can be looked up); plain PlayerPrefs keys and ZPlayerPrefs keys never meet.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class ZPlayerPrefs
{
    private static readonly Aes _aes = CreateAes();
    private static readonly byte[] _iv = MD5.HashData(Encoding.UTF8.GetBytes("ZPlayerPrefs::IV"));

    private static Aes CreateAes()
    {
        Aes l_aes = Aes.Create();
        l_aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes("ZPlayerPrefs::Key"));
        return l_aes;
    }

    // Hex, so the stored text has no character a prefs file could take for a separator.
    private static string Encrypt(string p_text)
    {
        return Convert.ToHexString(_aes.EncryptCbc(Encoding.UTF8.GetBytes(p_text), _iv));
    }

    private static string Decrypt(string p_text)
    {
        return Encoding.UTF8.GetString(_aes.DecryptCbc(Convert.FromHexString(p_text), _iv));
    }

    public static void SetString(string p_key, string p_value)
    {
        PlayerPrefs.SetString(Encrypt(p_key), Encrypt(p_value));
    }

    public static string GetString(string p_key, string p_defaultValue)
    {
        return HasKey(p_key) ? Decrypt(PlayerPrefs.GetString(Encrypt(p_key), string.Empty)) : p_defaultValue;
    }

    public static void SetInt(string p_key, int p_value)
    {
        SetString(p_key, p_value.ToString());
    }

    /// <summary>
    /// The game always asks for the decrypted value (p_isDecrypt true).
    /// </summary>
    public static int GetInt(string p_key, int p_defaultValue, bool p_isDecrypt = true)
    {
        return int.Parse(GetString(p_key, p_defaultValue.ToString()));
    }

    public static bool HasKey(string p_key)
    {
        return PlayerPrefs.HasKey(Encrypt(p_key));
    }

    public static void DeleteKey(string p_key)
    {
        PlayerPrefs.DeleteKey(Encrypt(p_key));
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
