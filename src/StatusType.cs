/// <summary>
/// Status change codes: 1 means apply and 0 means clear.
/// </summary>
public class StatusType {
	public const int APPLY = 1;
	public const int CLEAR = 0;
}
