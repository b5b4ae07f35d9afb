/*
 * Drives shared UI widgets on bare GameObjects through the Host frame loop and UICamera clicks,
 * then checks the state each widget exposes. The constructor calls Host.Reset before every test.
 * Components added to an inactive object only wake on SetActive and a Host.Step, so the CheckBox
 * is fully wired before that happens. Effects, damage-number tweens and the info panel are stepped
 * over frames until their isEnd flags or text settle. Two money labels are started with no
 * logged-in user while logged errors are collected.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The shared widgets as the screens use them: CButton with GrayCtr, ScrollInfoPanel, the effects.</summary>
public class WidgetsTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and no host
	/// state leaks between them.
	/// </summary>
	public WidgetsTests()
	{
		Host.Reset();
	}

	// CheckBox (src) toggles through its CButton; a grey button takes no click and gets its colour back.
	[Fact]
	public void CButtonClickRunsTheHandlerExceptWhileGrey()
	{
		GameObject root = new GameObject("CheckBox");
		// The object stays inactive until its box and go fields are set, so the CheckBox does not
		// wake with them unassigned.
		root.SetActive(false);
		CheckBox check = root.AddComponent<CheckBox>();
		GameObject box = CoreTests.Child(root, "box");
		box.AddComponent<BoxCollider>();
		check.box = box.AddComponent<CButton>();
		UISprite icon = box.AddComponent<UISprite>();
		icon.color = new Color(1f, 0.8f, 0.6f, 0.9f);
		check.go = CoreTests.Child(root, "go").AddComponent<UISprite>();
		root.SetActive(true);
		Host.Step(0.02f);

		UICamera.Click(box);
		Assert.True(check.IsSelected);

		// Greying turns the sprite to 0.5 grey but keeps its 0.9 alpha. The click that follows
		// leaves the selection at true.
		GrayCtr.StartGray(box);
		Assert.True(GrayCtr.IsGray(box));
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.9f), icon.color);
		UICamera.Click(box);
		Assert.True(check.IsSelected);

		// StopGray gives back the exact colour from before greying, so the next click toggles the
		// selection off again.
		GrayCtr.StopGray(box);
		Assert.False(GrayCtr.IsGray(box));
		Assert.Equal(new Color(1f, 0.8f, 0.6f, 0.9f), icon.color);
		UICamera.Click(box);
		Assert.False(check.IsSelected);
	}

	[Fact]
	public void EffectHintToolAttachReplacesAndDetachRemoves()
	{
		GameObject btn = new GameObject("btn");
		btn.layer = 5;
		EffectHintTool tool = EffectHintTool.Get(btn);
		// Get returns the same tool on a second call rather than adding another.
		Assert.Same(tool, EffectHintTool.Get(btn));

		tool.AttachEffect("EffectPrefabs/ef_ui_008_1", btn.transform, new Vector3(-162.5f, 49.5f, 0));
		GameObject first = tool.effectOb;
		Assert.Same(btn.transform, first.transform.parent);
		Assert.Equal(new Vector3(-162.5f, 49.5f, 0), first.transform.localPosition);
		// The effect is parented under the given transform at the given local position and takes
		// the button's layer.
		Assert.Equal(5, first.layer);

		tool.AttachEffect("EffectPrefabs/ef_ui_008_1", btn.transform);
		tool.AddEffects("EffectPrefabs/ef_ui_028", btn.transform);
		// The replaced effect is only destroyed at the end of the frame, so this step is needed
		// before first compares equal to null. Two children remain: the second attached effect and
		// the added one.
		Host.Step(0.02f);
		Assert.True(first == null);
		Assert.Equal(2, btn.transform.childCount);

		tool.DetachEffect();
		Host.Step(0.02f);
		Assert.Null(tool.effectOb);
		Assert.Equal(0, btn.transform.childCount);
	}

	// A damage number: the pop, then the move and the fade run over frames to their ends.
	[Fact]
	public void ReduceMoveLineAndFadeRunToTheirEnds()
	{
		GameObject num = new GameObject("num");
		UILabel label = num.AddComponent<UILabel>();
		Reduce r = num.AddComponent<Reduce>();
		r.scale1 = 60f; r.scale2 = 20f; r.scale3 = 30f; r.speed1 = 400f; r.speed2 = 100f;
		MoveLine ml = num.AddComponent<MoveLine>();
		ml.startPos = Vector3.zero;
		ml.stopPos = ml.endPos = new Vector3(40f, 0f, 0f);
		ml.speed1 = 100;
		NGUI_Fade fade = num.AddComponent<NGUI_Fade>();

		r.Play(true);
		Assert.Equal(60f, num.transform.localScale.x);
		// Runs fifty frames of 0.02 seconds. The scale starts at scale1 and settles at scale3, 60
		// then 30.
		Host.Run(1f, 0.02f);
		Assert.True(r.isEnd);
		Assert.Equal(30f, num.transform.localScale.x);

		ml.Play();
		fade.Play();
		Host.Step(0.02f);
		Assert.False(ml.isEnd);
		Assert.False(fade.isEnd);
		// The move ends at stopPos (40, 0, 0) and the fade at alpha 0; Reset brings the alpha back
		// to 1.
		Host.Run(1f, 0.02f);
		Assert.True(ml.isEnd);
		Assert.True(fade.isEnd);
		Assert.Equal(new Vector3(40f, 0f, 0f), num.transform.localPosition);
		Assert.Equal(0f, label.alpha);

		fade.Reset();
		Assert.Equal(1f, label.alpha);
	}

	[Fact]
	public void StyledTextTakesOneDigitStyle()
	{
		GameObject go = new GameObject("level");
		UILabel label = go.AddComponent<UILabel>();
		StyledText st = go.AddComponent<StyledText>();
		st.styles = new Color[] { Color.white, Color.yellow };

		// The digit after # picks the style, here index 1 of styles (yellow), and the label shows
		// the rest, "35".
		st.refreshText("#135");
		Assert.Equal("35", label.text);
		Assert.Equal(Color.yellow, label.color);
		// getText returns the text without its prefix, so putting a new style digit in front still
		// leaves "35".
		st.refreshText("#8" + st.getText());
		Assert.Equal("35", st.getText());
	}

	// ScrollInfoPanel needs UIScrollTextList, which needs src/Coroutine.cs (YCContext, YCCoroutine are
	// missing yet): define SCROLLINFOPANEL_BUILT, or drop this #if, once they build.
	static ScrollInfoPanel NewInfoPanel()
	{
		GameObject prefab = Resources.Load("prefabs/InfoPanel") as GameObject;
		GameObject ob = (GameObject)Object.Instantiate(prefab);
		Host.Step(0.02f);
		return ob.GetComponent<ScrollInfoPanel>();
	}

	[Fact]
	public void ScrollInfoPanelShowsAPageOfTheTextAndScrollsToTheLast()
	{
		ScrollInfoPanel panel = NewInfoPanel();
		List<string> lines = new List<string>();
		for (int i = 1; i <= 8; ++i)
		{
			lines.Add("line" + i);
		}

		// The panel shows a page of five lines. With eight lines, line1 to line5 make the first
		// page, and ShowLastText moves the page to line4 to line8.
		panel.UpdateText(lines);
		UILabel label = panel.scrollText.textLabel;
		Assert.Equal("line1\nline2\nline3\nline4\nline5", label.text);

		panel.scrollText.ShowLastText();
		Assert.Equal("line4\nline5\nline6\nline7\nline8", label.text);
	}

	[Fact]
	public void ScrollInfoPanelButtonsCallBackWithTheirIndex()
	{
		ScrollInfoPanel panel = NewInfoPanel();
		List<int> clicked = new List<int>();
		Texture tex = Resources.Load("Textures/ui/btn_return", typeof(Texture)) as Texture;
		panel.AddButton(tex, index => clicked.Add(index));
		GameObject second = panel.AddButton(tex, index => clicked.Add(10 + index));
		Assert.Same(second, panel.GetButton(1));
		Assert.Equal("btn_return", panel.GetButtonTextureName(1));

		// Trace of the clicks: the first gives 10 + 1 = 11. After ClearButton(0), index 1 no
		// longer exists and the same button calls back with index 0, giving 10. Once button 0 is
		// disabled, a click adds nothing.
		UICamera.Click(second);
		panel.ClearButton(0);
		Assert.False(panel.isExsitButton(1));
		UICamera.Click(second);
		panel.EnableButton(0, false);
		UICamera.Click(second);
		Assert.Equal(new List<int> { 11, 10 }, clicked);
	}

	// Errors logged while a new label, made by add, starts with no user logged in.
	static List<string> ErrorsOfStart(System.Action<GameObject> add)
	{
		Logic.ME.user = null;
		List<string> errors = new List<string>();
		// Only errors and exceptions are kept; other log types pass through.
		System.Action<LogType, string> logged = (type, text) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(text); };
		Debug.Logged += logged;
		GameObject label = new GameObject("label");
		add(label);
		// One step lets the new component's Start run inside the listening window. The handler is
		// removed before returning, so later tests log nothing into this list.
		Host.Step(0.02f);
		Debug.Logged -= logged;
		return errors;
	}

	// The money label started before a user is logged in throws nothing; it keeps its text.
	[Fact]
	public void MoneyShowerStartsWithNoUser()
	{
		Assert.Empty(ErrorsOfStart(go => go.AddComponent<MoneyShower>().countOb = go.AddComponent<UILabel>()));
	}

	// The totem-chip label likewise.
	[Fact]
	public void TotemChipShowerStartsWithNoUser()
	{
		Assert.Empty(ErrorsOfStart(go => go.AddComponent<TotemChipShower>().countOb = go.AddComponent<UILabel>()));
	}
}
