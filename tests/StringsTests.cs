using Xunit;

public class StringsTests
{
	[Fact]
	public void TextIsFoundByNameAndFormatsWithItsValue()
	{
		// As ArenaRecordPanel.ShowRecordPanel sets remainTimes: string.Format(L.ArenaRecordPanel_1, remaining).
		Assert.Equal("ArenaRecordPanel_1 3", string.Format(L._("ArenaRecordPanel_1"), 3));
		Assert.Same(L.ArenaRecordPanel_1, L._("ArenaRecordPanel_1"));
		// LoadingTip builds the name at run time: "LOADING_TIP" + index, index 1 to 23.
		Assert.Equal("LOADING_TIP23", L._("LOADING_TIP" + 23));
	}
}
