/*
 * Provides static helpers to read and write whole files as bytes, text or LitJson JSON, to copy a
 * WWW download into a caller's array, and to hash a file with MD5. Text helpers use
 * Encoding.Default for both reading and writing. Reads of a missing or empty path return null or
 * default instead of throwing.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public static class FileUtils
{
    /// <summary>
    /// Chunk sizes for Read; larger buffers mean fewer Read calls for the same file.
    /// </summary>
    public enum EBuffers
    {
        Buf_128 = 128,
        Buf_256 = 256,
        Buff_512 = 512,
        Buf_1024 = 1024,
        Buf_2048 = 2048,
        Buf_4096 = 4096,
    }

    /// <summary>
    /// 磁盘文件 IO 读取
    /// </summary>
    public static byte[] Read(string path, int bufferSie)
    {
        // A null, empty or missing path returns null rather than throwing.
        if (string.IsNullOrEmpty(path) || !File.Exists(path))
        {
            return null;
        }

        using (FileStream Stream = File.OpenRead(path))
        {
            using (MemoryStream mStream = new MemoryStream())
            {
                int length = 0;
                byte[] buffer = new byte[bufferSie];
                do
                {
                    // The loop stops when Read returns 0 at end of file; writing that last
                    // zero-length chunk adds nothing.
                    length = Stream.Read(buffer, 0, buffer.Length);
                    mStream.Write(buffer, 0, length);
                } while (length > 0);
                // Example: a 1,000-byte file with a 512-byte buffer takes three Read calls (512,
                // 488, 0) and returns 1,000 bytes.
                return mStream.ToArray();
            }
        }
    }
    public static byte[] Read(string path, EBuffers buffer)
    {
        return Read(path, (int)buffer);
    }

    /// <summary>
    /// 一直需要对比文件修改时间来判断例如 打补丁或者其他的情况下 就不要使用缓存 
    /// </summary>
    public static IEnumerator ReadWWW(string path, byte[] datas)
    {
        WWW data = new WWW(path);
        yield return data;

        // On a download error the caller's array is left as it was.
        if (data.error != null)
        {
            yield break;
        }
        if (datas != null)
        {
            // Only as many bytes as fit are copied: a 600-byte download into a 512-byte array
            // fills the array and drops the rest, and a shorter download leaves the tail
            // unchanged.
            Array.Copy(data.bytes, datas, Math.Min(datas.Length, data.bytes.Length));
        }
    }

    public static T ReadJson<T>(string path, EBuffers buffer)
    {
        T result;
        result = default(T);
        byte[] datas = Read(path, buffer);
        // A missing or empty file gives default(T), e.g. null for a class type.
        if (datas == null || datas.Length == 0)
        {
            return result;
        }
        // Decoded with Encoding.Default, the same encoding Write(string) uses.
        string jsonStr = Encoding.Default.GetString(datas);
        return LitJson.JsonMapper.ToObject<T>(jsonStr);
    }

    public static T ReadJson<T>(string path)
    {
        return ReadJson<T>(path, EBuffers.Buff_512);
    }

    /// <summary>
    /// 写入
    /// </summary>
    public static void Write(string path, byte[] datas)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }

        string dir = Path.GetDirectoryName(path);
        // Missing parent folders are created so the FileStream can open the file.
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        // FileMode.Create replaces any existing file, so the result holds only these bytes.
        using (FileStream fs = new FileStream(path, FileMode.Create))
        {
            fs.Write(datas, 0, datas.Length);
            fs.Flush();
        }
    }

    /// <summary>
    /// api 内部的 write 实现 就是byte写入
    /// </summary>
    public static void Write(string path, string data)
    {
        // Null or empty text writes nothing, so no file is created or truncated.
        if (string.IsNullOrEmpty(data))
        {
            return;
        }

        byte[] bts = Encoding.Default.GetBytes(data);
        Write(path, bts);
    }

    /// <summary>
    /// 写入默认json
    /// </summary>
    public static void WriteJson<T>(string path, T data)
    {
        string jsonStr = LitJson.JsonMapper.ToJson(data);
        Write(path, jsonStr);
    }

    #region md5
    public static string MD5Hash(string path)
    {
        try
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            using (FileStream file = File.OpenRead(path))
            {
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                string hashString = BitConverter.ToString(retVal);
                // BitConverter gives uppercase hex pairs joined by dashes; removing them turns
                // "0A-1B-..." into a 32-character string.
                return hashString.Replace("-", string.Empty);
            }
        }
        catch (Exception)
        {
            // Any failure to open or read the file is rethrown unchanged.
            throw;
        }
    }
    #endregion 

}
