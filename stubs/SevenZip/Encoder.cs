// Stand-in for the LZMA SDK's SevenZip.Compression.LZMA.Encoder: hands on to SharpCompress's LzmaStream.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Encoder
    {
        readonly LzmaEncoderProperties settings = new LzmaEncoderProperties();

        /// <summary>Writes the 5 LZMA property bytes; the caller writes the 8-byte size after them.</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            byte[] properties = new LzmaStream(settings, false, Stream.Null).Properties;
            outStream.Write(properties, 0, properties.Length);
        }

        /// <summary>Writes the compressed data of inStream (to its end) to outStream; no header and no end marker.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            long outStart = outStream.CanSeek ? outStream.Position : 0;
            long done = 0;
            var lzma = new LzmaStream(settings, false, outStream);
            byte[] buffer = new byte[81920];
            int n;
            while ((n = inStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                lzma.Write(buffer, 0, n);
                done += n;
                if (progress != null) progress.SetProgress(done, outStream.CanSeek ? outStream.Position - outStart : -1);
            }
            lzma.Dispose(); // finishes the compressed data; leaves outStream open
        }
    }
}
