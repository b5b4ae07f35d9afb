using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The Coroutine service (src/Coroutine.cs with its YCContext) as the game drives it: Scheduler's
// Update calls Coroutine.Update once per engine frame.
public class CombatTests : IDisposable
{
	readonly List<string> log = new List<string>();

	public CombatTests()
	{
		Host.Reset();
		new GameObject("Scheduler").AddComponent<Scheduler>();
	}

	public void Dispose()
	{
		Host.Reset();
	}

	IEnumerator Job()
	{
		log.Add("start");
		yield return new WaitForMSeconds(100);
		log.Add("waited");
		yield return Nested();
		log.Add("end");
	}

	IEnumerator Nested()
	{
		yield return null;
		log.Add("nested");
	}

	// The first step runs inside DispatchService; WaitForMSeconds holds the job for game time; a
	// yielded routine runs to its end before the job goes on.
	[Fact]
	public void DispatchedJobRunsUnderTheFrameLoop()
	{
		YCCoroutine h = Coroutine.DispatchService(Job());
		Assert.Equal(new[] { "start" }, log);
		Assert.False(h.IsFinished());
		Host.Step(0.05f);
		Assert.Equal(new[] { "start" }, log);
		Host.Run(0.3f, 0.05f);
		Assert.Equal(new[] { "start", "waited", "nested", "end" }, log);
		Assert.True(h.IsFinished());
	}

	IEnumerator Failing()
	{
		yield return null;
		log.Add("before");
		throw new InvalidOperationException("boom");
	}

	IEnumerator Forever(string tag)
	{
		while (true)
		{
			log.Add(tag);
			yield return null;
		}
	}

	// A job that throws is told to its dispatcher once and leaves the queue; one whose owner is
	// destroyed, or that is stopped by name, is not stepped again.
	[Fact]
	public void FailedDestroyedAndStoppedJobsLeaveTheQueue()
	{
		int errors = 0;
		YCCoroutine failing = Coroutine.DispatchService(Failing(), null, delegate { errors++; });
		GameObject owner = new GameObject("owner");
		YCCoroutine owned = Coroutine.DispatchService(Forever("owned"), owner);
		Coroutine.DispatchService(Forever("named"), null, null, "named");
		Host.Run(0.1f, 0.05f);
		Assert.Equal(1, errors);
		Assert.True(failing.IsFinished());

		UnityEngine.Object.Destroy(owner);
		Coroutine.Stop("named");
		Host.Step(0.05f);
		log.Clear();
		Host.Run(0.1f, 0.05f);
		Assert.True(owned.IsFinished());
		Assert.Empty(log);
		Assert.Equal(1, errors);
	}

	static GameObject Row(GameObject list, int index)
	{
		return list.transform.FindChild(index.ToString()).gameObject;
	}

	// The chat lines of ChatScrollableContainer become rows of the AutoIncreasable list, one a line;
	// rows outside its view are hidden, and scrolling down brings the last one in.
	[Fact]
	public void ChatLinesScrollThroughTheView()
	{
		GameObject list = new GameObject("list");
		AutoIncreasable ai = list.AddComponent<AutoIncreasable>();
		ai.scrollableOb = list.AddComponent<ScrollableOb>();
		ai.scrollableOb.viewLength = 1.5f;
		GameObject line = new GameObject("line");
		line.AddComponent<UILabel>();
		line.AddComponent<BoxCollider>();
		ChatScrollableContainer chat = new ChatScrollableContainer(line, ai, 1f, 2, list.transform, new[] { "a", "b", "c", "d" });
		Assert.Equal(4, chat.Open());
		ai.resetScrollable();
		Host.Step(0.05f);
		Assert.Equal("c", Row(list, 2).GetComponent<UILabel>().text);
		Assert.True(Row(list, 1).activeSelf);
		Assert.False(Row(list, 2).activeSelf);

		ai.SetScrollDown();
		Host.Step(0.05f);
		Assert.False(Row(list, 0).activeSelf);
		Assert.True(Row(list, 3).activeSelf);
	}

	// InsertItem on a list opened with no lines makes the first row, and each later one a row further
	// on; past 100 items the oldest goes.
	[Fact]
	public void ChatLinesInsertIntoAnEmptyList()
	{
		GameObject list = new GameObject("list");
		AutoIncreasable ai = list.AddComponent<AutoIncreasable>();
		ai.scrollableOb = list.AddComponent<ScrollableOb>();
		GameObject line = new GameObject("line");
		line.AddComponent<BoxCollider>();
		ChatScrollableContainer chat = new ChatScrollableContainer(line, ai, 1f, 2, list.transform, new string[0]);
		Assert.Equal(0, chat.Open());
		ai.resetScrollable();
		Assert.Equal(0, chat.InsertItem().index);
		chat.InsertItem();
		Assert.Equal(1f, Row(list, 1).transform.position.z - Row(list, 0).transform.position.z);
		for (int i = 2; i <= 100; i++)
			chat.InsertItem();
		Assert.Equal(100, chat.scrollableItems.Count);
		Assert.Null(chat.GetScrollableItem(0));
	}
}
