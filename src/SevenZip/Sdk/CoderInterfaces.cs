/*
 * Interfaces through which a coder reports progress in input and output sizes, and sets, writes or
 * receives its coder properties.
 */
namespace SevenZip.Sdk
{
    public interface ICodeProgress
    {
        void SetProgress(long inSize, long outSize);
    }

    interface ISetCoderProperties
    {
        void SetCoderProperties(CoderPropId[] propIDs, object[] properties);
    }

    interface IWriteCoderProperties
    {
        void WriteCoderProperties(System.IO.Stream outStream);
    }

    interface ISetDecoderProperties
    {
        void SetDecoderProperties(byte[] properties);
    }
}
