/*
 * Singleton holding the attacking fighter that CombatView_Play reads.
 */
using UnityEngine;

public class CombatView_Source : MonoBehaviour
{
    public static CombatView_Source instance;
    public FighterController source;

    void Awake()
    {
        instance = this;
    }
}
