/*
 * Singleton holding the target fighters that CombatView_Play reads.
 */
using UnityEngine;

public class CombatView_Targets : MonoBehaviour
{
    public static CombatView_Targets instance;
    
    public FighterController[] targets;

    void Awake()
    {
        instance = this;
    }
}
