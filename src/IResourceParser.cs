/// <summary>
/// Contract that maps a resource name string to another string.
/// </summary>
public interface IResourceParser
{
     string Parse(string name);
}
