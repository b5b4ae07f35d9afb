/// <summary>
/// Contract for a waitable operation that reports completion and exposes an Error method.
/// </summary>
public interface IYYieldInstruction
{
    bool IsFinished();
    void Error();
}
