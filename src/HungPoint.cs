/// <summary>
/// String constants naming effect attachment points, such as bone, static and the centers.
/// </summary>
public class HungPoint{
	public const string SHOUC = "shouc";
	public const string SITE_CENTER = "sideCenter";
	public const string BATTLEFIELD_CENTER = "battleFieldCenter";	
	public const string STATIC = "static";
	public const string BONE = "bone";	
}
