using System.IO;
using Logic;
using UnityEngine;
using Xunit;

/// <summary>The screens and panels of part screens: the social screen's paging, the instance panel's grid, the chat mark.</summary>
public class ScreensTests
{
	public ScreensTests()
	{
		Host.Reset();
	}

	// The request panel (RecordControl) pages 9 requests 4 a page: 3 pages, the arrows follow the
	// page, the last page holds 1, and a page past the end holds none (so a removal steps back).
	[Fact]
	public void FriendPanelPagesWithTheArrows()
	{
		GameObject root = new GameObject("recordPanel");
		FriendBaseControl panel = root.AddComponent<FriendBaseControl>();
		panel.prevArrow = CoreTests.Child(root, "prev");
		panel.nextArrow = CoreTests.Child(root, "next");
		panel.InitOnAwake();
		panel.PageSize = 4;
		panel.TotalNum = 9;
		panel.curPage = 1;
		panel.OpenPanel();

		Assert.Equal(3, panel.TotalPage);
		Assert.False(panel.prevArrow.activeSelf);
		Assert.True(panel.nextArrow.activeSelf);

		UICamera.Click(panel.nextArrow);
		UICamera.Click(panel.nextArrow);
		Assert.Equal(3, panel.CurPage);
		Assert.True(panel.prevArrow.activeSelf);
		Assert.False(panel.nextArrow.activeSelf);
		Assert.Equal(4, panel.GetFriendNumOnPage(2));
		Assert.Equal(1, panel.GetFriendNumOnPage(3));
		Assert.Equal(0, panel.GetFriendNumOnPage(4));

		UICamera.Click(panel.prevArrow);
		Assert.Equal(2, panel.CurPage);
	}

	// InstancePanel2 lays its rounds out with Grid.XMidAxis and reads round i as children[i]: the
	// shown rounds sit in one row centred on the grid, a hidden one takes no cell.
	[Fact]
	public void GridCentresTheShownChildrenInOneRow()
	{
		GameObject parent = new GameObject("itemParent");
		GameObject a = CoreTests.Child(parent, "0");
		GameObject hidden = CoreTests.Child(parent, "x");
		hidden.SetActive(false);
		GameObject b = CoreTests.Child(parent, "1");
		GameObject c = CoreTests.Child(parent, "2");

		Grid grid = Grid.Get(parent);
		Assert.Same(grid, Grid.Get(parent));
		grid.H = grid.cellHigh = 256;
		grid.cellWidth = 104;
		grid.W = grid.cellWidth * 3;
		grid.appandDir = Grid.Dir.XMidAxis;
		grid.Reposition();

		Assert.Equal(new[] { a.transform, b.transform, c.transform }, grid.children.ToArray());
		Assert.Equal(new Vector3(-104f, 0f, 0f), a.transform.localPosition);
		Assert.Equal(Vector3.zero, b.transform.localPosition);
		Assert.Equal(new Vector3(104f, 0f, 0f), c.transform.localPosition);
	}

	// FriendItem starts the mark on a new chat and stops it when read: it blinks while on, and
	// StopHint hides it at full alpha.
	[Fact]
	public void FriendChatHintBlinksUntilStopped()
	{
		GameObject root = new GameObject("hint");
		root.SetActive(false);
		FriendChatHint hint = root.AddComponent<FriendChatHint>();
		UISprite dot = CoreTests.Child(root, "dot").AddComponent<UISprite>();

		hint.StartHint();
		Assert.True(root.activeSelf);
		Host.Step(0.6f);
		Assert.Equal(0.3f, dot.alpha, 3);
		Host.Step(0.5f);
		Assert.Equal(1f, dot.alpha, 3);
		Host.Step(0.5f);

		hint.StopHint();
		Assert.False(root.activeSelf);
		Assert.Equal(1f, dot.alpha, 3);
	}

