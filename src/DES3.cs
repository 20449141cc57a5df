/*
 * Triple DES encryption and decryption with PKCS7 padding in CBC and ECB modes, each built by
 * pushing bytes through a CryptoStream over a MemoryStream. The public NetData wrappers take
 * either a base64 key string or raw key bytes and go through the private Encypt/Decypt overloads
 * to EncyptECB/DecyptECB, which supply a fixed 8-byte IV. Only EncyptType.ECB is acted on along
 * that path, so passing CBC yields null. String variants UTF-8 encode the text and base64 the
 * ciphertext, and the salted encryptor puts the salt in front of the data first. The Test methods
 * round-trip or decode sample data under BASE_KEY and log the results.
 */
using UnityEngine;
using System.Collections;using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;

public class DES3
{
	#region DES CBC PKCS7Padding
	/// <summary>
	/// Writes the plaintext through the encryptor into an in-memory buffer. CBC mixes each 8-byte
	/// block with the previous ciphertext block, starting from iv. PKCS7 always adds 1 to 8 bytes,
	/// so a 32-byte input becomes 40 bytes and a 5-byte input becomes 8. A CryptographicException
	/// is logged and turned into a null return.
	/// </summary>
	public static byte[] Des3EncodeCBC(byte[] key, byte[] iv, byte[] data)
	{
		//MemoryStream(内存流)PkcEncrypt
		try
		{
			MemoryStream mStream = new MemoryStream();
			TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
			//TRIPLE DES
			tdsp.Mode = CipherMode.CBC;
			tdsp.Padding = PaddingMode.PKCS7;
			
			CryptoStream cStream = new CryptoStream(mStream,
			                                        tdsp.CreateEncryptor(key, iv),
			                                        CryptoStreamMode.Write);
			
			cStream.Write(data, 0, data.Length);
			// Without FlushFinalBlock the last padded block is never written, and ToArray would
			// return ciphertext that is one block short.
			cStream.FlushFinalBlock();
			// The bytes are copied out before the streams are closed.
			byte[] ret = mStream.ToArray();
			cStream.Close();
			mStream.Close();
			return ret;
		} 
		catch (CryptographicException ce) 
		{
			Debug.Log(string.Format("A Cryptographic error occurred: {0}", ce.Message));
			return null;
		}
	}

	/// <summary>
	/// Needs the same key and iv that were used to encrypt. Wrong key material or a truncated block
	/// normally shows up as a padding CryptographicException, which is logged here and gives null.
	/// </summary>
	public static byte[] Des3DecodeCBC(byte[] key, byte[] iv, byte[] data) 
	{
		try
		{
			//MemoryStream(内存流) 
			MemoryStream msDecrypt = new MemoryStream(data);
			TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
			tdsp.Mode = CipherMode.CBC;
			tdsp.Padding = PaddingMode.PKCS7;
			
			CryptoStream csEncrypt = new CryptoStream(msDecrypt, 
			                                          tdsp.CreateDecryptor(key, iv),
			                                          CryptoStreamMode.Read);
			
			// Plaintext is never longer than the ciphertext once PKCS7 padding is stripped, so a
			// buffer of data.Length is enough. ReadAtLeast with throwOnEndOfStream false returns
			// how many bytes it got before the stream ended, and the resize trims to that count.
			// For example, 40 cipher bytes read back as 32 and the array shrinks to 32.
			byte[] nByte = new byte[data.Length];
			Array.Resize(ref nByte, csEncrypt.ReadAtLeast(nByte, nByte.Length, false));
			return nByte;
		}
		catch (CryptographicException ce) 
		{
			Console.WriteLine("A Cryptographic error occurred: {0}", ce.Message);
			return null;
		}
	}
	#endregion
	
