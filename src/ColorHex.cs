/*
 * Packed 0xRRGGBB color constants with the same RGB values as the same-named NGUIColor tags, plus
 * converters to Unity colors and from ColorLPC codes.
 */
using Logic;

/// <summary>
/// 
/// ColorHex
/// </summary>
public class ColorHex{
	public const uint white = 0xD9D9D9;
	public const uint blue = 0x46BFB8;
	public const uint yellow = 0xFFC75A;
	public const uint red = 0xDF624D;
	public const uint violet = 0x7756D8;
	public const uint gray = 0x8E8E8E;
	public const uint darkGolden = 0xE4751B;
	public const uint green = 0xB6FF83;
	public const uint pink = 0xD64FB1;
	
	public static UnityEngine.Color GetColor(uint rgb)
    {
        // The shifts pull out one byte each. For example, 0xB6FF83 gives r 182, g 255 and b 131;
        // each is divided by 255, and alpha is fixed at 1.
        uint r = (rgb >> 16) & 0xff;
        uint g = (rgb >> 8) & 0xff;
        uint b = rgb & 0xff;
        return new UnityEngine.Color((float)r / 255.0f, (float)g / 255.0f, (float)b / 255.0f, 1.0f);
    }

    public static uint LPCColorToRGB(int lpcColor)
    {
        // Only five ColorLPC codes are mapped, and NC_GOLD maps to yellow. Any other code is
        // logged and falls back to white.
        if(lpcColor == ColorLPC.NC_WHITE) {
            return ColorHex.white;
        } else if(lpcColor == ColorLPC.NC_BLUE) {
            return ColorHex.blue;
        } else if (lpcColor == ColorLPC.NC_RED) {
            return ColorHex.red;
        } else if (lpcColor == ColorLPC.NC_GOLD) {
            return ColorHex.yellow;
        } else if (lpcColor == ColorLPC.NC_DARKGOLDENROD) {
            return ColorHex.darkGolden;
        } else {
            App.log.Print("undefine color");
            return ColorHex.white;
        }
    }
}
