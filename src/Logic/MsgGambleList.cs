/*
 * Stores the gamble list in InstanceM, then opens the raffle screen or refreshes the one already
 * open, except while InstanceM.isOnReporting is set.
 */
namespace Logic
{
    using Logic.LPC;
    using UnityEngine;

    public class MsgGambleList : MsgHandler
    {
        public string GetName()
        {
            return "msg_gamble_list";
        }

        public void Go(LPCValue para)
        {
            InstanceM.SetGambleList(para);
            // While reporting, the list is stored but no UI changes.
            if (InstanceM.isOnReporting)
            {
                return;
            }
            GameObject raffle = GameObject.Find("InstanceRaffle");
            if (raffle == null)
            {
                FullScreenUICtr.Open("prefabs/instance/InstanceRaffle", delegate (GameObject prefab) {
                    GameObject hardPoint = FullScreenHardPoint.instance.gameObject;
                    // The clone is named InstanceRaffle so the Find above locates it on the next
                    // message instead of opening another screen.
                    GameObjectLoader.Instantiate(prefab, hardPoint.gameObject.transform).name = "InstanceRaffle";
                });
            }
            else
            {
                raffle.GetComponentInChildren<InstanceRaffleUI>().SetWaiting(false);
                raffle.GetComponentInChildren<LoopCirle>().ResetGambleList();
                // UpdataShow runs only when IsWaitUpdata is set.
                if (InstanceRaffleUI.instance.IsWaitUpdata)
                {
                    InstanceRaffleUI.instance.UpdataShow();
                }
            }
        }
    }
}