	#region 3DES ECB
	/// <summary>
	/// Same as the CBC encoder, except that each block is encrypted on its own. ECB does not use
	/// the iv, so two equal 8-byte plaintext blocks give equal ciphertext blocks.
	/// </summary>
	public static byte[] Des3EncodeECB(byte[] key, byte[] iv, byte[] data)
	{
		//MemoryStream(内存流)PkcEncrypt
		try
		{
			MemoryStream mStream = new MemoryStream();
			TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
			//TRIPLE DES
			tdsp.Mode = CipherMode.ECB;
			tdsp.Padding = PaddingMode.PKCS7;
			
			CryptoStream cStream = new CryptoStream(mStream,
			                                        tdsp.CreateEncryptor(key, iv),
			                                        CryptoStreamMode.Write);
			
			cStream.Write(data, 0, data.Length);
			cStream.FlushFinalBlock();
			byte[] ret = mStream.ToArray();
			cStream.Close();
			mStream.Close();
			return ret;
		} 
		catch (CryptographicException ce) 
		{
			Debug.Log(string.Format("A Cryptographic error occurred: {0}", ce.Message));
			return null;
		}
	}
	/// <summary>
	/// ECB counterpart of Des3DecodeCBC, with the same buffer-then-trim read and the same null
	/// return on a CryptographicException.
	/// </summary>
	public static byte[] Des3DecodeECB(byte[] key, byte[] iv, byte[] data) 
	{
		try
		{
			//MemoryStream(内存流) 
			MemoryStream msDecrypt = new MemoryStream(data);
			TripleDESCryptoServiceProvider tdsp = new TripleDESCryptoServiceProvider();
			tdsp.Mode = CipherMode.ECB;
			tdsp.Padding = PaddingMode.PKCS7;
			
			CryptoStream csEncrypt = new CryptoStream(msDecrypt, 
			                                          tdsp.CreateDecryptor(key, iv),
			                                          CryptoStreamMode.Read);
			
			byte[] nByte = new byte[data.Length];
			Array.Resize(ref nByte, csEncrypt.ReadAtLeast(nByte, nByte.Length, false));
			return nByte;
		}
		catch (CryptographicException ce) 
		{
			Debug.Log(string.Format("A Cryptographic error occurred: {0}", ce.Message));
			return null;
		}
	}
	#endregion

	/// <summary>
	/// The Test methods run this through Convert.FromBase64String, so it must decode to a legal
	/// Triple DES key of 16 or 24 bytes.
	/// </summary>
	public const string BASE_KEY = "REPLACE_WITH_BASE64_3DES_KEY";


	//测试ECB模式 
	public static void Test(string keyValue)
	{
		// Round-trips one sample string through ECB and then through CBC under BASE_KEY and logs
		// each ciphertext and its decryption. The keyValue argument is only logged.
		Debug.Log (keyValue);
		Encoding e = Encoding.UTF8;
		
		// This is the same IV that EncyptECB and DecyptECB build, so CBC output made here decodes
		// only with these exact bytes.
		byte[] iv = new byte[8]{1, 2, 3, 4, 5, 6, 7, 8};
		byte[] keyBytes = Convert.FromBase64String(BASE_KEY);
		byte[] bytes = e.GetBytes("nxzaURbZBvBf+ZDPD0wG6vCorycuN/Zz");
		
		Debug.Log("ECB模式:" + bytes.Length);
		
		byte[] cBytes = Des3EncodeECB(keyBytes, iv, bytes);
		byte[] deBytes = Des3DecodeECB(keyBytes, iv, cBytes);
		
		Debug.Log(Convert.ToBase64String(cBytes));
		Debug.Log(Encoding.UTF8.GetString(deBytes));
		
		Debug.Log("----------------------------");
		
		Debug.Log("CBC模式:");

		
		//测试CBC模式
		byte[] cbcByte = Des3EncodeCBC(keyBytes, iv, bytes);
		byte[] decbcByte = Des3DecodeCBC(keyBytes, iv, cbcByte);
		Debug.Log(Convert.ToBase64String(cbcByte));
		Debug.Log(e.GetString(decbcByte));
	}
	
