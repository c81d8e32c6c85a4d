// Stand-in for the LZMA SDK's SevenZip.Compression.LZMA.Decoder: hands on to SharpCompress's LzmaStream.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Compression.LZMA
{
    public class Decoder
    {
        byte[] properties;

        /// <summary>Takes the 5 LZMA property bytes read from the file's start.</summary>
        public void SetDecoderProperties(byte[] properties) { this.properties = properties; }

        /// <summary>
        /// Decodes outSize bytes from inStream (placed after the 13-byte header) into outStream.
        /// inSize is not used: the callers pass the whole file's length, header included.
        /// </summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            var lzma = new LzmaStream(properties, inStream, -1, outSize);
            long inStart = inStream.CanSeek ? inStream.Position : 0;
            long done = 0;
            byte[] buffer = new byte[81920];
            int n;
            while ((n = lzma.Read(buffer, 0, buffer.Length)) > 0)
            {
                outStream.Write(buffer, 0, n);
                done += n;
                if (progress != null) progress.SetProgress(inStream.CanSeek ? inStream.Position - inStart : -1, done);
            }
            // lzma is not disposed: that would close inStream, which the caller closes itself.
        }
    }
}
