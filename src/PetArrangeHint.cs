/*
 * Attaches an effect to the formation button in two cases: a monster has entered the carry slots,
 * or fewer pets sit in the first four fight slots than "embattle_num" allows. That allowance is
 * capped at 4. hasNewPet and hasEmptyPet are static and shared, and both clicks and disconnects
 * clear them. The "formation" trigger recomputes hasEmptyPet, and carry changes can set hasNewPet.
 * Each then calls UpdateHint, which shows nothing while PetStore is open or before newbie step
 * 392.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class PetArrangeHint : MonoBehaviour
{
    public static bool hasNewPet = false;  //收集了新宠物
    public static bool hasEmptyPet = false; //有空的位置没有摆上

    static PetArrangeHint()
    {
        MsgM.eventDisconnect += delegate {
            hasNewPet = false;
            hasEmptyPet = false;
        };
    }


    void Awake()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            ME.user.dbase.RegisterTriggerField(gameObject.GetInstanceID().ToString() + "formation",
                new string[] { "formation" }, new Task(UpdateData));

            ME.user.baggage.eventCarryChange += CarryChanged;
        }));
    }

    void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            // Steps 390 and 391 reach UpdateHint, which still detaches the effect below 392.
            if (PetStore.singleton != null || NewBie.Step < 390)
            {
                EffectHintTool.Get(gameObject).DetachEffect();
                return;
            }
            // Start does not recompute hasEmptyPet, so it shows whatever the static flags held
            // from earlier.
            UpdateHint();
        }));
    }

    private void OnClick()
    {
        hasNewPet = false;
        hasEmptyPet = false;
        UpdateHint();
    }

    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            if (ME.isInGame)
            {
                ME.user.dbase.RemoveTriggerField(gameObject.GetInstanceID().ToString() + "formation");
                ME.user.baggage.eventCarryChange -= CarryChanged;
            }
        }));
    }

    void UpdateData(object para, object[] list)
    {
        if (PetStore.singleton != null)
        {
            return;
        }
        hasEmptyPet = HasEmptyPos();
        UpdateHint();
    }

    void CarryChanged(string[] pos)
    {
        if (PetStore.singleton != null)
        {
            return;
        }
        // The first monster found among the changed positions sets the flag and ends the loop.
        for (int i = 0; i < pos.Length; i++)
        {
            Property p = ME.user.baggage.GetCarryByPos(pos[i]);
            if (PropertyM.IsMonster(p))
            {
                hasNewPet = true;
                UpdateHint();
                return;
            }
        }
    }

    bool HasEmptyPos()
    {
        List<string> FightPets = PetM.GetFightPets();
        int embattleNum = ME.user.Query<int>("embattle_num");
        // Example: embattle_num 5 is capped to 4. Fight pets ["a", "", "b", "c", "d"] count 3 in
        // the first four slots, and 3 < 4 gives true.
        embattleNum = (embattleNum > 4 ? 4 : embattleNum);
        int curPetNum = 0;
        for (int i = 0; i < FightPets.Count; i++)
        {
            if (FightPets[i] != string.Empty && i < 4)
            {
                curPetNum++;
            }
        }
        if (curPetNum < embattleNum)
        {
            return true;
        }
        return false;
    }

    void UpdateHint()
    {
        if (PetStore.singleton != null || NewBie.Step < 392)
        {
            EffectHintTool.Get(gameObject).DetachEffect();
            return;
        }
        // With effects off, an already attached effect is left in place.
        if (!EffectM.showEffect)
        {
            return;
        }
        if (hasEmptyPet || hasNewPet)
        {
            EffectHintTool.Get(gameObject).AttachEffect("EffectPrefabs/ef_ui_008_1", transform.parent, transform.localPosition);
        }
        else
        {
            EffectHintTool.Get(gameObject).DetachEffect();
        }
    }
}
