// Stand-in for the part of the 7-Zip LZMA SDK that this folder lacks: the coder property ids that
// SevenFile passes to the LZMA encoder.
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
