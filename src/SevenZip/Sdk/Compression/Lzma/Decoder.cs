// Stand-in for the part of the 7-Zip LZMA SDK that this folder lacks: the LZMA decoder that
// SevenFile.Decompress calls. It reads an LZMA stream and writes the bytes it codes, stopping after
// outSize bytes (or at the end marker when outSize is -1).
using System;
using System.IO;

namespace SevenZip.Sdk.Compression.Lzma
{
    public class Decoder : ISetDecoderProperties
    {
        private int lc;
        private int lp;
        private int pb;
        private uint dictionarySize;
        private bool hasProperties;

        // range decoder
        private Stream input;
        private uint range;
        private uint code;

        // output window (the last dictionarySize bytes)
        private Stream output;
        private byte[] window;
        private int windowPos;
        private int flushedPos;

        public void SetDecoderProperties(byte[] properties)
        {
            if (properties.Length < 5 || properties[0] >= 9 * 5 * 5)
                throw new ArgumentException("invalid LZMA properties");
            int d = properties[0];
            lc = d % 9;
            d /= 9;
            lp = d % 5;
            pb = d / 5;
            dictionarySize = BitConverter.ToUInt32(properties, 1);
            hasProperties = true;
        }

        public void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress)
        {
            if (!hasProperties)
                throw new InvalidOperationException("LZMA properties not set");
            input = inStream;
            output = outStream;
            int size = (int)Math.Max(Math.Min(dictionarySize, (uint)int.MaxValue), 1 << 12);
            if (outSize >= 0 && outSize < size)
                size = (int)Math.Max(outSize, 1);
            window = new byte[size];
            windowPos = 0;
            flushedPos = 0;

            if (ReadByte() != 0)
                throw new InvalidDataException("LZMA stream does not start with 0");
            range = 0xFFFFFFFF;
            code = 0;
            for (int i = 0; i < 4; i++)
                code = (code << 8) | ReadByte();

            ushort[] isMatch = LzmaBase.Probs(LzmaBase.NumStates << 4);
            ushort[] isRep = LzmaBase.Probs(LzmaBase.NumStates);
            ushort[] isRepG0 = LzmaBase.Probs(LzmaBase.NumStates);
            ushort[] isRepG1 = LzmaBase.Probs(LzmaBase.NumStates);
            ushort[] isRepG2 = LzmaBase.Probs(LzmaBase.NumStates);
            ushort[] isRep0Long = LzmaBase.Probs(LzmaBase.NumStates << 4);
            ushort[] posSlot = LzmaBase.Probs(LzmaBase.LenToPosStates << LzmaBase.PosSlotBits);
            ushort[] posSpec = LzmaBase.Probs(LzmaBase.FullDistances - LzmaBase.EndPosModelIndex + 1);
            ushort[] align = LzmaBase.Probs(1 << LzmaBase.AlignBits);
            ushort[] literal = LzmaBase.Probs(0x300 << (lc + lp));
            LenModel lenModel = new LenModel();
            LenModel repLenModel = new LenModel();

            int posMask = (1 << pb) - 1;
            int lpMask = (1 << lp) - 1;
            int state = 0;
            uint rep0 = 0, rep1 = 0, rep2 = 0, rep3 = 0;
            long pos = 0;
            byte prev = 0;

            while (outSize < 0 || pos < outSize)
            {
                int posState = (int)pos & posMask;
                if (DecodeBit(isMatch, (state << 4) + posState) == 0)
                {
                    int b = 0x300 * ((((int)pos & lpMask) << lc) + (prev >> (8 - lc)));
                    int sym = 1;
                    if (state >= 7)
                    {
                        int matchByte = GetByte(rep0 + 1);
                        while (sym < 0x100)
                        {
                            int matchBit = (matchByte >> 7) & 1;
                            matchByte <<= 1;
                            int bit = DecodeBit(literal, b + ((1 + matchBit) << 8) + sym);
                            sym = (sym << 1) | bit;
                            if (bit != matchBit)
                                break;
                        }
                    }
                    while (sym < 0x100)
                        sym = (sym << 1) | DecodeBit(literal, b + sym);
                    prev = (byte)sym;
                    PutByte(prev);
                    state = LzmaBase.AfterLiteral(state);
                    pos++;
                    continue;
                }

                int len;
                if (DecodeBit(isRep, state) == 1)
                {
                    if (pos == 0)
                        throw new InvalidDataException("LZMA repeat before any byte");
                    if (DecodeBit(isRepG0, state) == 0)
                    {
                        if (DecodeBit(isRep0Long, (state << 4) + posState) == 0)
                        {
                            state = LzmaBase.AfterShortRep(state);
                            prev = GetByte(rep0 + 1);
                            PutByte(prev);
                            pos++;
                            continue;
                        }
                    }
                    else
                    {
                        uint dist;
                        if (DecodeBit(isRepG1, state) == 0)
                        {
                            dist = rep1;
                        }
                        else
                        {
                            if (DecodeBit(isRepG2, state) == 0)
                            {
                                dist = rep2;
                            }
                            else
                            {
                                dist = rep3;
                                rep3 = rep2;
                            }
                            rep2 = rep1;
                        }
                        rep1 = rep0;
                        rep0 = dist;
                    }
                    len = DecodeLen(repLenModel, posState);
                    state = LzmaBase.AfterRep(state);
                }
                else
                {
                    rep3 = rep2;
                    rep2 = rep1;
                    rep1 = rep0;
                    len = DecodeLen(lenModel, posState);
                    state = LzmaBase.AfterMatch(state);
                    int slot = DecodeTree(posSlot, LzmaBase.LenToPosState(len) << LzmaBase.PosSlotBits, LzmaBase.PosSlotBits);
                    if (slot < LzmaBase.StartPosModelIndex)
                    {
                        rep0 = (uint)slot;
                    }
                    else
                    {
                        int footerBits = (slot >> 1) - 1;
                        rep0 = (uint)((2 | (slot & 1)) << footerBits);
                        if (slot < LzmaBase.EndPosModelIndex)
                        {
                            rep0 += DecodeReverse(posSpec, (int)rep0 - slot, footerBits);
                        }
                        else
                        {
                            rep0 += DecodeDirect(footerBits - LzmaBase.AlignBits) << LzmaBase.AlignBits;
                            rep0 += DecodeReverse(align, 0, LzmaBase.AlignBits);
                            if (rep0 == 0xFFFFFFFF)
                                break; // end marker
                        }
                    }
                    if (rep0 >= pos || rep0 >= window.Length)
                        throw new InvalidDataException("LZMA distance beyond the data");
                }

                len += LzmaBase.MatchMinLen;
                if (outSize >= 0 && len > outSize - pos)
                    throw new InvalidDataException("LZMA match runs past the end");
                for (int i = 0; i < len; i++)
                    PutByte(GetByte(rep0 + 1));
                prev = GetByte(1);
                pos += len;
            }
            Flush();
        }

