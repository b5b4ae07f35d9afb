/*
 * Combines the hint components on the owners objects into two map badges: eventHint for plunder or
 * transport hints, and combatHint for plunder-going or instance hints. Awake, once scheduled,
 * gathers each component type from every owner into its own list and runs CheckHints once.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldMapHomeHint : MonoBehaviour {

	public GameObject eventHint;
	public GameObject combatHint;

	public List<GameObject> owners = new List<GameObject>();

	List<PlunderGoingHint> hints = new List<PlunderGoingHint>();
	List<PlunderBtnHint> plunderHints = new List<PlunderBtnHint>();
	List<InstanceAssbyHint> assbyHints = new List<InstanceAssbyHint>();
	List<TransportHint> transportHints = new List<TransportHint>();

	void Awake()
	{
		Scheduler.Call (() => 
		{
			PlunderGoingHint hint;
			PlunderBtnHint plunderHint;
			InstanceAssbyHint assbyHint;
			TransportHint transportHint;
			foreach(GameObject owner in owners)
			{
				hint = owner.GetComponent<PlunderGoingHint>();
				if(hint != null)
				{
					hints.Add(hint);
				}
				plunderHint = owner.GetComponent<PlunderBtnHint>();
				if(plunderHint != null)
				{
					plunderHints.Add(plunderHint);
				}
				assbyHint = owner.GetComponent<InstanceAssbyHint>();
				if(assbyHint != null)
				{
					assbyHints.Add(assbyHint);
				}
				transportHint = owner.GetComponent<TransportHint>();
				if(transportHint != null)
				{
					transportHints.Add(transportHint);
				}
			}
			CheckHints();
		});
	}

	public void CheckHints()
	{
		// Both badges start hidden, so a list with no matching entry leaves its badge off.
		ForceUnActive ();
		bool reIsConditionOk = false;
		if (plunderHints != null && plunderHints.Count != 0) 
		{
			for (int i = 0; i < plunderHints.Count; i++)
			{
				if (plunderHints[i].isConditionOk())
				{
					reIsConditionOk = true;
					break;
				}
				else
				{
					reIsConditionOk = false;
				}
			}
		}
		// The event badge is set only inside this loop, so with no TransportHint collected it
		// stays off. Once it is shown, the method returns without evaluating combat.
		foreach (var item in transportHints)
		{
			if(reIsConditionOk||item.isConditionOk())
			{
				eventHint.SetActive(true);
				return;
			}
			else
			{
				eventHint.SetActive(false);
			}
		}

		// The flag carries over from the plunder check; this loop overwrites it whenever any
		// PlunderGoingHint was collected.
		if (hints != null && hints.Count != 0) 
		{
			for (int i = 0; i < hints.Count; i++)
			{
				if (hints[i].isConditionOk())
				{
					reIsConditionOk = true;
					break;
				}
				else
				{
					reIsConditionOk = false;
				}
			}
		}
		foreach (var item in assbyHints)
		{
			if(reIsConditionOk||item.isConditionOk())
			{
				combatHint.SetActive(true);
				break;
			}
			else
			{
				combatHint.SetActive(false);
			}
		}
	}

	public void ForceUnActive()
	{
        if (eventHint != null)
        {
			eventHint.SetActive(false);
        }
        if (combatHint != null)
        {
			combatHint.SetActive(false);
        }
	}

}
