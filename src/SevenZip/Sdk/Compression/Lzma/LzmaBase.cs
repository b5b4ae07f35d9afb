// Stand-in for the part of the 7-Zip LZMA SDK that this folder lacks: what the LZMA encoder and
// decoder share (the range coder's adaptive bit probabilities, the coder state and the model sizes).
// The stream is the LZMA format: 5 property bytes (lc/lp/pb and the dictionary size) written
// beside it, then the range-coded literals, matches and repeated matches.
namespace SevenZip.Sdk.Compression.Lzma
{
    internal static class LzmaBase
    {
        public const int NumStates = 12;
        public const int MatchMinLen = 2;
        public const int LowLenBits = 3;
        public const int MidLenBits = 3;
        public const int HighLenBits = 8;
        public const int LowLenSymbols = 1 << LowLenBits;
        public const int MidLenSymbols = 1 << MidLenBits;
        public const int MatchMaxLen = MatchMinLen + LowLenSymbols + MidLenSymbols + (1 << HighLenBits) - 1;
        public const int LenToPosStates = 4;
        public const int PosSlotBits = 6;
        public const int StartPosModelIndex = 4;
        public const int EndPosModelIndex = 14;
        public const int FullDistances = 1 << (EndPosModelIndex >> 1);
        public const int AlignBits = 4;
        public const int MaxPosStates = 1 << 4;
        public const int ProbBits = 11;
        public const int ProbInit = 1 << (ProbBits - 1);
        public const int MoveBits = 5;
        public const uint TopValue = 1 << 24;

        public static ushort[] Probs(int count)
        {
            ushort[] p = new ushort[count];
            for (int i = 0; i < count; i++)
                p[i] = ProbInit;
            return p;
        }

        public static int AfterLiteral(int state) { return state < 4 ? 0 : state < 10 ? state - 3 : state - 6; }
        public static int AfterMatch(int state) { return state < 7 ? 7 : 10; }
        public static int AfterRep(int state) { return state < 7 ? 8 : 11; }
        public static int AfterShortRep(int state) { return state < 7 ? 9 : 11; }

        public static int LenToPosState(int len0) { return len0 < LenToPosStates - 1 ? len0 : LenToPosStates - 1; }
    }

    /// <summary>The probabilities of one length coder (matches and repeated matches each have one).</summary>
    internal class LenModel
    {
        public ushort[] choice = LzmaBase.Probs(2);
        public ushort[] low = LzmaBase.Probs(LzmaBase.MaxPosStates << LzmaBase.LowLenBits);
        public ushort[] mid = LzmaBase.Probs(LzmaBase.MaxPosStates << LzmaBase.MidLenBits);
        public ushort[] high = LzmaBase.Probs(1 << LzmaBase.HighLenBits);
    }
}
