using UnityEngine;

/// <summary>
/// The shortcut bar of the combat screen: CombatUI shows it while a fighter waits for input
/// (state 3) and hides it when the round plays (state 2).
/// </summary>
public class CombatShortcut : MonoBehaviour
{
    public static CombatShortcut instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public static void Show()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(true);
        }
    }

    public static void Hide()
    {
        if (instance != null)
        {
            instance.gameObject.SetActive(false);
        }
    }
}
