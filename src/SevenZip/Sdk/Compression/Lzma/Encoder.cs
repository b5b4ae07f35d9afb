// Stand-in for the part of the 7-Zip LZMA SDK that this folder lacks: the LZMA encoder that
// SevenFile.Compress calls. It writes a standard LZMA stream that any LZMA decoder reads. Matches
// are found greedily through hash chains of 3-byte prefixes within the dictionary (the "match
// finder" and "algorithm" properties are kept but choose nothing else), and a match at the last
// distance is coded as a repeat.
using System;
using System.IO;

namespace SevenZip.Sdk.Compression.Lzma
{
    public class Encoder : ISetCoderProperties, IWriteCoderProperties
    {
        private const int HashBits = 16;
        private const int MaxChain = 48;

        private uint dictionarySize = 1 << 22;
        private int lc = 3;
        private int lp = 0;
        private int pb = 2;
        private int numFastBytes = 32;
        private bool writeEndMarker;
        private int algorithm = 2;
        private string matchFinder = "bt4";

        // range encoder
        private Stream output;
        private ulong low;
        private uint range;
        private byte cache;
        private long cacheSize;

        private ushort[] isMatch, isRep, isRepG0, isRepG1, isRepG2, isRep0Long, posSlot, posSpec, align, literal;
        private LenModel lenModel, repLenModel;

        public void SetCoderProperties(CoderPropId[] propIDs, object[] properties)
        {
            for (int i = 0; i < propIDs.Length; i++)
            {
                object v = properties[i];
                switch (propIDs[i])
                {
                    case CoderPropId.DictionarySize:
                        int d = (int)v;
                        if (d < 1 << 12 || d > 1 << 30)
                            throw new ArgumentException("dictionary size out of range");
                        dictionarySize = (uint)d;
                        break;
                    case CoderPropId.PosStateBits:
                        pb = Check((int)v, 4);
                        break;
                    case CoderPropId.LitContextBits:
                        lc = Check((int)v, 8);
                        break;
                    case CoderPropId.LitPosBits:
                        lp = Check((int)v, 4);
                        break;
                    case CoderPropId.Algorithm:
                        algorithm = (int)v;
                        break;
                    case CoderPropId.NumFastBytes:
                        int n = (int)v;
                        if (n < 5 || n > LzmaBase.MatchMaxLen)
                            throw new ArgumentException("fast bytes out of range");
                        numFastBytes = n;
                        break;
                    case CoderPropId.MatchFinder:
                        matchFinder = (string)v;
                        break;
                    case CoderPropId.EndMarker:
                        writeEndMarker = (bool)v;
                        break;
                    default:
                        throw new ArgumentException("unknown coder property " + propIDs[i]);
                }
            }
        }

        private static int Check(int value, int max)
        {
            if (value < 0 || value > max)
                throw new ArgumentException("coder property out of range");
            return value;
        }

