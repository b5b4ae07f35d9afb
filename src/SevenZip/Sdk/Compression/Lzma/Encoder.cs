// Stand-in for the LZMA encoder of the 7-Zip LZMA SDK, which this folder lacks: the members
// SevenFile.Compress calls, handing the compression to SharpCompress's LzmaStream.
// SharpCompress takes the dictionary size, the fast bytes and the end marker; it always codes with
// lc 3, lp 0, pb 2 and a bt4 match finder, the values SevenFile passes for the other ids.
using System.IO;
using SharpCompress.Compressors.LZMA;

namespace SevenZip.Sdk.Compression.Lzma
{
    public class Encoder : ISetCoderProperties, IWriteCoderProperties
    {
        private int dictionarySize = 1 << 22;
        private int numFastBytes = 32;
        private bool writeEndMarker;

        public void SetCoderProperties(CoderPropId[] propIDs, object[] properties)
        {
            for (int i = 0; i < propIDs.Length; i++)
            {
                if (propIDs[i] == CoderPropId.DictionarySize)
                    dictionarySize = (int)properties[i];
                else if (propIDs[i] == CoderPropId.NumFastBytes)
                    numFastBytes = (int)properties[i];
                else if (propIDs[i] == CoderPropId.EndMarker)
                    writeEndMarker = (bool)properties[i];
            }
        }

        private LzmaEncoderProperties EncoderProperties()
        {
            return new LzmaEncoderProperties(writeEndMarker, dictionarySize, numFastBytes);
        }

        /// <summary>Writes the 5 property bytes (lc/lp/pb, then the dictionary size) that begin an .lzma file.</summary>
        public void WriteCoderProperties(Stream outStream)
        {
            byte[] properties = new LzmaStream(EncoderProperties(), false, Stream.Null).Properties;
            outStream.Write(properties, 0, properties.Length);
        }

        /// <summary>Writes the LZMA stream of the rest of inStream, without the properties.</summary>
        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            using (LzmaStream lzma = new LzmaStream(EncoderProperties(), false, outStream))
                inStream.CopyTo(lzma);
        }
    }
}
