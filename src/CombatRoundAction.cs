/*
 * An action that logs the round number, stores it in CombatM.CurrRound and ends at once; rounds
 * above zero also call RoundUI.Show.
 */
using UnityEngine;
using Logic;
using Logic.LPC;

public class CombatRoundAction : IAction
{
    private int round = 0;

    /// <summary>
    /// The name carries the round, so round 3 gives "round3".
    /// </summary>
    public override string GetName()
    {
        return "round" + round;
    }

    public static CombatRoundAction New(int round)
    {
        CombatRoundAction act = new CombatRoundAction();
        act.SetRound(round);
        return act;
    }

    public void SetRound(int r)
    {
        round = r;
    }

    public override void Play()
    {
        App.log.Print("当前回合数：{0}", round);
        CombatM.CurrRound = round;
        state = PlayState.End;

        if (round > 0)
        {
            RoundUI.Show(round);
        }
    }

    public override void Abort()
    {
        state = PlayState.End;
    }
}
