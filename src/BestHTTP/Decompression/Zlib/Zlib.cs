/*
 * Internal results a deflate block step can report, and the store, fast and slow deflate variants.
 */
namespace BestHTTP.Decompression.Zlib
{
    internal enum BlockState
    {
        NeedMore, BlockDone, FinishStarted, FinishDone
    }

    internal enum DeflateFlavor
    {
        Store, Fast, Slow
    }
}
