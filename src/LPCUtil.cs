using Logic.LPC;

/// <summary>
/// Operations on LPC values as the server's LPC language has them.
/// </summary>
public static class LPCUtil
{
    /// <summary>
    /// mapping1 + mapping2: a new mapping with the entries of both, those of mapping2 winning on
    /// the same key. Neither argument is changed.
    /// </summary>
    public static LPCValue MappingAdd(LPCMapping mapping1, LPCMapping mapping2)
    {
        LPCValue result = LPCValueFactory.CreateMapping();
        CopyInto(result.AsMapping, mapping1);
        CopyInto(result.AsMapping, mapping2);
        return result;
    }

    // Keys are ints or strings.
    static void CopyInto(LPCMapping to, LPCMapping from)
    {
        foreach (object key in from.Keys)
        {
            if (key is int)
                to[(int)key] = from[(int)key];
            else
                to[(string)key] = from[(string)key];
        }
    }
}