        public void WriteCoderProperties(Stream outStream)
        {
            outStream.WriteByte((byte)((pb * 5 + lp) * 9 + lc));
            for (int i = 0; i < 4; i++)
                outStream.WriteByte((byte)(dictionarySize >> (8 * i)));
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            MemoryStream buffer = new MemoryStream();
            inStream.CopyTo(buffer);
            byte[] data = buffer.ToArray();

            output = outStream;
            low = 0;
            range = 0xFFFFFFFF;
            cache = 0;
            cacheSize = 1;
            isMatch = LzmaBase.Probs(LzmaBase.NumStates << 4);
            isRep = LzmaBase.Probs(LzmaBase.NumStates);
            isRepG0 = LzmaBase.Probs(LzmaBase.NumStates);
            isRepG1 = LzmaBase.Probs(LzmaBase.NumStates);
            isRepG2 = LzmaBase.Probs(LzmaBase.NumStates);
            isRep0Long = LzmaBase.Probs(LzmaBase.NumStates << 4);
            posSlot = LzmaBase.Probs(LzmaBase.LenToPosStates << LzmaBase.PosSlotBits);
            posSpec = LzmaBase.Probs(LzmaBase.FullDistances - LzmaBase.EndPosModelIndex + 1);
            align = LzmaBase.Probs(1 << LzmaBase.AlignBits);
            literal = LzmaBase.Probs(0x300 << (lc + lp));
            lenModel = new LenModel();
            repLenModel = new LenModel();

            int[] head = new int[1 << HashBits];
            int[] chain = new int[data.Length];
            for (int i = 0; i < head.Length; i++)
                head[i] = -1;

            int posMask = (1 << pb) - 1;
            int lpMask = (1 << lp) - 1;
            int state = 0;
            uint rep0 = 0;
            int pos = 0;
            while (pos < data.Length)
            {
                int posState = pos & posMask;
                int maxLen = Math.Min(numFastBytes, data.Length - pos);

                // the match at the last distance, then the longest in the dictionary
                int repLen = pos > (int)rep0 ? MatchLength(data, pos, pos - (int)rep0 - 1, maxLen) : 0;
                int bestLen = 0;
                int bestDist = 0;
                if (pos + 2 < data.Length)
                {
                    int h = Hash(data, pos);
                    int tries = MaxChain;
                    for (int c = head[h]; c >= 0 && tries-- > 0 && pos - c <= dictionarySize; c = chain[c])
                    {
                        int len = MatchLength(data, pos, c, maxLen);
                        if (len > bestLen)
                        {
                            bestLen = len;
                            bestDist = pos - c - 1;
                            if (len == maxLen)
                                break;
                        }
                    }
                }
                if (bestLen == 3 && bestDist >= 1 << 14)
                    bestLen = 0; // a far 3-byte match costs more than its literals

                int step;
                if (repLen >= LzmaBase.MatchMinLen && repLen + 1 >= bestLen)
                {
                    EncodeBit(isMatch, (state << 4) + posState, 1);
                    EncodeBit(isRep, state, 1);
                    EncodeBit(isRepG0, state, 0);
                    EncodeBit(isRep0Long, (state << 4) + posState, 1);
                    EncodeLen(repLenModel, repLen - LzmaBase.MatchMinLen, posState);
                    state = LzmaBase.AfterRep(state);
                    step = repLen;
                }
                else if (bestLen >= 3)
                {
                    EncodeBit(isMatch, (state << 4) + posState, 1);
                    EncodeBit(isRep, state, 0);
                    EncodeLen(lenModel, bestLen - LzmaBase.MatchMinLen, posState);
                    EncodeDistance((uint)bestDist, bestLen - LzmaBase.MatchMinLen);
                    state = LzmaBase.AfterMatch(state);
                    rep0 = (uint)bestDist;
                    step = bestLen;
                }
                else
                {
                    EncodeBit(isMatch, (state << 4) + posState, 0);
                    byte prev = pos > 0 ? data[pos - 1] : (byte)0;
                    int b = 0x300 * (((pos & lpMask) << lc) + (prev >> (8 - lc)));
                    if (state >= 7)
                        EncodeMatchedLiteral(b, data[pos], pos > (int)rep0 ? data[pos - (int)rep0 - 1] : (byte)0);
                    else
                        EncodeTree(literal, b, 8, data[pos]);
                    state = LzmaBase.AfterLiteral(state);
                    step = 1;
                }

                for (int i = 0; i < step; i++, pos++)
                {
                    if (pos + 2 < data.Length)
                    {
                        int h = Hash(data, pos);
                        chain[pos] = head[h];
                        head[h] = pos;
                    }
                }
                if (progress != null)
                    progress.SetProgress(pos, output.Position);
            }

            if (writeEndMarker)
            {
                int posState = pos & posMask;
                EncodeBit(isMatch, (state << 4) + posState, 1);
                EncodeBit(isRep, state, 0);
                EncodeLen(lenModel, 0, posState);
                EncodeDistance(0xFFFFFFFF, 0);
            }
            for (int i = 0; i < 5; i++)
                ShiftLow();
        }

        private static int Hash(byte[] data, int pos)
        {
            int v = data[pos] | (data[pos + 1] << 8) | (data[pos + 2] << 16);
            return (int)(((uint)v * 2654435761u) >> (32 - HashBits));
        }

        private static int MatchLength(byte[] data, int pos, int from, int maxLen)
        {
            int len = 0;
            while (len < maxLen && data[from + len] == data[pos + len])
                len++;
            return len;
        }

        private void EncodeMatchedLiteral(int b, byte value, byte matchByte)
        {
            int context = 1;
            bool same = true;
            for (int i = 7; i >= 0; i--)
            {
                int bit = (value >> i) & 1;
                int index = context;
                if (same)
                {
                    int matchBit = (matchByte >> i) & 1;
                    index += (1 + matchBit) << 8;
                    same = matchBit == bit;
                }
                EncodeBit(literal, b + index, bit);
                context = (context << 1) | bit;
            }
        }

