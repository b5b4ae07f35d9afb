// Stand-in for the coder property ids of the 7-Zip LZMA SDK, which this folder lacks: the ids
// SevenFile passes to the LZMA encoder (Compression/Lzma/Encoder.cs, which hands the work to SharpCompress).
namespace SevenZip.Sdk
{
    public enum CoderPropId
    {
        DictionarySize,
        PosStateBits,
        LitContextBits,
        LitPosBits,
        Algorithm,
        NumFastBytes,
        MatchFinder,
        EndMarker
    }
}
