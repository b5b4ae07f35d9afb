/*
 * Keeps its GameObject alive across scene loads; Update does nothing.
 */
using System.Net.Sockets;

using UnityEngine;


public class TestOnly : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
		if (!App.IsInit)
		{
			return;
		}
		return;
    }
}
