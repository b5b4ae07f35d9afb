// The text of the screens is not in the project. Each field holds its own name followed by the
// format items {0}, {1}, ... that the code passes to it, so every screen formats and shows which
// text goes where.
public static partial class L_qq {
	public static string GemShopItem_1 = "GemShopItem_1";
	public static string GemShopItem_2 = "GemShopItem_2";
	public static string GemShopItem_3 = "GemShopItem_3";
	public static string InciteLevelItem_1 = "InciteLevelItem_1 {0}";
	public static string InciteLevelItem_2 = "InciteLevelItem_2 {0}";
}