        private uint ReadByte()
        {
            int b = input.ReadByte();
            if (b < 0)
                throw new EndOfStreamException("LZMA stream ends early");
            return (uint)b;
        }

        private int DecodeBit(ushort[] probs, int index)
        {
            uint p = probs[index];
            uint bound = (range >> LzmaBase.ProbBits) * p;
            int bit;
            if (code < bound)
            {
                range = bound;
                probs[index] = (ushort)(p + (((1u << LzmaBase.ProbBits) - p) >> LzmaBase.MoveBits));
                bit = 0;
            }
            else
            {
                range -= bound;
                code -= bound;
                probs[index] = (ushort)(p - (p >> LzmaBase.MoveBits));
                bit = 1;
            }
            if (range < LzmaBase.TopValue)
            {
                range <<= 8;
                code = (code << 8) | ReadByte();
            }
            return bit;
        }

        private uint DecodeDirect(int count)
        {
            uint result = 0;
            for (int i = 0; i < count; i++)
            {
                range >>= 1;
                uint bit = 0;
                if (code >= range)
                {
                    code -= range;
                    bit = 1;
                }
                result = (result << 1) | bit;
                if (range < LzmaBase.TopValue)
                {
                    range <<= 8;
                    code = (code << 8) | ReadByte();
                }
            }
            return result;
        }

        /// <summary>A symbol of numBits bits, high bit first, through the tree of probabilities at b.</summary>
        private int DecodeTree(ushort[] probs, int b, int numBits)
        {
            int m = 1;
            for (int i = 0; i < numBits; i++)
                m = (m << 1) | DecodeBit(probs, b + m);
            return m - (1 << numBits);
        }

        /// <summary>A symbol of numBits bits, low bit first, through the tree of probabilities at b.</summary>
        private uint DecodeReverse(ushort[] probs, int b, int numBits)
        {
            int m = 1;
            uint sym = 0;
            for (int i = 0; i < numBits; i++)
            {
                int bit = DecodeBit(probs, b + m);
                m = (m << 1) | bit;
                sym |= (uint)bit << i;
            }
            return sym;
        }

        private int DecodeLen(LenModel model, int posState)
        {
            if (DecodeBit(model.choice, 0) == 0)
                return DecodeTree(model.low, posState << LzmaBase.LowLenBits, LzmaBase.LowLenBits);
            if (DecodeBit(model.choice, 1) == 0)
                return LzmaBase.LowLenSymbols + DecodeTree(model.mid, posState << LzmaBase.MidLenBits, LzmaBase.MidLenBits);
            return LzmaBase.LowLenSymbols + LzmaBase.MidLenSymbols + DecodeTree(model.high, 0, LzmaBase.HighLenBits);
        }

        /// <summary>The byte written distance bytes back (1 is the last one).</summary>
        private byte GetByte(uint distance)
        {
            int i = windowPos - (int)distance;
            if (i < 0)
                i += window.Length;
            return window[i];
        }

        private void PutByte(byte b)
        {
            window[windowPos++] = b;
            if (windowPos == window.Length)
            {
                Flush();
                windowPos = 0;
                flushedPos = 0;
            }
        }

        private void Flush()
        {
            output.Write(window, flushedPos, windowPos - flushedPos);
            flushedPos = windowPos;
        }
    }
}
