using UnityEngine;

/// <summary>
/// Base of the hint badges: registers itself with HintController on Awake, so that UpdateHint is
/// polled while in game, and leaves it again on destroy.
/// </summary>
public class BaseHint : MonoBehaviour
{
    void Awake()
    {
        InitOnAwake();
    }

    void OnDestroy()
    {
        ClearOnDestroy();
    }

    public virtual void InitOnAwake()
    {
        HintController.AddHint(this);
    }

    public virtual void UpdateHint()
    {
    }

    public virtual void ClearOnDestroy()
    {
        HintController.RemoveHint(this);
    }
}
