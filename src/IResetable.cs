/// <summary>
/// Contract for any object that offers a parameterless Reset method.
/// </summary>
public interface IResetable
{
    void Reset();
}
