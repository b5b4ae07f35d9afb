/*
 * Static helpers build portrait text and rows from the current user's data and the portrait config
 * table. GetPropDesc parses a serialized attribute string into an LPC array and appends one
 * description line per entry after a color prefix. GetMyId and GetMyPorLimitTime read the first
 * and second elements of the user's "user_portrait_info" array, and each returns 0 unless that
 * array has at least two entries. GetMyCurPorName colors a configured portrait name, and
 * GetMyPorRow builds a row from the user's style.
 */
using UnityEngine;
using Logic.LPC;

namespace Logic {
    /**
     * 玩家头像logic
     */
    public class PortraitM : MonoBehaviour {
        public const int GMPortraitID = 30065;
        
        public static string GetPropDesc(string attrib, string colorName) {
            // Null or empty input returns empty without the color prefix; a string that does not
            // restore to an array returns colorName alone.
            if (string.IsNullOrEmpty(attrib)) return string.Empty;
            LPCValue lpc_attrib = LPCRestoreString.RestoreFromString(attrib);
            string prop_desc = colorName;
            if (lpc_attrib != null && lpc_attrib.IsArray) {
                for (int i = 0; i < lpc_attrib.AsArray.Count; ++i) {
                    LPCValue lpc_prop = lpc_attrib.AsArray[i];
                    if (lpc_prop != null) {
                        // Each non-null entry adds its description and a newline, so any nonempty
                        // result ends with a trailing newline.
                        prop_desc += PropM.GetPropDesc(lpc_prop) + "\n"; //每个属性加一行
                    }
                }
            }
            return prop_desc;
        }
        
        public static string GetStyleDesc(int style) {
            switch (style) {
                case 1: {
                    return L.PortraitM_1;
                }
                case 2: {
                    return L.PortraitM_2;
                }
                case 3: {
                    return L.PortraitM_3;
                }
                case 4: {
                    return L.PortraitM_4;
                }
                case 5: {
                    return L.PortraitM_5;
                }
                // Any style outside 1 to 5, including 0, gives an empty string, which GetMyPorRow
                // then stores in column 7.
                default: {
                    return string.Empty;
                }
            }
        }
        
        public static int GetMyId() {
            LPCValue lvUserPortraitInfo = ME.user.Query("user_portrait_info");
            // At least two elements are required even though only index 0 is read, so a
            // one-element array gives 0.
            if (lvUserPortraitInfo != null && lvUserPortraitInfo.IsArray && lvUserPortraitInfo.AsArray.Count > 1) {
                return lvUserPortraitInfo.AsArray[0].AsInt;
            }
            return 0;
        }
        
        public static int GetMyPorLimitTime() {
            LPCValue lvUserPortraitInfo = ME.user.Query("user_portrait_info");
            if (lvUserPortraitInfo != null && lvUserPortraitInfo.IsArray && lvUserPortraitInfo.AsArray.Count > 1) {
                return lvUserPortraitInfo.AsArray[1].AsInt;
            }
            return 0;
        }
        
        public static string GetMyCurPorName(int id) {
            IRow row = GameConfig_portrait.instance.FindByKey("id", id);
            if (row != null) {
                string color = ColorLPC.GetNGUIColor(ColorLPC.GetColorString(row.Query<int>("color")));
                // The trailing [-] closes the color tag opened by the prefix, so the color covers
                // only the name.
                return string.Format("{0}{1}[-]", color, row.Query<string>("name"));
            }
            return string.Empty;
        }
        
        public static IRow GetMyPorRow() {
            int style = ME.user.QueryAttrib("style");
            // Builds a new row and fills it by column index instead of looking up an id; column 1
            // holds the style.
            IRow row = GameConfig_portrait.instance.NewRow();
            row.Set(0, LPCValueFactory.Create(0));
            row.Set(1, LPCValueFactory.Create(style));
            row.Set(2, LPCValueFactory.Create(PlayerStyle.DescCN(style)));
            row.Set(3, LPCValueFactory.Create(193));
            row.Set(4, LPCValueFactory.Create(string.Empty));
            row.Set(5, LPCValueFactory.Create(0));
            row.Set(6, LPCValueFactory.Create(0));
            row.Set(7, LPCValueFactory.Create(GetStyleDesc(style)));
            return row;
        }
    }
}
