/*
 * Zlib-style flush modes, compression strategies and whether a stream compresses or decompresses.
 */
namespace BestHTTP.Decompression.Zlib
{
    public enum FlushType 
    {
        /// <summary>
        /// None is zero, so an unset FlushType means no flush; Finish is the highest.
        /// </summary>
        None = 0,
        Partial = 1, 
        Sync = 2, 
        Full = 3, 
        Finish = 4
    };

    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2,
    }

    public enum CompressionMode
    {
        Compress = 0,
        Decompress = 1,
    }
}
