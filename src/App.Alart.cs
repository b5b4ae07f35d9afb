using Logic;

public partial class App
{
    /// <summary>
    /// The alert shown to the player (AlartImpl puts it in the message queue).
    /// </summary>
    public static Alart alart = new AlartImpl();
}
