/*
 * Stores the duel bonus step. If no duel tower UI exists, a coroutine waits until no scene is
 * loading and the scene is not Combat, pauses one second, then downloads the duel tower prefab and
 * places it under /新界面. The singleton is checked again at each stage, so a UI created meanwhile
 * stops the load.
 */
using System.Collections;
using Logic.LPC;

namespace Logic
{
	public class MsgDuelBonusInfo : MsgHandler
	{
		public MsgDuelBonusInfo() {}
        public string GetName() { return "msg_duel_bonus_info"; }
        public void Go(LPCValue para)
        {
			DuelM.bonusStep = para.AsMapping["step"].AsInt;
			if (DuelTower.singleton == null) {
				Coroutine.DispatchService(OpenDuelUI(), null, null, string.Empty);
			}
		}

		private IEnumerator OpenDuelUI()
		{
			while (SceneM.IsLoading || SceneM.CurrScene == "Combat") {
				yield return null;
			}
			yield return new UnityEngine.WaitForSeconds(1f);
			// A UI that appeared during the wait ends the coroutine before any download.
			if (DuelTower.singleton != null) yield break;
			ResourceCtr.DownLoad("prefabs/Duel/ui_DuelTowerUI", (ob) => {
				// The check repeats inside the download callback, because the load completes
				// later.
				if (DuelTower.singleton != null) return;

				UnityEngine.GameObject go = UnityEngine.GameObject.Find("/新界面");
				if (go != null) {
					GameObjectLoader.InstantiateLayer(ob as UnityEngine.GameObject, go.transform);
				}
			}, ResourceCtr.PRIORITY.HIGHT, 300);
		}
	}
}
