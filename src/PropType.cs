/// <summary>
/// Property merge kinds (none, boolean, weighted), plus bit flags 0x01 and 0x02 marking source or
/// target, which can be combined with OR.
/// </summary>
public class PropType
{
    public const int PROP_TYPE_NO_MERGE = 0;
    public const int PROP_TYPE_BOOL = 1;
    public const int PROP_TYPE_WEIGHT = 2;
    
    public const int PROP_FOR_SOURCE = 0x01; // for source
    public const int PROP_FOR_TARGET = 0x02; // for target
};
