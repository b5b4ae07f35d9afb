public partial class App
{
    /// <summary>
    /// Logic.GameUtil, as WebUrlM names it.
    /// </summary>
    public class GameUtil : Logic.GameUtil
    {
    }
}
