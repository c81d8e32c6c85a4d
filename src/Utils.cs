/*
 * Static helpers for three jobs. AddChild instantiates a prefab under a parent and resets its
 * local position and scale. Md5File returns a file's MD5 as lowercase hex. DecompressFileLZMA
 * decompresses an LZMA file whose header holds 5 property bytes followed by an 8-byte uncompressed
 * length.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
/// <summary>
/// 允许调用其他类的类
/// </summary>
public class Utils : MonoBehaviour {

    public static GameObject AddChild(GameObject child,GameObject parent)//添加预制
    {
        GameObject tem = Instantiate(child) as GameObject;
        tem.transform.parent = parent.transform;
        tem.transform.localPosition = Vector3.zero;
        tem.transform.localScale = Vector3.one;
        return tem;
    }

    public static string Md5File(string filePath)
    {
        try
        {
            FileStream fileStream = new FileStream(filePath, FileMode.Open);
            MD5 oMd5 = new MD5CryptoServiceProvider();
            byte[] arrHash = oMd5.ComputeHash(fileStream);
            fileStream.Close();
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < arrHash.Length; i++)
            {
                // "x2" gives two lowercase hex digits per byte, so a 16-byte hash becomes 32
                // characters.
                strBuilder.Append(arrHash[i].ToString("x2"));
            }

            return strBuilder.ToString();
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception that carries only the original message.
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }

    public static void DecompressFileLZMA(string inFile, string outFile)
    {
        SevenZip.Compression.LZMA.Decoder coder = new SevenZip.Compression.LZMA.Decoder();
        FileStream input = new FileStream(inFile, FileMode.Open);
        FileStream output = new FileStream(outFile, FileMode.Create);

        // Read the decoder properties 
        byte[] properties = new byte[5];
        input.Read(properties, 0, 5);

        // Read in the decompress file size.
        byte[] fileLengthBytes = new byte[8];
        input.Read(fileLengthBytes, 0, 8);
        // BitConverter reads in the machine's byte order, which is little-endian on common
        // platforms.
        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

        coder.SetDecoderProperties(properties);
        // The decoder reads from the stream's current position, which is just after the 13 header
        // bytes.
        coder.Code(input, output, input.Length, fileLength, null);
        output.Flush();
        output.Close();
        input.Close();
    }
}
