using UnityEngine;

/// <summary>
/// The bank (currency exchange) screen, prefabs/Bank/BankUI: UIManager reactivates the open one
/// through instance instead of loading it again.
/// </summary>
public class Bank : MonoBehaviour
{
    public static Bank instance;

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
}
