using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 of a string's UTF-8 bytes as 32 lowercase hex digits (the handshake fingerprint).
/// </summary>
public class Md5Util
{
    private static Md5Util instance;

    public static Md5Util getInstanse()
    {
        if (instance == null)
        {
            instance = new Md5Util();
        }
        return instance;
    }

    public string getMd5(string source)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(source));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
