/*
 * Shows a dialog's speaker name and texture, then waits until the texture's move reports finished
 * before showing the text content. The static items list is shared by every Dialog and is emptied
 * by Show and by OnDestroy.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

public class Dialog : MonoBehaviour
{
	public CommonMove dialogTextureMsOb;
	public DialogContent dcOb;
	public DialogObName dcNameOb;
	public DialogTexture dtOb;
	/// <summary>
	/// Static, so leftovers from one dialog are cleared by the next one's Show.
	/// </summary>
	public static List<GameObject> items = new List<GameObject>();
	private void Awake()
	{
		SceneM.eventUnload += delegate
		{
			MenuFactory.HideMenu();
		};
		if (InstanceUserMoveController.instance != null)
		{
			InstanceUserMoveController.instance.CancelWalk();
		}
	}

	private void Start()
	{
		Scheduler.Call(delegate
		{
			Show();
		});
	}

	private void OnDestroy()
	{
		Scheduler.Call(delegate
		{
			if (0 < items.Count)
			{
				foreach (GameObject item in items)
				{
					Object.Destroy(item);
				}
				items.Clear();
			}
		});
	}

	public void Show()
	{
		if (0 < items.Count)
		{
			// The first item is only deactivated and the rest are destroyed, but the list drops
			// all of them.
			items[0].SetActive(false);
			for (int i = 1; i < items.Count; i++)
			{
				Object.Destroy(items[i]);
			}
			items.Clear();
		}
		dcNameOb.ShowDialogObName();
		dtOb.ShowTexture();
		Coroutine.DispatchService(ShowContent(), gameObject, null, string.Empty);
	}

	private IEnumerator ShowContent()
	{
		// Checks once per frame; if the move has already finished, the content shows at once.
		while (!dialogTextureMsOb.isFinished)
		{
			yield return null;
		}
		dcOb.ShowContent();
	}
}
