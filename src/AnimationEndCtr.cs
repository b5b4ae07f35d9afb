/*
 * Finishes a combat animation sequence. The static End call runs a coroutine on the last-awakened
 * instance, which drains pending scene playback and waits for the combo display. It then ends the
 * animation and clears preloaded effects.
 */
using UnityEngine;
using System.Collections;
public class AnimationEndCtr : MonoBehaviour
{
    private static AnimationEndCtr instance;
    private bool isWaiting = false;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Ignored while a previous run is still pending; isWaiting is cleared both by the coroutine's
    /// finally block and by the completion callback.
    /// </summary>
    public static void End()
    {
        if (instance == null || instance.isWaiting)
            return;
        instance.isWaiting = true;
        Coroutine.DispatchService(instance._End(), instance.gameObject, delegate()
        {
            if (instance != null)
            {
                instance.isWaiting = false;
            }
        }, string.Empty);
    }

    IEnumerator _End()
    {
        try
        {
            int _startTime = Logic.GameUtil.Tick;
            // Capped at 10 * 1000 Tick units. When action data is queued but no action node
            // exists, playback is restarted.
            while ((Scene.IsScenePlaying() || ActionFactory.HasData) && Logic.GameUtil.Tick - _startTime < 10 * 1000)
            {
                if (ActionFactory.HasData && !ActionFactory.HasActionNode)
                {
                    ActionFactory.StartScene();
                    Scene.StartPlay();
                }
                yield return null;
            }

            float _ft = Time.time;
            // Waits at most 5 seconds of Time.time while the combo UI is still shown.
            while (Time.time - _ft < 5 && ComboUI.instance != null && ComboUI.instance.gameObject.activeInHierarchy)
            {
                yield return null;
            }
            Logic.CombatM.EndAnimation();
            EffectPreLoader.Clear();
        }
        finally
        {
            isWaiting = false;
        }

    }
}
