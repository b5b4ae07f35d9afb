/*
 * File compression helpers that log any exception and return false instead of throwing. SevenFile
 * writes an LZMA stream behind a 13-byte header: the 5 encoder property bytes, then the
 * uncompressed length as 8 little-endian bytes. Decompress reads that header back to configure the
 * decoder and learn how many bytes to produce. ZipDir packs directories and files into a zip
 * archive at best compression and extracts one, overwriting existing files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SevenZip.Sdk.Compression.Lzma;
using UnityEngine;

// IMPORTANT! must add System.core to linkers
using Ionic.Zip;

public class SevenFile
{
    public SevenFile() { }

    public static bool Compress(string srcFile, string dstFile)
    {
        try
        {
            if (File.Exists(dstFile))
                File.Delete(dstFile);

            using (FileStream inputStream = new FileStream(srcFile, FileMode.Open))
            using (FileStream outputStream = new FileStream(dstFile, FileMode.Create))
            {
                Encoder encoder = new Encoder();

                WriteLzmaProperties(encoder);
                encoder.WriteCoderProperties(outputStream);

                long fileSize = inputStream.Length;

                // Example: a 300-byte input writes 2C 01 00 00 00 00 00 00, lowest byte first.
                for (int i = 0; i < 8 ; ++i)
                    outputStream.WriteByte((byte)(fileSize >> (8 * i)));

                encoder.Code(inputStream, outputStream, inputStream.Length, -1, null);
                outputStream.Flush();

                outputStream.Close();
                inputStream.Close();
            }

            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }
    
    public static bool Decompress(string srcFile, string dstFile)
    {
        try
        {
            if (File.Exists(dstFile))
                File.Delete(dstFile);

            using (FileStream inputStream = new FileStream(srcFile, FileMode.Open))
            using (FileStream outputStream = new FileStream(dstFile, FileMode.Create))
            {
                Decoder decoder = new Decoder();

                long fileSize;
                long input_size = inputStream.Length - inputStream.Position;
                decoder.SetDecoderProperties(GetLzmaProperties(inputStream, out fileSize));
                decoder.Code(inputStream, outputStream, input_size, fileSize, null);
                outputStream.Flush();

                outputStream.Close();
                inputStream.Close();
            }

            return true;
        }
        catch (Exception e)
        {
            Debug.LogError(e);
            return false;
        }
    }

    // helping functions

    static void WriteLzmaProperties(SevenZip.Sdk.Compression.Lzma.Encoder encoder)
    {
        SevenZip.Sdk.CoderPropId[] propIDs = new SevenZip.Sdk.CoderPropId[]
					{
						SevenZip.Sdk.CoderPropId.DictionarySize,
						SevenZip.Sdk.CoderPropId.PosStateBits,
						SevenZip.Sdk.CoderPropId.LitContextBits,
						SevenZip.Sdk.CoderPropId.LitPosBits,
						SevenZip.Sdk.CoderPropId.Algorithm,
						SevenZip.Sdk.CoderPropId.NumFastBytes,
						SevenZip.Sdk.CoderPropId.MatchFinder,
						SevenZip.Sdk.CoderPropId.EndMarker
					};

        // Values pair with the IDs above by position: a 256 KiB dictionary (1 << 18), pb 2, lc 3,
        // lp 0, algorithm 2, 256 fast bytes, the bt4 match finder and no end marker. Without an
        // end marker, the decoder relies on the stored length to know where to stop.
        object[] properties = new object[]
					{
						(Int32)(1 << 18),
						(Int32)(2),
						(Int32)(3),
						(Int32)(0),
						(Int32)(2),
						(Int32)(256),
						"bt4",
						false
					};

        encoder.SetCoderProperties(propIDs, properties);
    }

    static byte[] GetLzmaProperties(Stream inStream, out long outSize)
    {
        byte[] properties = new byte[5];

        // A short read of either header part throws, which Decompress turns into a false result.
        if (inStream.Read(properties, 0, 5) != 5)
            throw (new Exception());

        outSize = 0;

        for (int i = 0; i < 8; i++)
        {
            int v = inStream.ReadByte();
            if (v < 0)
                throw (new Exception());

            // Since * binds tighter than &, the shift is 8 * i, and masking with 0xff leaves 0 to
            // 56 unchanged, so byte i lands in bits 8i to 8i+7.
            outSize |= ((long)(byte)v) << (8 * i & 0xff);
        }
        return properties;
    }
}


public class ZipDir {
	
	public ZipDir() {}
	
	public static bool Compress(string dstPath, List<string> dirs = null, List<string> files = null) {
		try {
			if(File.Exists(dstPath)) File.Delete(dstPath);
			// UTF-8 keeps non-ASCII file names intact in the archive, and Decompress reads entries
			// with the same encoding.
			using (var zip = new ZipFile(System.Text.Encoding.UTF8)) {
				zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
				if(dirs != null) {
					foreach(string dir in dirs) {
						zip.AddDirectory(dir);
					}
				}
				if(files != null) {
					zip.AddFiles(files);
				}
				zip.Save(dstPath);
			}
			return true;
		} catch ( Exception e) {
			Debug.LogError(e.ToString());
			return false;
		}
	}
	
	public static bool Decompress(string zipFile, string dstPath) {
		try {
			var read = new ReadOptions();
 			read.Encoding = System.Text.Encoding.UTF8;
			using (var zip = ZipFile.Read(zipFile, read)) {
				zip.ExtractAll( dstPath, ExtractExistingFileAction.OverwriteSilently);
			}
			return true;
		} catch ( Exception e) {
			Debug.LogError(e.ToString());
			return false;
		}
	}
	
}
