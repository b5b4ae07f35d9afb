/*
 * Maps integer color codes to short "#n" strings, and those strings to NGUI color tags. Several
 * codes share one string: green, cyan, tianqing and ngreen all use "#8", and each N-prefixed code
 * reuses its plain counterpart's string. GetNGUIColor(int) chains the two lookups.
 */
using Logic;

/// <summary>
/// 颜色定义
/// </summary>
public class ColorLPC
{
    // 颜色对应编码
    public const int NC_WHITE 		= 193;
    public const int NC_BLUE 		= 194;
    public const int NC_GOLD 		= 195;	
    public const int NC_GREEN 		= 196;
    public const int NC_DARKGOLDENROD	= 197;
    public const int NC_GRAY 		= 198;
    public const int NC_RED 		= 199;
    public const int NC_CYAN 		= 200;
	public const int NC_PURPLE 		= 201;
    public const int NC_TIANQING 	= 202;
    public const int NC_NRED 		= 203;
    public const int NC_NBLUE 		= 204;
    public const int NC_NGREEN 		= 205;
    public const int NC_NGOLD 		= 206;
    public const int NC_NWHITE 		= 207;
    public const int NC_NGRAY 		= 208;
	

    // 颜色对应字符串
    public const string STR_NC_WHITE		= "#1";
    public const string STR_NC_BLUE			= "#2";
    public const string STR_NC_GOLD			= "#3";
    public const string STR_NC_GREEN		= "#8";
    public const string STR_NC_DARKGOLDENROD= "#7";
    public const string STR_NC_GRAY			= "#6";
    public const string STR_NC_RED			= "#4";
    public const string STR_NC_CYAN			= "#8";
	public const string STR_NC_PURPLE		= "#5";
    public const string STR_NC_TIANQING		= "#8";
    public const string STR_NC_NRED			= "#4";
    public const string STR_NC_NBLUE		= "#2";
    public const string STR_NC_NGREEN		= "#8";
    public const string STR_NC_NGOLD		= "#3";
    public const string STR_NC_NWHITE		= "#1";
    public const string STR_NC_NGRAY		= "#6";
	
    public static string GetColorString(int color)
    {
        switch (color)
        {
            // Code 193 shares the default branch, so any unlisted code returns "#1".
            case 193:
            default:
                return ColorLPC.STR_NC_WHITE;
            case 194:
                return ColorLPC.STR_NC_BLUE;
            case 195:
                return ColorLPC.STR_NC_GOLD;
            case 196:
                return ColorLPC.STR_NC_GREEN;
            case 197:
                return ColorLPC.STR_NC_DARKGOLDENROD;
            case 198:
                return ColorLPC.STR_NC_GRAY;
            case 199:
                return ColorLPC.STR_NC_RED;
            case 200:
                return ColorLPC.STR_NC_CYAN;
			case 201:
				return ColorLPC.STR_NC_PURPLE;
            case 202:
                return ColorLPC.STR_NC_TIANQING;
            case 203:
                return ColorLPC.STR_NC_NRED;
            case 204:
                return ColorLPC.STR_NC_NBLUE;
            case 205:
                return ColorLPC.STR_NC_NGREEN;
            case 206:
                return ColorLPC.STR_NC_NGOLD;
            case 207:
                return ColorLPC.STR_NC_NWHITE;
            case 208:
                return ColorLPC.STR_NC_NGRAY;
        }
    }

    public static string GetNGUIColor(string color)
    {
        switch (color)
        {
            // Only seven strings are listed. "#8" gives green, while "#5" and any other string
            // fall through to white. String switch labels must be distinct, so each shared string
            // appears only once.
            case ColorLPC.STR_NC_WHITE:
            default:
                return NGUIColor.WHITE;
            case ColorLPC.STR_NC_BLUE:
                return NGUIColor.BLUE;
            case ColorLPC.STR_NC_GOLD:
                return NGUIColor.YELLOW;
            case ColorLPC.STR_NC_GREEN:
                return NGUIColor.GREEN;
            case ColorLPC.STR_NC_DARKGOLDENROD:
                return NGUIColor.DARKGOLDEN;
            case ColorLPC.STR_NC_GRAY:
                return NGUIColor.GRAY;
            case ColorLPC.STR_NC_RED:
                return NGUIColor.RED;
        }
    }

    public static string GetNGUIColor(int color)
    {
        // For example, NC_CYAN (200) becomes "#8" and then NGUIColor.GREEN, while NC_PURPLE (201)
        // becomes "#5" and then WHITE.
        return GetNGUIColor(GetColorString(color));
    }
}
