using UnityEngine;
using System.Collections;
using Logic;
using Logic.LPC;

/// <summary>
/// Scripted dialogue of the newbie steps. Each page (CreateMenu) is shown as a menu through the NPC
/// talk dialog of MenuFactory, one after another; IsPlaying holds until the last page is closed.
/// </summary>
public class NewbieStart_Menu : MonoBehaviour
{
	public bool IsPlaying { get; private set; }

	/// <summary>
	/// One page: content (with tip as a second line when given) spoken by name. icon is the speaker's
	/// half portrait (monster class id); 0 is the player, shown by the player's domain address.
	/// sound is the page's voice number, kept in the page. Its one item, a "close", gives the dialog its
	/// next-page button, which ends the page.
	/// </summary>
	public static LPCValue CreateMenu(string content, string tip, int icon, string name, int sound = 0)
	{
		LPCValue menu = LPCValueFactory.CreateMapping();
		menu.AsMapping["content"] = LPCValueFactory.Create(string.IsNullOrEmpty(tip) ? content : content + "\n" + tip);
		if (icon > 0)
		{
			menu.AsMapping["icon"] = LPCValueFactory.Create(icon);
		}
		else
		{
			menu.AsMapping["who"] = LPCValueFactory.Create(ME.user.Query<string>("domain_address"));
		}
		menu.AsMapping["name"] = LPCValueFactory.Create(name);
		menu.AsMapping["sound"] = LPCValueFactory.Create(sound);
		LPCValue close = LPCValueFactory.CreateMapping();
		close.AsMapping["type"] = LPCValueFactory.Create("close");
		menu.AsMapping["items"] = LPCValueFactory.CreateArray();
		menu.AsMapping["items"].AsArray.Add(close);
		return menu;
	}

	public void Play(params LPCValue[] menus)
	{
		IsPlaying = true;
		Coroutine.DispatchService(_Play(menus), gameObject, delegate { IsPlaying = false; }, string.Empty);
	}

	IEnumerator _Play(LPCValue[] menus)
	{
		foreach (LPCValue menu in menus)
		{
			ME.dbase.Set("current_menu", menu);
			MenuM.Parse();
			if (!MenuFactory.ShowMenu())
			{
				continue;
			}
			// A page ends when its dialog is closed.
			while (MenuFactory.dialog != null && MenuM.CurrMenu != null)
			{
				yield return null;
			}
		}
		IsPlaying = false;
	}
}
