/*
 * Holds the miracle effect prefabs assigned on the component and exposes the last awakened
 * instance through a static field.
 */
using UnityEngine;
using Logic;

public class MiracleEffect : MonoBehaviour
{
    public static MiracleEffect instance = null;

    public GameObject starEffect;
    public GameObject titleEffect;
    public GameObject shenguoEffect;
    public GameObject xianjiEffect;
    public GameObject shenenEffect;
    public GameObject twoTimesEffect;
    public GameObject tenTimesEffect;
    public GameObject upgradeEffect;
    public GameObject xianjiSuccess;
    public GameObject bonusEffect;

    public GameObject effectRoot;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// True once any instance has run Awake.
    /// </summary>
    public static bool HadDownload()
    {
        return instance != null;
    }
}