	//测试ECB模式的解密
	public static void Test2(string ecbValue, string cbcValue)
	{
		// Decodes caller-supplied base64 ciphertexts with BASE_KEY, ECB first and then CBC, and
		// logs each ciphertext back in base64 next to its plaintext.
		Encoding e = Encoding.UTF8;
		
		byte[] iv = new byte[8]{1, 2, 3, 4, 5, 6, 7, 8};
		byte[] keyBytes = Convert.FromBase64String(BASE_KEY);
		
		Debug.Log("ECB模式:");
		
		byte[] cBytes = Convert.FromBase64String(ecbValue);
		byte[] deBytes = Des3DecodeECB(keyBytes, iv, cBytes);
		
		Debug.Log(Convert.ToBase64String(cBytes));
		Debug.Log(Encoding.UTF8.GetString(deBytes));
		
		Debug.Log("----------------------------");
		
		Debug.Log("CBC模式:");
		
		//测试CBC模式
		byte[] cbcByte = Convert.FromBase64String(cbcValue);
		byte[] decbcByte = Des3DecodeCBC(keyBytes, iv, cbcByte);
		Debug.Log(Convert.ToBase64String(cbcByte));
		Debug.Log(e.GetString(decbcByte));
	}
	
	public static void Test2(string ecbValue)
	{
		// ECB-only form of the decoder above; a string that is not valid base64 throws
		// FormatException before any decryption is tried.
		byte[] iv = new byte[8]{1, 2, 3, 4, 5, 6, 7, 8};
		byte[] keyBytes = Convert.FromBase64String(BASE_KEY);
		
		Debug.Log("ECB模式:");
		
		byte[] cBytes = Convert.FromBase64String(ecbValue);
		byte[] deBytes = Des3DecodeECB(keyBytes, iv, cBytes);
		
		Debug.Log(Encoding.UTF8.GetString(deBytes));
	}


	/// <summary>
	/// The wrappers below branch only on ECB; every other value falls through to a null result.
	/// </summary>
	public enum EncyptType
	{
		CBC,
		ECB
	}

	///////////////////////////
	
	public static string EncyptNetData(string srcData, string salt, string key, EncyptType et){
		// A null srcData returns null before the key is parsed.
		string encytData = null;
		if(srcData != null){
			//盐处理
			encytData = SaltData(srcData, salt);
			// The salted string is UTF-8 encoded, ECB-encrypted and returned as base64, or as null
			// if encryption failed or et is not ECB.
			encytData = Encypt(encytData, key, null, et);
		}
		return encytData;
	}
	
	/// <summary>
	/// No salt is removed here, so text made by EncyptNetData decrypts to the salt followed by the
	/// original data.
	/// </summary>
	public static string DecyptNetData(string srcData, string key, EncyptType et){
		string decytData = null;
		if(srcData != null){
			decytData = Decypt(srcData, key, null, et);
		}
		return decytData;
	}


	/// <summary>
	/// The key here is a base64 string; the overload below takes key bytes as they are.
	/// </summary>
	public static byte[] EncyptNetDataBytes(byte[] srcData, string key, EncyptType et){
		byte[] encytData = null;
		if(srcData != null){
			encytData = Encypt(srcData,key, null, et);
		}
		return encytData;
	}


	public static byte[] EncyptNetDataBytes(byte[] srcData, byte[] key, EncyptType et){
		byte[] encytData = null;
		if(srcData != null){
			encytData = Encypt(srcData,key, null, et);
		}
		return encytData;
	}

	/// <summary>
	/// Byte-level inverse of EncyptNetDataBytes, with the base64 key decoded before decryption.
	/// </summary>
	public static byte[] DecyptNetDataBytes(byte[] srcData, string key, EncyptType et){
		byte[] decytData = null;
		if(srcData != null){
			decytData = Decypt(srcData,key, null, et);
		}
		return decytData;
	}


	public static byte[] DecyptNetDataBytes(byte[] srcData, byte[] key, EncyptType et){
		byte[] decytData = null;
		if(srcData != null){
			decytData = Decypt(srcData,key, null, et);
		}
		return decytData;
	}
	///////////////////////////

