using UnityEngine;
using Xunit;

public class StringsTests
{
	[Fact]
	public void LabelSetFromAFormattedFieldShowsTheFieldNameWithItsValues()
	{
		Host.Reset();
		// JigsawBtn.SetTimes: times.text = string.Format(L.JigsawUI_47, "[8e8e8e]", num)
		GameObject btn = new GameObject("JigsawBtn");
		GameObject times = new GameObject("Times");
		times.transform.parent = btn.transform;
		UILabel label = times.AddComponent<UILabel>();
		btn.AddComponent<JigsawBtn>().SetTimes(4);
		Assert.Equal("JigsawUI_47 [8e8e8e] 4", label.text);
		// Localization finds a field by its name, also one built at run time (LoadingTip)
		Assert.Same(L.ArenaRecordPanel_1, L._("ArenaRecordPanel_1"));
		Assert.Equal("LOADING_TIP23", L._("LOADING_TIP" + 23));
		Assert.Equal(string.Empty, L._("NoSuchText"));
	}
}
