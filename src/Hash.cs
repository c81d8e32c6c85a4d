/*
 * Encrypts and decrypts strings with DES and makes MD5 hex digests. On encryption, UTF-8 text goes
 * through DES and comes out as Base64; decryption does the reverse. Both read the same two static
 * fields, so a string only decrypts correctly while those fields are unchanged. Any exception in
 * either method becomes an empty string.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
public static class Hash 
{

	private static string encryptKey = "KEY_HERE";
    private static string encryptIV = "IV__HERE";

	/// <summary>
    /// Encrypt DES
    /// </summary>
    /// <param name="encryptString">The inputed encrypt string</param>
    /// <returns>outputed encrypt string</returns>
    public static string EncryptDES(string encryptString)
    {
        try
        {
            // DES needs an 8-byte key and 8-byte IV. A shorter key string makes Substring throw,
            // and a wrong byte length makes CreateEncryptor throw; both end in the catch.
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = System.Text.Encoding.UTF8.GetBytes(encryptIV);
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptString);
            DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            // Pads and writes the last block; without it a trailing partial block would be lost.
            // For example, 5 input bytes become one 8-byte block, which is 12 Base64 characters.
            cStream.FlushFinalBlock();
            return Convert.ToBase64String(mStream.ToArray());
        }
        catch
        {
            // Even an empty input encrypts to one padded block, so an empty return here only means
            // a failure.
            return string.Empty;
        }
    }

    /// <summary>
    /// 解密DES
    /// </summary>
    /// <param name="decryptString">待解密的字符串</param>
    /// <returns>解密後的字符串</returns>
    public static string DecryptDES(string decryptString)
    {
        try
        {
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
            byte[] rgbIV = System.Text.Encoding.UTF8.GetBytes(encryptIV);
            // Text that is not Base64, or was made with another key, throws here or at
            // FlushFinalBlock and returns empty.
            byte[] inputByteArray = Convert.FromBase64String(decryptString);
            DESCryptoServiceProvider dcsp = new DESCryptoServiceProvider();
            MemoryStream mStream = new MemoryStream();
            CryptoStream cStream = new CryptoStream(mStream, dcsp.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
            cStream.Write(inputByteArray, 0, inputByteArray.Length);
            cStream.FlushFinalBlock();
            return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
        }
        catch
        {
            return string.Empty;
        }
    }

	public static string GetMd5Hash(string input)
	{
	    MD5CryptoServiceProvider md5=new MD5CryptoServiceProvider();
	    // Each char is cast to its low byte, so 'A' hashes as 0x41 and characters above U+00FF
	    // lose their high byte.
	    char[] dataToHash = input.ToCharArray ();
        byte[] data = new byte[dataToHash.Length];
        for(int i = 0;i < dataToHash.Length;i++){
        	data[i] = (byte)dataToHash[i];
        }
		byte[] data1 = md5.ComputeHash(data);
		System.Text.StringBuilder result=new System.Text.StringBuilder();
		for (int i=0;i<data1.Length;i++)
		{   
			// Two lowercase hex digits per byte, so the 16-byte digest gives 32 characters.
			result.Append(data1[i].ToString("x2"));   
		}
		return result.ToString(); 
	}
}
