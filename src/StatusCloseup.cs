/*
 * Pops up status close-up images in four screen slots found by path. The static Show picks the
 * slot with the fewest recent pop-ups and computes a stagger delay. Once the prefab downloads,
 * Show instantiates it under that slot and calls StartShow, which loads up to three textures for
 * the type and dispatches _Play. _Play waits out the delay, slides in, triggers the full-blood
 * camera effect and a pulse, flickers between the extra textures, then fades, slides out and
 * destroys itself. GetCurrAmount counts recent pop-ups using each instance's Awake time, showTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StatusCloseup : MonoBehaviour
{
    /// <summary>
    /// Window in seconds for counting a pop-up as recent; it is also the stagger step per recent
    /// pop-up.
    /// </summary>
    private const float deltaTime = 0.4f;
    public float stopTime1 = 0.2f;
    public float stopTime2 = 0.5f;
    public float delta = 0.2f;

    private float showTime;

    void Awake()
    {
        // Recorded at instantiation, before StartShow, so a pop-up's age counts from when it was
        // placed in a slot.
        showTime = Time.time;
    }

    static public bool IsPlaying
    {
        get
        {
            // Reports true when the first slot cannot be found.
            if (GameObject.Find("新界面/骨裂/1") == null)
            {
                return true;
            }
            int count1 = GameObject.Find("新界面/骨裂/1").transform.childCount;
            int count2 = GameObject.Find("新界面/骨裂/2").transform.childCount;
            int count3 = GameObject.Find("新界面/骨裂/3").transform.childCount;
            int count4 = GameObject.Find("新界面/骨裂/4").transform.childCount;
            // True while any of the four slots still holds a pop-up child.
            return count1 != 0 || count2 != 0 || count3 != 0 || count4 != 0;
        }
    }

    static public void Show(string type, float delayPlay)
    {
        if (Logic.OptionM.gappMode)
        {
            return;
        }
        if (CombatSpeedup.curr > 1|| Logic.CombatM.ForbidEffect())
        { return; }
        int count1 = GetCurrAmount(GameObject.Find("新界面/骨裂/1"));
        int count2 = GetCurrAmount(GameObject.Find("新界面/骨裂/2"));
        int count3 = GetCurrAmount(GameObject.Find("新界面/骨裂/3"));
        int count4 = GetCurrAmount(GameObject.Find("新界面/骨裂/4"));

        GameObject ob = null;
        float delay = 0;
        // With nothing recent anywhere, the first slot with no children is used and no delay is
        // added. If all four slots have children, the loop leaves ob at slot 4.
        if (count1 == 0 && count2 == 0 && count3 == 0 && count4 == 0)
        {
            for (int i = 1; i <= 4; i++)
            {
                ob = GameObject.Find("新界面/骨裂/" + i);
                if (ob.transform.childCount == 0)
                {
                    break;
                }
            }
        }
        else if (count2 == Mathf.Min(new int[] { count1, count2, count3, count4 }))
        {
            ob = GameObject.Find("新界面/骨裂/2");
            delay = StatusCloseup.deltaTime * (count1 + count2 + count3 + count4);
        }
        else if (count3 == Mathf.Min(new int[] { count1, count2, count3, count4 }))
        {
            ob = GameObject.Find("新界面/骨裂/3");
            delay = StatusCloseup.deltaTime * (count1 + count2 + count3 + count4);
        }
        else if (count4 == Mathf.Min(new int[] { count1, count2, count3, count4 }))
        {
            ob = GameObject.Find("新界面/骨裂/4");
            delay = StatusCloseup.deltaTime * (count1 + count2 + count3 + count4);
        }
        else
        {
            ob = GameObject.Find("新界面/骨裂/1");
            delay = StatusCloseup.deltaTime * (count1 + count2 + count3 + count4);
        }
        delay = delay + delayPlay;
        ResourceCtr.DownLoad("prefabs/combat/ui/statusCloseup", delegate(Object prefab)
        {
            if (ob == null) { return; }
            GameObject o = GameObjectLoader.InstantiateLayer(prefab as GameObject, ob.transform);
            o.GetComponent<StatusCloseup>().StartShow(type, delay);
        });
    }

    void StartShow(string type, float delay)
    {
        List<Texture> textures = new List<Texture>();
        // Requests "<type>1" to "<type>3". Each loaded texture is appended only when its number is
        // at least the current list length.
        for (int i = 0; i < 3; i++)
        {
            int index = i + 1;
            ResourceCtr.DownLoad(string.Format("Textures/StatusCloseup/{0}{1}", type, index), delegate(Object texture)
            {
                if (index >= textures.Count)
                {
                    textures.Add(texture as Texture);
                }
            });
        }
        // With no texture in the list, the pop-up is removed without playing.
        if (textures.Count == 0) { Destroy(gameObject); return; }
        Coroutine.DispatchService(_Play(textures, delay), gameObject);
    }
    IEnumerator _Play(List<Texture> textures,float delay)
    {
        if(delay>0)
        {
            gameObject.SetActive(false);
            // Hidden during the stagger delay so it does not appear in its slot early.
            yield return new WaitForMSeconds(delay*1000);
            gameObject.SetActive(true);
        }
        GetComponent<UITexture>().mainTexture = textures[0];
        MoveLine ml = null;
        foreach (MoveLine m in GetComponents<MoveLine>())
        {
            if (m.flag == "in") { ml = m; break; }
        }
        ml.Play();
        while (!ml.isEnd) { yield return null; }
        yield return new WaitForMSeconds(stopTime1 * 1000);

        // The full-blood effect is created once under the main camera and found again by name
        // afterwards, so repeated pop-ups replay a single instance.
        ResourceCtr.DownLoad("prefabs/combat/ui/combat_fullBlood", delegate(Object prefab)
        {
            // Skips the effect if this pop-up was destroyed before the download returned.
            if (this == null) { return; }
            GameObject ob = U3DUtil.FindChild(Camera.main.gameObject, "fullBlood");
            if (ob == null)
            {
                ob = GameObjectLoader.Instantiate(prefab as GameObject, Camera.main.transform);
            }
            ob.name = "fullBlood";
            ob.animation.Play();
        });
        Coroutine.DispatchService(_Scale(), gameObject);
        float now = Time.time;
        int index = 1;
        while (Time.time - now < stopTime2)
        {
            // With fewer than two textures the pop-up holds its frame until stopTime2 has passed;
            // with exactly two it shows the second and holds it the same way.
            if (textures.Count < 2) { yield return null; continue; }
            GetComponent<UITexture>().mainTexture = textures[index];
            if (textures.Count < 3) { yield return null; continue; }
            // With three textures, the pop-up alternates textures[1] and textures[2] every delta
            // seconds. With the defaults it shows 1, 2, 1 at 0, 200 and 400 ms, and the time check
            // after the last wait ends the loop at about 600 ms.
            if (index == 1) { index = 2; } else { index = 1; }
            yield return new WaitForMSeconds(delta * 1000);
        }

        GetComponent<NGUI_Fade>().Play();
        foreach (MoveLine m in GetComponents<MoveLine>())
        {
            if (m.flag == "out") { ml = m; break; }
        }
        ml.Play();
        while (!ml.isEnd) { yield return null; }

        Destroy(gameObject);
    }
    IEnumerator _Scale()
    {
        GetComponent<Reduce>().Play();
            // Restarts the Reduce five times at 100 ms intervals, giving about half a second of
            // repeated pulses while the texture loop runs.
            for (var i = 0; i < 5; i++)
            {
                yield return new WaitForMSeconds(100f);
                GetComponent<Reduce>().Stop();
                GetComponent<Reduce>().Play();
            }
    }

    static private int GetCurrAmount(GameObject parent)
    {
        int count = 0;
        foreach (Transform child in parent.transform)
        {
            StatusCloseup sc = child.GetComponent<StatusCloseup>();
            // Counts children whose StatusCloseup was placed less than 0.4 s ago, so every child
            // of a slot must carry this component.
            if (Time.time - sc.showTime < deltaTime)
            {
                count++;
            }
        }
        return count;
    }
}
