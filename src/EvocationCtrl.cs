/*
 * Shows the old evocation UI when the evocation option mode is 0, first requesting its info, and
 * otherwise shows the new UI.
 */
using UnityEngine;

public class EvocationCtrl : MonoBehaviour
{
    public static EvocationCtrl instance;
	public GameObject newUI;
	public GameObject oldUI;
	
	void Start()
	{
		instance = this;
		if (Logic.OptionM.evocationMode == 0)
		{
            //原来的机制 (游戏商场版本)
			Logic.Operation.CmdRequestEvocationInfo.Go();
			oldUI.SetActive(true);
		}
		else
		{
			//新机制
			newUI.SetActive(true);
		}
	}
	
	void Update ()
	{
    }
	
}