	private static string SaltData (string srcData, string salt)
	{
		//随机数已经添加了, 连接字符串
		return salt + srcData;
	}
	
	#region Encypt
	
	/// <summary>
	/// The key is decoded before the mode check, so an invalid base64 key throws FormatException
	/// whatever et is.
	/// </summary>
	private static byte[] Encypt(byte[] srcData, string key, byte[] iv, EncyptType et)
	{
		byte[] resultData = null;

		byte[] keyBytes = Convert.FromBase64String(key);
		//Encrypt
		if(et == EncyptType.ECB){
			resultData = EncyptECB (srcData, keyBytes);
		}
		
		return resultData;
	}


	private static byte[] Encypt(byte[] srcData, byte[] key, byte[] iv, EncyptType et)
	{
		byte[] resultData = null;
		//Encrypt
		if(et == EncyptType.ECB){
			resultData = EncyptECB (srcData, key);
		}
		
		return resultData;
	}

	/// <summary>
	/// A null ciphertext from the encoder stays null rather than reaching ToBase64String.
	/// </summary>
	private static string Encypt(string srcData, string key, byte[] iv, EncyptType et)
	{
		string resultData = null;
		
		byte[] keyBytes = Convert.FromBase64String(key);
		//Encrypt
		if(et == EncyptType.ECB){
			byte[] ret = EncyptECB (Encoding.UTF8.GetBytes(srcData), keyBytes);
			
			if(ret!=null){
				resultData = Convert.ToBase64String(ret);
			}
		}
		
		return resultData;
	}

	/// <summary>
	/// Builds the fixed 8-byte IV {1..8}; in ECB mode it has no effect on the output.
	/// </summary>
	private static byte[] EncyptECB(byte[] srcData, byte[] key){
		byte[] encytData = null;
		
		byte[] iv = new byte[8]{1, 2, 3, 4, 5, 6, 7, 8};
		
		encytData = Des3EncodeECB(key, iv, srcData);

		return encytData;
	}
	
	#endregion
	
	#region Decypt
	
	/// <summary>
	/// Both the ciphertext and the key are decoded from base64 here, and a FormatException from
	/// either is not caught. A failed decryption leaves the result null instead of decoding garbage
	/// as text.
	/// </summary>
	private static string Decypt(string srcData, string key, byte[] iv, EncyptType et)
	{
		string resultData = null;
		
		byte[] cBytes = Convert.FromBase64String(srcData);
		byte[] keyBytes = Convert.FromBase64String(key);
		if(et == EncyptType.ECB){
			//解密
			byte[] deBytes = DecyptECB (cBytes, keyBytes);
			if(deBytes!=null){
				resultData = Encoding.UTF8.GetString(deBytes);
			}
		}
		
		return resultData;
	}

	
	private static byte[] Decypt(byte[] srcData, string key, byte[] iv, EncyptType et)
	{
		byte[] resultData = null;
		
		byte[] keyBytes = Convert.FromBase64String(key);
		if(et == EncyptType.ECB){
			resultData = DecyptECB (srcData, keyBytes);
		}
		
		return resultData;
	}


	private static byte[] Decypt(byte[] srcData, byte[] key, byte[] iv, EncyptType et)
	{
		byte[] resultData = null;
		
		if(et == EncyptType.ECB){
			resultData = DecyptECB (srcData, key);
		}
		
		return resultData;
	}
	
	
	/// <summary>
	/// Uses the same fixed IV as EncyptECB, so anything encrypted there decrypts here given the
	/// same key.
	/// </summary>
	private static byte[] DecyptECB(byte[] srcData, byte[] key){
		byte[] decytData = null;
		
		byte[] iv = new byte[8]{1, 2, 3, 4, 5, 6, 7, 8};
	
		decytData = Des3DecodeECB(key, iv, srcData);
		
		return decytData;
	}
	

	
	#endregion
}
