/*
 * Loads decorative effect prefabs for the login screen on Awake and attaches them under this
 * object or under the start and register buttons. ResourceCtr loads them asynchronously, so each
 * callback first checks that this component still exists. Button effects get a fixed local
 * placement and scale. Once their initial animation has ended, they are handed to RandomEffectCtr
 * for random replay.
 */
using UnityEngine;

using System.Collections;

public class LoginEffectLoader : MonoBehaviour 
{
	public UITexture CI;//游戏logo的贴图
	public GameObject registerBtn;
	public GameObject startBtn;
	void Awake()
	{
		CI.gameObject.SetActive(false);
		LoaderEffect("ep_ef_ui_026_bianfu", false, transform);
		LoaderEffect("ep_ef_ui_026_deng", false, transform);
		LoaderEffect("ep_ef_ui_026_shuguai", false, transform);
		LoaderEffect("ep_ef_ui_026_wuxiao", false, transform);
		LoaderEffect("ep_ef_ui_029_btn", true, startBtn.transform);
		LoaderEffect("ep_ef_ui_029_btn", true, registerBtn.transform);
	}

	void LoaderEffect(string path, bool random, Transform transf)
	{
		ResourceCtr.DownLoad("EffectPrefabs/" + path, delegate(Object ob)
		{
			// Unity's overloaded == makes a destroyed component compare equal to null, so a load
			// that finishes after the screen is gone is discarded.
			if(this == null)
			{
				return;
			}
			GameObject effect = GameObjectLoader.InstantiateLayer(ob as GameObject, transf);
			if(ob.name == "ep_ef_ui_029_btn")
			{
				// The button effect is moved to local z -10 and scaled non-uniformly by these
				// fixed ratios on x and y.
				effect.transform.localPosition = new Vector3(0, 0, -10);
				effect.transform.localScale = new Vector3(44.0f / 7744.0f, 75.0f / 4350.0f, 1);
			}
			if(random)
			{
				Coroutine.DispatchService(RandomShow(effect), gameObject);
			}
		});
	}

	IEnumerator RandomShow(GameObject ob)
	{
		Animation ani = ob.GetComponent<Animation>();
		// If there is no Animation component, the wait is skipped and random showing starts at
		// once.
		while(ani != null && ani.isPlaying)
		{
			yield return null;
		}
		if(this == null)
		{
			yield break;
		}
		RandomEffectCtr.StartRandomShow(ob);
		ob.GetComponent<RandomEffectCtr>().min = 5;
		ob.GetComponent<RandomEffectCtr>().max = 10;
	}
}
