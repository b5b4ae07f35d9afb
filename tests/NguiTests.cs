/*
 * Exercises the NGUI-style UI layer through UICamera's scripted input: a click reaches a button's
 * handler and its UIEventListener, a drag on a child moves the panel it names, typing fills and
 * submits an input, and a grid lays out its active children. Each test builds its own GameObjects
 * after Host.Reset.
 */
using UnityEngine;
using Xunit;

/// <summary>The NGUI stand-in as the project's screens use it: clicks, drags and typing through UICamera, grids.</summary>
public class NguiTests
{
	public NguiTests()
	{
		Host.Reset();
	}

	[Fact]
	public void ClickThroughUICameraReachesTheButtonAndItsListener()
	{
		GameObject go = new GameObject("btn");
		LabelBtn btn = go.AddComponent<LabelBtn>();
		GameObject clicked = null;
		btn.ClickHandler += sender => clicked = sender;
		GameObject heard = null;
		UIEventListener.Get(go).onClick += g => heard = g;

		UICamera.Click(go);

		Assert.Same(go, clicked);
		Assert.Same(go, heard);
		// A click also makes the object UICamera's selected object.
		Assert.Same(go, UICamera.selectedObject);

		// An inactive object gets nothing.
		clicked = null;
		go.SetActive(false);
		UICamera.Click(go);
		// The click on the deactivated object leaves the handler unrun.
		Assert.Null(clicked);
	}

	[Fact]
	public void DragOnAChildMovesTheDraggablePanel()
	{
		GameObject panelGo = new GameObject("panel");
		UIDraggablePanel panel = panelGo.AddComponent<UIDraggablePanel>();
		panelGo.GetComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 300f, 200f);
		GameObject item = new GameObject("item");
		item.transform.parent = panelGo.transform;
		item.AddComponent<UIDragPanel>().draggablePanel = panel;

		UICamera.Drag(item, new Vector2(5f, 40f), item);

		// Vertical only: the content moves up by 40, the clipping window stays on screen.
		Assert.Equal(new Vector3(0f, 40f, 0f), panelGo.transform.localPosition);
		Assert.Equal(new Vector4(0f, -40f, 300f, 200f), panelGo.GetComponent<UIPanel>().clipRange);
	}

	[Fact]
	public void TypeFillsTheInputAndSubmitsIt()
	{
		GameObject go = new GameObject("input");
		GameObject child = new GameObject("label");
		child.transform.parent = go.transform;
		UILabel label = child.AddComponent<UILabel>();
		label.text = "enter a name";
		UIInput input = go.AddComponent<UIInput>();
		input.maxChars = 5;
		input.text = "old";
		string submitted = null;
		input.onSubmit += s => submitted = s;

		// maxChars 5 cuts "abcdefg" to "abcde", which replaces "old" rather than adding to it, and
		// that whole text is submitted.
		UICamera.Type(go, "abcdefg");

		Assert.Equal("abcde", submitted);
		Assert.Equal("abcde", input.text);
		Assert.Equal("abcde", label.text);
		// Once deselected and emptied, the input shows the label's earlier text, "enter a name",
		// again.
		input.selected = false;
		input.text = "";
		Assert.Equal("enter a name", label.text);
	}

	[Fact]
	public void GridRepositionPutsActiveChildrenInRows()
	{
		GameObject go = new GameObject("grid");
		UIGrid grid = go.AddComponent<UIGrid>();
		grid.cellWidth = 100f;
		grid.cellHeight = 50f;
		grid.maxPerLine = 2;
		Transform[] cells = new Transform[4];
		for (int i = 0; i < cells.Length; ++i)
		{
			cells[i] = new GameObject("c" + i).transform;
			cells[i].parent = go.transform;
		}
		// The inactive cell takes no place: with two per line, c0 sits at (0,0), c2 at (100,0),
		// and c3 wraps to the next row at (0,-50).
		cells[1].gameObject.SetActive(false);

		grid.Reposition();

		Assert.Equal(new Vector3(0f, 0f, 0f), cells[0].localPosition);
		Assert.Equal(new Vector3(100f, 0f, 0f), cells[2].localPosition);
		Assert.Equal(new Vector3(0f, -50f, 0f), cells[3].localPosition);
	}
}