	// MorrowReward's arrows refill the same reward tiles for the next day: each tile keeps one
	// selection handler and the grid its six tiles.
	[Fact]
	public void MorrowRewardArrowRefillsTheTilesWithOneHandlerEach()
	{
		ME.user = new User(Operation.PackArgs("rid", "u1", "dbase", Operation.PackArgs("login_bonus", Operation.PackArgs("times", 1))).AsMapping);
		new GameObject("ActivityUI").AddComponent<ActivityUI>();
		GameObject root = new GameObject("morrow");
		root.SetActive(false);
		MorrowReward panel = root.AddComponent<MorrowReward>();
		panel.itemPrefab = CoreTests.Child(root, "item");
		panel.itemPrefab.AddComponent<ActivityItem>();
		panel.itemPrefab.SetActive(false);
		panel.grid = CoreTests.Child(root, "grid").AddComponent<UIGrid>();
		panel.leftArrow = CoreTests.Child(root, "left");
		panel.rightArrow = CoreTests.Child(root, "right");
		foreach (GameObject arrow in new[] { panel.leftArrow, panel.rightArrow })
		{
			arrow.AddComponent<BoxCollider>();
			arrow.AddComponent<CButton>();
		}
		panel.label1 = CoreTests.Child(root, "label1").AddComponent<UILabel>();
		panel.label2 = CoreTests.Child(root, "label2").AddComponent<UILabel>();
		panel.label3 = CoreTests.Child(root, "label3").AddComponent<UILabel>();
		root.SetActive(true);
		panel.selectedStep = 1;
		Host.Step(0.02f);

		UICamera.Click(panel.rightArrow);
		Assert.Equal(2, panel.selectedStep);
		ActivityItem[] tiles = panel.grid.GetComponentsInChildren<ActivityItem>();
		Assert.Equal(6, tiles.Length);
		foreach (ActivityItem tile in tiles)
			Assert.Single(tile.itemSelected.GetInvocationList());
	}

	// RankRewardDialog.Show titles the chooser with the rank of the package it opens for, on the
	// first opening and on one for another package.
	[Fact]
	public void RankRewardDialogTipsFollowTheOpenedPackage()
	{
		string dir = Path.Combine(Path.GetTempPath(), "screenstests-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "prefabs", "dialog"));
		File.WriteAllText(Path.Combine(dir, "prefabs", "dialog", "RankRewardDialog.prefab"), @"{
			""components"": [ { ""type"": ""RankRewardDialog"", ""fields"": { ""closeBtn"": ""close"", ""cancelBtn"": ""cancel"", ""confirmBtn"": ""confirm"",
				""tips"": ""tips"", ""selectName"": ""name"", ""itemOb"": ""item"", ""panel"": ""panel"", ""leftArrow"": ""left"", ""rightArrow"": ""right"" } } ],
			""children"": [ { ""name"": ""close"", ""components"": [ ""CButton"" ] }, { ""name"": ""cancel"", ""components"": [ ""CButton"" ] },
				{ ""name"": ""confirm"", ""components"": [ ""CButton"" ] }, { ""name"": ""tips"", ""components"": [ ""UILabel"" ] },
				{ ""name"": ""name"", ""components"": [ ""UILabel"" ] }, { ""name"": ""panel"" },
				{ ""name"": ""left"", ""components"": [ ""CButton"" ] }, { ""name"": ""right"", ""components"": [ ""CButton"" ] },
				{ ""name"": ""item"", ""active"": false, ""children"": [ { ""name"": ""Name"", ""components"": [ ""UILabel"" ] },
					{ ""name"": ""Icon"", ""components"": [ ""UITexture"" ] }, { ""name"": ""selectOb"" } ] } ] }");
		try
		{
			Host.ResourcesPath = dir;
			new GameObject("Model");
			new GameObject("ResourceDownload");
			Logic.LPC.LPCValue items = Logic.LPC.LPCValueFactory.CreateArray();
			items.AsArray.Add(Operation.PackArgs("id", 1, "icon", "gem", "desc", "text_1"));
			Logic.LPC.LPCValue rank1 = Operation.PackArgs("flag", "rank1", "items", items);
			Logic.LPC.LPCValue rank2 = Operation.PackArgs("flag", "rank2", "items", items);
			Logic.LPC.LPCValue all = Logic.LPC.LPCValueFactory.CreateArray();
			all.AsArray.Add(rank1);
			all.AsArray.Add(rank2);

			RankRewardDialog.Show(all, rank2, 2);
			Assert.Equal(L.CALC_CREDIT_REWARD_RANK2, GameObject.Find("RankRewardDialog(Clone)").GetComponent<RankRewardDialog>().tips.text);
			Object.DestroyImmediate(GameObject.Find("RankRewardDialog(Clone)"));
			RankRewardDialog.Show(all, rank1, 1);
			Assert.Equal(L.CALC_CREDIT_REWARD_RANK1, GameObject.Find("RankRewardDialog(Clone)").GetComponent<RankRewardDialog>().tips.text);
		}
		finally
		{
			Host.Reset();
			Directory.Delete(dir, true);
		}
	}
}
