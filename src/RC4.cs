/*
 * Implements the RC4 stream cipher. The constructor runs the key schedule once, permuting a
 * 256-entry box with the UTF-8 key bytes. make XORs each data byte with keystream from a fresh
 * copy of that box, so every call restarts the keystream and applying make twice with one key
 * restores the input.
 */
using System;
using System.Text;

/// <summary>
/// Unity3d中实现RC4加密算法
/// </summary>
public class RC4 {
	/// <summary>
	/// 加密秘钥
	/// </summary>
	public const string secret = "REPLACE_WITH_RC4_KEY";

	/// <summary>
	/// 初始化密钥
	/// </summary>
	public int[] box = new int[256];

	/// <summary>
	/// 构造函数，加密标识
	/// </summary>
	/// <param name="key">Key.</param>
	public RC4(string key)
	{
		byte[] key_byte = System.Text.Encoding.UTF8.GetBytes(key);
		int a = 0;
		int j = 0;
		int k = 0;
		// An empty key gives length zero, so a % length below throws DivideByZeroException.
		int length = key_byte.Length;
		
		for (a = 0; a < 256; a++)
		{
			box[a] = a;
		}
		for (a = 0; a < 256; a++)
		{
			j = (j + box[a] + key_byte[a % length]) % 256;
			k = box[j];
			box[j] = box[a];
			box[a] = k;
		}
	}
	/// <summary>
	/// 加密关键点
	/// </summary>
	/// <returns>The make.</returns>
	/// <param name="data">Data.</param>
	public byte[] make(byte[] data)
	{
		int a, t;
		int i = 0;
		int j = 0;
		int length = data.Length;
		byte[] cipher = new byte[length];
		int[] mbox = new int[256];
		System.Array.Copy(box, 0, mbox, 0, 256);
		for (int w = 0; w < length; w++)
		{
			i = (i + 1) % 256;
			j = (j + mbox[i]) % 256;
			a = mbox[j];
			mbox[j] = mbox[i];
			mbox[i] = a;
			t = mbox[(mbox[i] + mbox[j]) % 256];
			cipher[w] = (byte)(data[w] ^ t);
		}
		return cipher;
	}
}
