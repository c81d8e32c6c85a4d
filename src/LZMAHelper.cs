/*
 * Packs and unpacks files in a small LZMA container using the SevenZip encoder and decoder.
 * Compress writes the coder properties, then the input length as 8 bytes, then the compressed
 * data. DeCompress reads the two headers back in that order and then decodes the rest.
 * CodeProgress wraps a delegate as a SevenZip progress sink.
 */
using System;
using System.IO;
using System.Text;

public class CodeProgress : SevenZip.ICodeProgress 
{
    public ProgressDelegate m_ProgressDelegate;
    public delegate void ProgressDelegate(long fileSize, long processSize);
    /// <summary>
    /// SetProgressPercent calls this delegate without a null check, so a null delegate makes it
    /// throw.
    /// </summary>
    public CodeProgress(ProgressDelegate del)
    {
        m_ProgressDelegate = del;
    }

    /// <summary>
    /// Progress reports that arrive here are discarded; only SetProgressPercent reaches the
    /// delegate.
    /// </summary>
    public void SetProgress(long inSize, long outSize)
    {
    }

    public void SetProgressPercent(long fileSize, long processSize)
    {
        m_ProgressDelegate(fileSize,processSize);
    }
}
  
public class LZMAHelper
{

    public static void Compress(string inpath, string outpath, CodeProgress progress)
    {

       
        SevenZip.Compression.LZMA.Encoder enCoder = new SevenZip.Compression.LZMA.Encoder();
        FileStream fsin = new FileStream(inpath, FileMode.Open);
        FileStream fsout = new FileStream(outpath, FileMode.Create);

        enCoder.WriteCoderProperties(fsout);    //Write LZMA Coder Properties
        // BitConverter writes this in the machine's byte order, and DeCompress reads the same 8
        // bytes back to learn the output size.
        fsout.Write(BitConverter.GetBytes(fsin.Length), 0, 8);  //Write the Original Length
        enCoder.Code(fsin, fsout, fsin.Length, -1, progress);
        fsout.Flush();
        fsout.Close();
        fsin.Close();

     
    }

    public static void DeCompress(string inpath, string outpath,CodeProgress progress)
    {
        SevenZip.Compression.LZMA.Decoder deCoder = new SevenZip.Compression.LZMA.Decoder();
        FileStream fsin = new FileStream(inpath, FileMode.Open);
        FileStream fsout = new FileStream(outpath, FileMode.Create);
        // Five bytes of coder properties come first, followed by the 8-byte length.
        int lppb = 5;
        byte[] properties = new byte[lppb];
        fsin.Read(properties, 0, properties.Length);

        byte[] leng = new byte[8];
        fsin.Read(leng, 0, 8);
        Int64 lenth = BitConverter.ToInt64(leng, 0);
        deCoder.SetDecoderProperties(properties);
        deCoder.Code(fsin, fsout, fsin.Length, lenth, progress);
        fsout.Flush();
        fsout.Close();
        fsin.Close();

    }
}
