public class ModelDirection
{
    
    /// @name Directions, clock-wise
    /// @{
    public const int EAST = 0;//东
    /// <summary>
    /// Directions step clockwise by one from EAST, so (d + 4) % 8 is the opposite direction. For
    /// example, EAST 0 gives WEST 4.
    /// </summary>
    public const int SOUTHEAST = 1;//东南
    public const int SOUTH = 2;//南
    public const int SOUTHWEST = 3;//西南
    public const int WEST = 4;//西
    public const int NORTHWEST = 5;//西北
    public const int NORTH = 6;//北
    public const int NORTHEAST = 7;//东北
    
    /// @}
}
