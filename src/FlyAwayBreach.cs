/*
 * Puts the breach prefab under a fighter and pins it each frame to the world position it had when
 * spawned, so it does not follow the fighter while it flies; Hide fades it out with FadeOut2 and
 * destroys it once the fade reports its end.
 */
using UnityEngine;
using System.Collections;

//击飞反制效果
public class FlyAwayBreach : MonoBehaviour {

    Vector3 pos;

    public static FlyAwayBreach Show(GameObject ob){
        GameObject prefab = BuiltinResourceM.Get("breach") as GameObject;
        GameObject effect = GameObjectLoader.InstantiateLayer(prefab, ob.transform);
        FlyAwayBreach f = effect.GetComponent<FlyAwayBreach>();
        f.pos = f.transform.position;
        return f;
    }

    public static void Hide(FlyAwayBreach c){
        if(c == null){return;}
        Coroutine.DispatchService(c._Hide(), c.gameObject, null, "");
    }

    void Update(){
        Scheduler.Call(delegate{
            transform.position = pos;
        });
    }

    IEnumerator _Hide(){
        FadeOut2 fo = GetComponent<FadeOut2>();
        fo.Play();
        while(!fo.isEnd){
            yield return null;
        }
        Destroy(gameObject);
    }
}
