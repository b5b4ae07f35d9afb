/*
 * When a treasure combat fails in the AmazonCanyon chapter of a treasure instance room, shows the
 * ChargeBefore dialog to a user whose VIP cost is zero or less.
 */
using System;
using Logic.LPC;
using System.Collections;

namespace Logic
{
    public class MsgTreasureCombatFaild:MsgHandler
    {
        public MsgTreasureCombatFaild ()
        {
        }
        
        public string GetName()
        {
            return "msg_treasure_combat_faild";
        }
        
        public void Go(LPCValue para)
        {
            string chapterName = para.AsMapping["chapter_name"].AsString;
            if (VipM.GetUserVipCost() <= 0 && TaskInstanceM.IsTreasureInstanceRoom() && chapterName == "AmazonCanyon") {
                Meldevio.Coroutine.DispatchService (ShowCharge(), null);
            }
        }

        private IEnumerator ShowCharge()
        {
            yield return new WaitForMSeconds(500);
            // Waits while any msgDialog(Clone) object exists, yielding once per pass, so the
            // charge dialog opens only after those dialogs close.
            while (UnityEngine.GameObject.Find("msgDialog(Clone)") != null)
            {
                yield return null;
            }
            yield return new WaitForMSeconds(100);
            ResourceCtr.DownLoad("prefabs/VipChargeDialog/ChargeBefore", delegate (UnityEngine.Object prefab)
            {
                var model = UnityEngine.GameObject.Find("Model");
                // Without the prefab or a Model object to parent it to, nothing is shown.
                if (prefab == null || model == null)
                {
                    return;
                }
                GameObjectLoader.InstantiateLayer(prefab as UnityEngine.GameObject, model.transform);
            }, ResourceCtr.PRIORITY.HIGHT);
        }
    }
}
