using System.Collections.Generic;
using OnePF;
using UnityEngine;
using Xunit;

/// <summary>Outside libraries as the project calls them: iTween tweens over frames, the store answering unpaid.</summary>
public class ThirdPartyTests
{
	public ThirdPartyTests()
	{
		Host.Reset();
	}

	/// <summary>Receives the callbacks the project's code names in its iTween hashes.</summary>
	private class Receiver : MonoBehaviour
	{
		public List<object> completed = new List<object>();

		private void OnStartMove(int index)
		{
			completed.Add(index);
		}
	}

	[Fact]
	public void ValueToRowSlidesDownOverFramesAfterItsDelay()
	{
		GameObject row = new GameObject("row");
		row.transform.localPosition = new Vector3(5f, 100f, 0f);
		LevelUPContent content = row.AddComponent<LevelUPContent>();

		content.DoAction(3);
		Host.Step(0.1f);
		Host.Step(0.04f);
		// Still within its 0.15 s delay.
		Assert.Equal(new Vector3(5f, 100f, 0f), row.transform.localPosition);
		Host.Step(0.02f);
		float y = row.transform.localPosition.y;
		Assert.True(y < 100f && y > 16f, "part way: " + y);
		Host.Run(0.2f, 0.02f);
		Assert.Equal(new Vector3(5f, 16f, 0f), row.transform.localPosition);
		Assert.Empty(row.GetComponents<iTween>());
	}

	[Fact]
	public void MoveToReachesItsEndAndCallsOnCompleteOnTheTargetWithItsParams()
	{
		GameObject slot = new GameObject("slot");
		slot.transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject owner = new GameObject("owner");
		Receiver receiver = owner.AddComponent<Receiver>();

		// As ReportAnim and LoopCirle pass them: local position, ease, and a callback on another object.
		iTween.MoveTo(slot, iTween.Hash("position", new Vector3(30f, -12f, 0f), "islocal", true, "easeType", iTween.EaseType.easeOutExpo,
			"time", 0.5f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 4));
		Host.Run(0.3f, 0.02f);
		Assert.NotEqual(new Vector3(30f, -12f, 0f), slot.transform.localPosition);
		Assert.Empty(receiver.completed);
		Host.Run(0.3f, 0.02f);
		Assert.Equal(new Vector3(30f, -12f, 0f), slot.transform.localPosition);
		Assert.Equal(new List<object> { 4 }, receiver.completed);

		// Stop ends a tween before its callback; CallBackLater waits its time, then calls back.
		iTween.MoveTo(slot, iTween.Hash("position", Vector3.zero, "islocal", true, "time", 0.5f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 5));
		Host.Step(0.1f);
		iTween.Stop(slot);
		iTween.CallBackLater(slot, iTween.Hash("time", 0.2f, "onComplete", "OnStartMove", "onCompleteTarget", owner, "onCompleteParams", 6));
		Host.Run(0.6f, 0.02f);
		Assert.Equal(new List<object> { 4, 6 }, receiver.completed);
	}

	[Fact]
	public void APurchaseThroughTheStoreEndsUnpaid()
	{
		// The calls and subscriptions of IXRINIA_GOOGLEPLAY (Start, OnEnable, Charge).
		List<string> failures = new List<string>();
		List<Purchase> paid = new List<Purchase>();
		List<Purchase> owned = new List<Purchase>();
		System.Action<string> failed = e => failures.Add(e);
		System.Action<Purchase> succeeded = p => paid.Add(p);
		System.Action<Inventory> inventory = inv => owned.AddRange(inv.GetAllPurchases());
		System.Action supported = () => { OpenIAB.queryInventory(); OpenIAB.restoreTransactions(); };
		OpenIABEventManager.purchaseFailedEvent += failed;
		OpenIABEventManager.purchaseSucceededEvent += succeeded;
		OpenIABEventManager.queryInventorySucceededEvent += inventory;
		OpenIABEventManager.billingSupportedEvent += supported;
		try
		{
			OpenIAB.mapSku("sku1", OpenIAB_Android.STORE_GOOGLE, "150");
			OpenIAB.init(new Options { verifyMode = OptionsVerifyMode.VERIFY_SKIP, storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, "key" } } });
			OpenIAB.purchaseProduct("sku1", "1_7_abc");

			Assert.Empty(owned);
			Assert.Empty(paid);
			Assert.Single(failures);
		}
		finally
		{
			OpenIABEventManager.purchaseFailedEvent -= failed;
			OpenIABEventManager.purchaseSucceededEvent -= succeeded;
			OpenIABEventManager.queryInventorySucceededEvent -= inventory;
			OpenIABEventManager.billingSupportedEvent -= supported;
		}
	}
}
