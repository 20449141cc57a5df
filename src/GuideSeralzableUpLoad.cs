/*
 * Turns any object into a Base64 string with BinaryFormatter and turns such a string back into an
 * object. Serialize writes the object to a MemoryStream and encodes the whole buffer. Desrialize
 * decodes the string and casts the result to T. Any failure in either method is rethrown as a
 * plain Exception carrying the inner message.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GuideSeralzableUpLoad
{
	#region 序列化

	/// <summary>
	/// 序列化
	/// </summary>
	/// <param name="obj">类对象</param>
	/// <returns>序列化后得字符串</returns>
	public static String Serialize<T>(T obj)
	{
		try
		{
			IFormatter iFormatter = new BinaryFormatter();
			Stream stream = new MemoryStream();
			iFormatter.Serialize(stream, obj);

			// Rewind after writing, or Read would start at the end and copy nothing; the buffer
			// then holds every byte written.
			stream.Position = 0;
			byte[] buffer = new byte[stream.Length];
			stream.Read(buffer, 0, buffer.Length);
			stream.Flush();
			stream.Close();
			return Convert.ToBase64String(buffer);
		}
		catch (Exception ex)
		{
			throw new Exception("序列化失败,原因:" + ex.Message);

		}
	}



	/// <summary>
	/// 反序列化
	/// </summary>
	public static T Desrialize<T>(T obj, String str)
	{
		try
		{
			// The incoming obj value is never used; the parameter only lets the compiler infer T.
			obj = default(T);
			IFormatter iFormatter = new BinaryFormatter();
			byte[] bytes = Convert.FromBase64String(str);
			MemoryStream stream = new MemoryStream(bytes);
			// If the stored type is not a T, the cast throws, and the catch below rewraps it.
			obj = (T)iFormatter.Deserialize(stream);
			stream.Flush();
			stream.Close();
		}
		catch (Exception ex)
		{
			throw new Exception("反序列化失败,原因:" + ex.Message);
		}
		return obj;
	}
	#endregion
}
