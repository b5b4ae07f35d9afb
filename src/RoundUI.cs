/*
 * Shows the current round number as an animated banner. Show activates the object and dispatches
 * _Play, which sets the "RoundNum" label and fades it in. _Play then slides the banner in with its
 * "in" MoveLine, spawns two fading copies of the number through _RoundDie, holds for stopTime, and
 * slides out with the "out" MoveLine. Clean runs at the end of _Play and from the dispatch
 * callback; it deletes leftover copies and hides the object again.
 */
using UnityEngine;
using System.Collections;

public class RoundUI : MonoBehaviour
{
    static private RoundUI instance;
    public float stopTime = 1;

    void Awake()
    {
        instance = this;
        // Hidden until Show, which returns early if no instance has registered.
        gameObject.SetActive(false);
    }

    static public void Show(int currRound)
    {
        if (instance == null) { return; }
        instance.gameObject.SetActive(true);
        instance.StartShow(currRound);
    }
    private void Clean()
    {
        // Only children named "RoundNum(Clone)" are removed, so the template "RoundNum" survives
        // for the next round.
        foreach (Transform child in gameObject.transform)
        {
            if (string.Compare(child.name, "RoundNum(Clone)") == 0)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
        gameObject.SetActive(false);
    }
    private void StartShow(int currRound)
    {
        Coroutine.DispatchService(_Play(currRound), gameObject, delegate()
        {
            Clean();
        });
    }
    private IEnumerator _Play(int currRound)
    {
        GameObject ob = U3DUtil.FindChild(gameObject, "RoundNum");
        // Set on the template before any copies are made, so both copies in _RoundDie show the
        // same number.
        ob.GetComponent<UILabel>().text = currRound.ToString();

        foreach (NGUI_Fade f in ob.GetComponents<NGUI_Fade>())
        {
            if (f.flag == "in")
            {
                f.Play();
            }
        }
        foreach (NGUI_Fade f in ob.GetComponents<NGUI_Fade>())
        {  
            if (f.flag == "in" && f.name != "clone")
            {
                f.Play();
            }
        }
        MoveLine ml = null;
        foreach (MoveLine m in GetComponents<MoveLine>())
        {
            if (m.flag == "in") { ml = m; break; }
        }
        ml.Play();
        while (!ml.isEnd) { yield return null; }
        // Two copies of the number fade out 300 ms apart, giving a trailing echo effect; copy 0
        // plays the "out" components and copy 1 the "ext" ones.
        Coroutine.DispatchService(_RoundDie(0), gameObject);
        yield return new WaitForMSeconds(300);
        Coroutine.DispatchService(_RoundDie(1), gameObject);

        // stopTime is in seconds. With the default 1, the banner holds for 1000 ms after the
        // second copy starts, about 1.3 s after the slide-in ends.
        yield return new WaitForMSeconds(stopTime * 1000);
        foreach (MoveLine m in GetComponents<MoveLine>())
        {
            if (m.flag == "out") { ml = m; break; }
        }
        ml.Play();
        while (!ml.isEnd) { yield return null; }

        Clean();
    }
    private IEnumerator _RoundDie(int copyIndex)
    {
        GameObject ob = U3DUtil.FindChild(gameObject, "RoundNum");
        // Each call clones the template, so the original keeps its state while the copy fades and
        // shrinks.
        GameObject o = GameObjectLoader.InstantiateLayer(ob, gameObject.transform);
        NGUI_Fade fade = null;
        Reduce reduce = null;
        foreach (NGUI_Fade f in o.GetComponents<NGUI_Fade>())
        {
            // An inactive clone plays nothing: both loops exit and the clone is destroyed straight
            // away.
            if (!o.activeInHierarchy) { break; }
            if(copyIndex==0)
            {
                 if (f.flag == "out")
                {
                    fade = f;
                    fade.Play();
                    break;
                }
   
            }
           else if (copyIndex==1)
           {
               if(f.flag=="ext")
               {
                    fade = f;
                    fade.Play();
                    break;
               }
	   
           }
        }
        foreach (Reduce r in o.GetComponents<Reduce>())
        {
            if (!o.activeInHierarchy) { break; }
            if (copyIndex == 0)
            {
                if (r.flag == "out")
                {
                    reduce = r;
                    reduce.Play();
                    break;
                }
	
            }
	
   
	       else if (copyIndex==1)
	       {
               if(r.flag=="ext")
               {
                   reduce = r;
                    reduce.Play();
                    break;
	    	   }
           }
        }
        // Waits only for whichever fade and shrink were found; a missing one is skipped rather
        // than waited on.
        if (fade) 
        {
            while (!fade.isEnd) { yield return null; }
        }
        if (reduce)
        {
            while (!reduce.isEnd) { yield return null; }
        }
        // The copy destroys itself here, so Clean only has to catch copies still alive when it
        // runs.
        if (o != null)
        {
            Destroy(o); o = null;
        }
    }
}
