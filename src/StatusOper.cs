/// <summary>
/// Status operation codes: 1 applies a status and 0 clears it.
/// </summary>
public class StatusOper
{
    public const int APPLY = 1;
    public const int CLEAR = 0;
}
