/// <summary>
/// A mutable 2D point with float coordinates used for map cells, with value equality and
/// component-wise operators that each return a new instance.
/// </summary>
public class LogicPos
{
    public float x, y;

    public LogicPos(float x, float y)
    {
        this.x = x;
        this.y = y;
    }

	public static LogicPos Zero {
		get {
			return new LogicPos(0,0);
		}
	}

    public LogicPos Round
    {
        // Casting truncates toward zero, so (2.7, -1.5) becomes (2, -1) rather than the nearest or
        // lower cell.
        get { return new LogicPos((int)x, (int)y); }
    }

    public override bool Equals(object to)
    {
        LogicPos target = to as LogicPos;
        if (target == null)
            return false;

        return this.x == target.x && this.y == target.y;
    }

    public override int GetHashCode()
    {
        // Points that are equal under Equals get the same hash, for example (3,5) gives 30005;
        // distinct points can still collide.
        return (int)(x * 10000 + y);
    }

    public override string ToString()
    {
        return string.Format("({0},{1})", x, y);
    }

    public static LogicPos operator + (LogicPos pt1, LogicPos pt2)
	{
		return new LogicPos(pt1.x + pt2.x,pt1.y + pt2.y); 
	}

    public static LogicPos operator -(LogicPos pt)
    {
        return new LogicPos(-pt.x, -pt.y);
    }

    public static LogicPos operator *(LogicPos pt1, LogicPos pt2)
    {
        return new LogicPos(pt1.x * pt2.x, pt1.y * pt2.y);
    }

    public static LogicPos operator /(LogicPos pt1, LogicPos pt2)
    {
        return new LogicPos(pt1.x / pt2.x, pt1.y / pt2.y);
    }

    public static LogicPos operator -(LogicPos pt1, LogicPos pt2)
    {
        return new LogicPos(pt1.x - pt2.x, pt1.y - pt2.y);
    }
}
