/*
 * Encrypts and decrypts strings with Triple DES in ECB mode through DES3, using a fixed key and
 * IV. Text is UTF-8 encoded, encrypted and returned as Base64, and StrDecode reverses each step.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class CryptoHelper
{
    /// <summary>
    /// The key is kept as Base64 of fixed UTF-8 bytes and decoded back to the same bytes on each
    /// call.
    /// </summary>
    static readonly string KEY_STRING = Convert.ToBase64String(Encoding.UTF8.GetBytes("REPLACE_WITH_24BYTE_KEY!"));
    static readonly byte[] IV_BYTES = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

    public static string StrEncode(string value)
    {
        Encoding encoding = Encoding.UTF8;
        var key = Convert.FromBase64String(KEY_STRING);
        var iv = IV_BYTES;
        
        var src = encoding.GetBytes(value);
        var res = DES3.Des3EncodeECB(key, iv, src);
        return Convert.ToBase64String(res);
    }

    public static string StrDecode(string value)
    {
        var key = Convert.FromBase64String(KEY_STRING);
        var iv = IV_BYTES;
        // Input must be valid Base64 text produced by StrEncode.
        var src = Convert.FromBase64String(value);
        var res = DES3.Des3DecodeECB(key, iv, src);
        return Encoding.UTF8.GetString(res);
    }
}