        private void EncodeLen(LenModel model, int len0, int posState)
        {
            if (len0 < LzmaBase.LowLenSymbols)
            {
                EncodeBit(model.choice, 0, 0);
                EncodeTree(model.low, posState << LzmaBase.LowLenBits, LzmaBase.LowLenBits, len0);
                return;
            }
            EncodeBit(model.choice, 0, 1);
            len0 -= LzmaBase.LowLenSymbols;
            if (len0 < LzmaBase.MidLenSymbols)
            {
                EncodeBit(model.choice, 1, 0);
                EncodeTree(model.mid, posState << LzmaBase.MidLenBits, LzmaBase.MidLenBits, len0);
                return;
            }
            EncodeBit(model.choice, 1, 1);
            EncodeTree(model.high, 0, LzmaBase.HighLenBits, len0 - LzmaBase.MidLenSymbols);
        }

        private void EncodeDistance(uint dist, int len0)
        {
            int slot;
            if (dist < LzmaBase.StartPosModelIndex)
            {
                slot = (int)dist;
            }
            else
            {
                int n = 31;
                while ((dist >> n) == 0)
                    n--;
                slot = (n << 1) | (int)((dist >> (n - 1)) & 1);
            }
            EncodeTree(posSlot, LzmaBase.LenToPosState(len0) << LzmaBase.PosSlotBits, LzmaBase.PosSlotBits, slot);
            if (slot < LzmaBase.StartPosModelIndex)
                return;
            int footerBits = (slot >> 1) - 1;
            uint start = (uint)((2 | (slot & 1)) << footerBits);
            uint reduced = dist - start;
            if (slot < LzmaBase.EndPosModelIndex)
            {
                EncodeReverse(posSpec, (int)start - slot, footerBits, reduced);
                return;
            }
            EncodeDirect(reduced >> LzmaBase.AlignBits, footerBits - LzmaBase.AlignBits);
            EncodeReverse(align, 0, LzmaBase.AlignBits, reduced & ((1 << LzmaBase.AlignBits) - 1));
        }

        private void EncodeTree(ushort[] probs, int b, int numBits, int symbol)
        {
            int m = 1;
            for (int i = numBits - 1; i >= 0; i--)
            {
                int bit = (symbol >> i) & 1;
                EncodeBit(probs, b + m, bit);
                m = (m << 1) | bit;
            }
        }

        private void EncodeReverse(ushort[] probs, int b, int numBits, uint symbol)
        {
            int m = 1;
            for (int i = 0; i < numBits; i++)
            {
                int bit = (int)(symbol & 1);
                symbol >>= 1;
                EncodeBit(probs, b + m, bit);
                m = (m << 1) | bit;
            }
        }

        private void EncodeBit(ushort[] probs, int index, int bit)
        {
            uint p = probs[index];
            uint bound = (range >> LzmaBase.ProbBits) * p;
            if (bit == 0)
            {
                range = bound;
                probs[index] = (ushort)(p + (((1u << LzmaBase.ProbBits) - p) >> LzmaBase.MoveBits));
            }
            else
            {
                low += bound;
                range -= bound;
                probs[index] = (ushort)(p - (p >> LzmaBase.MoveBits));
            }
            while (range < LzmaBase.TopValue)
            {
                range <<= 8;
                ShiftLow();
            }
        }

        private void EncodeDirect(uint value, int numBits)
        {
            for (int i = numBits - 1; i >= 0; i--)
            {
                range >>= 1;
                if (((value >> i) & 1) == 1)
                    low += range;
                while (range < LzmaBase.TopValue)
                {
                    range <<= 8;
                    ShiftLow();
                }
            }
        }

        /// <summary>Writes the top byte of low, holding back 0xFF bytes until a carry is known.</summary>
        private void ShiftLow()
        {
            if ((uint)low < 0xFF000000u || (low >> 32) != 0)
            {
                byte carry = (byte)(low >> 32);
                byte b = cache;
                do
                {
                    output.WriteByte((byte)(b + carry));
                    b = 0xFF;
                }
                while (--cacheSize != 0);
                cache = (byte)((uint)low >> 24);
            }
            cacheSize++;
            low = (low & 0x00FFFFFF) << 8;
        }
    }
}
