// Stand-in for the LZMA decoder of the 7-Zip LZMA SDK, which this folder lacks: the members
// SevenFile.Decompress calls, handing the decompression to SharpCompress's LZMA decoder.
using System.IO;

namespace SevenZip.Sdk.Compression.Lzma
{
    public class Decoder : ISetDecoderProperties
    {
        private readonly SharpCompress.Compressors.LZMA.Decoder decoder = new SharpCompress.Compressors.LZMA.Decoder();

        public void SetDecoderProperties(byte[] properties)
        {
            decoder.SetDecoderProperties(properties);
        }

        /// <summary>Decodes until outSize bytes are out, or until the end marker when outSize is -1.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            decoder.Code(inStream, outStream, inSize, outSize, null);
        }
    }
}
