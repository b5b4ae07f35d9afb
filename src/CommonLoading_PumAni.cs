/*
 * Runs two endless loops while enabled and stops both by name on disable. One moves the object
 * through three positions at 400 ms each, a 1200 ms cycle. The other shows "pum1" for 800 ms and
 * then "pum2" for 300 ms, an 1100 ms cycle. Because the cycles differ, position and sprite slowly
 * drift out of step.
 */
using UnityEngine;
using System.Collections;

public class CommonLoading_PumAni : MonoBehaviour {

    void OnEnable()
    {
        Coroutine.DispatchService(MovePos(), this.gameObject, null, "CommonLoading_PumAni_MovePos");
        Coroutine.DispatchService(ChangeTexture(), this.gameObject, null, "CommonLoading_PumAni_Chanage");
    }

    void OnDisable()
    {
        Coroutine.Stop("CommonLoading_PumAni_MovePos");
        Coroutine.Stop("CommonLoading_PumAni_Chanage");
    }

    IEnumerator MovePos()
    {
        var poses = new Vector3[]{
            new Vector3(-76, 52, 0),
            new Vector3(-72, 49, 0),
            new Vector3(-76, 47, 0)
        };

        while(true)
        {
            foreach (var pos in poses)
            {
                this.transform.localPosition = pos;

                yield return new WaitForMSeconds(400);
            }
        }            
    }

    IEnumerator ChangeTexture()
    {
       var s = this.GetComponent<UISprite>();

       while(true)
       {
            s.spriteName = "pum1";

            yield return new WaitForMSeconds(800);
            
            s.spriteName = "pum2";

            yield return new WaitForMSeconds(300);        
       }
    }
}
