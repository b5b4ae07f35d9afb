/*
 * Shows text in a scrollable label list and keeps an optional scroll bar in sync with the scroll
 * position. Text may arrive before the label's font is set, so the UpdateText overloads and
 * ShowLastText defer the work to coroutines until the font exists. ScrollBarChanged, OnScroll and
 * OnDrag all change mScroll and then call UpdateVisibleText, which redraws and refreshes the bar.
 * The ignoreCallbacks flag stops bar updates from feeding back into ScrollBarChanged, and the drag
 * flag keeps ShowLastText from jumping while the bar is held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/UI/Scroll Text List")]
public class UIScrollTextList : UITextList
{
    public UIScrollBar scrollBar;

    public int maxLines;
    private bool ignoreCallbacks = false;
    private bool isDargScrollBar = false;
    protected bool mHover = false;

    public string chat;

    void Awake()
    {
        // A maxHeight of 100 with a lineHeight of 18 gives floor(5.55) = 5 lines; a maxHeight of 0
        // or less means no practical limit.
        maxLines = (maxHeight > 0f) ? Mathf.FloorToInt(maxHeight / lineHeight) : 100000;
        if (scrollBar != null)
        {
            scrollBar.onChange += new UIScrollBar.OnScrollBarChange(ScrollBarChanged);
            scrollBar.onDragFinished += new UIScrollBar.OnDragFinished(ScrollBarFinished);
        }
    }

    void Start()
    {
        StartCoroutine(UpdateMaxLine());
    }

	IEnumerator UpdateMaxLine()
    {
        // Waits one frame, then until the font is assigned, then one more frame before recomputing
        // maxLines and the bar.
        yield return null;
        while (textLabel.font == null)
        {
            yield return null;
        }

        yield return null;

        maxLines = (maxHeight > 0f) ? Mathf.FloorToInt(maxHeight / lineHeight) : 100000;
        UpdateScrollBar();
    }

    public void UpdateText(string text)
    {
        Clear();
        
        if (text == null)
            return;

        if (textLabel.font != null)
        {
            AddText(text);
        }
        else if (gameObject.activeInHierarchy)
        {
            // The coroutine can only run while the object is active; if it is inactive and has no
            // font, the text is dropped.
            StartCoroutine(_UpdateText(text));
        }
    }

    IEnumerator _UpdateText(string text)
    {
        while (textLabel.font == null)
        {
            yield return null;
        }

        // Clears again so the list holds only this text once the font is ready.
        Clear();

        AddText(text);
    }

    void OnHover(bool isHover)
    {
        mHover = isHover;
    }

    public void UpdateText(List<string> texts)
    {
        Clear();

        if (texts == null)
            return;

        if (textLabel.font != null)
        {
            foreach (string s in texts)
            {
                AddText(s);
            }
        }
        else if (gameObject.activeInHierarchy)
        {
            StartCoroutine(_UpdateText(texts));
        }
    }

    IEnumerator _UpdateText(List<string> texts)
    {
        while (textLabel.font == null)
        {
            yield return null;
        }

        Clear();
        foreach (string s in texts)
        {
            AddText(s);
        }
    }

    public void AddText(string text)
    {
		// Turns literal backslash-n sequences into real line breaks, so "a\\nb" becomes the two
		// entries "a" and "b".
		text = text.Replace ("\\n", "\n");
        string[] parts = text.Split("\n".ToCharArray()); 
        foreach (string s in parts)
        {
            Add(s);
        }
    }

    void ScrollBarFinished()
    {
        isDargScrollBar = false;
    }

    void ScrollBarChanged(UIScrollBar scollBar)
    {
        if (ignoreCallbacks == false)
        {
            isDargScrollBar = true;
            // With a scrollValue of 0.5, 30 total lines and 10 visible, the first visible line is
            // floor(0.5 × 20) = 10.
            mScroll = Mathf.FloorToInt(scollBar.scrollValue * (mTotalLines - maxLines)); ;
            mScroll = Mathf.Max(0, mScroll);
            UpdateVisibleText();
        }
    }

    void OnScroll(float val)
    {
        if (mHover && supportScrollWheel == true)
        {
            // Chat style scrolls in the wheel's direction; other styles invert it.
            val *= (style == Style.Chat) ? 10 : -10;
            mScroll = Mathf.Max(0, mScroll + val);
            UpdateVisibleText();
        }
    }

    void OnDrag(Vector2 delta)
    {
        float val = delta.y * 0.1f;
        mScroll = Mathf.Max(0, mScroll + val);
        UpdateVisibleText();
    }

    public void UpdateText()
    {
        UpdateVisibleText();
    }

    protected override void UpdateVisibleText()
    {
        base.UpdateVisibleText();
        UpdateScrollBar();
    }

    public void ShowLastText()
    {
        // Skipped while the user drags the bar; ScrollBarFinished clears the flag.
        if (isDargScrollBar == true)
            return;

        if (this == null)
        {
            return;
        }

        if (textLabel.font == null)
        {
            Coroutine.DispatchService(_ShowLastText(), gameObject, null, string.Empty);
        }
        else
        {
            mScroll = mTotalLines - maxLines;
            UpdateVisibleText();
        }
    
    }
    
    IEnumerator _ShowLastText()
    {
        while (mTotalLines == 0)
        {
            yield return null;
        }
        yield return new WaitForMSeconds(100);
        ShowLastText();
    }

    void UpdateScrollBar()
    {
        if (scrollBar == null)
            return;

        if (mTotalLines <= maxLines)
        {
            scrollBar.gameObject.SetActive(false);
        }
        else
        {
            // Any onChange raised while barSize and scrollValue are set is ignored by
            // ScrollBarChanged.
            ignoreCallbacks = true;
            scrollBar.gameObject.SetActive(true);

            // Ten visible lines out of 40 give a bar size of 0.25.
            scrollBar.barSize = (float)maxLines / mTotalLines;
            scrollBar.scrollValue = mScroll / (mTotalLines - maxLines);
            ignoreCallbacks = false;
        }
    }
}
