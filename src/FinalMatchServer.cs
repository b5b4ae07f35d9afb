/*
 * One server slot in the final-match bracket. SetServer stores the name, sets the label and
 * refreshes the view, champion and gamble markers by comparing the name with CrossWarM values. A
 * click makes this slot the single selected one through the static selectedItem, then fills the
 * info panel with the server's members.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class FinalMatchServer : MonoBehaviour {

    UILabel nameLabel;
    //服务器标识的gameobject
    GameObject gameble;
	
    GameObject selectedOb;
    
    GameObject viewOb;

    GameObject champion;

    public string serverName;

    void Awake()
    {
        nameLabel = U3DUtil.FindChild(gameObject , "NameLabel").GetComponent<UILabel>();
        gameble = U3DUtil.FindChildDeep(gameObject , "Gameble");
        // All markers start hidden and are shown only by the Set methods below.
        gameble.SetActive(false);

        viewOb = U3DUtil.FindChildDeep(gameObject , "View");
        viewOb.SetActive(false);

        champion = U3DUtil.FindChildDeep(gameObject , "Champion");
        champion.SetActive(false);

        selectedOb = U3DUtil.FindChild(gameObject , "Selected");
        selectedOb.SetActive(false);
    }
	
	/// <summary>
	/// Shared by every slot. It holds the last clicked slot so its highlight can be cleared before
	/// the next one is selected.
	/// </summary>
	public static FinalMatchServer selectedItem;
    void OnClick()
    {
        if(selectedItem != null)
            selectedItem.SetSelected(false);

         CrossWar.singleton.isChat = false;
		
        selectedItem = this;
        SetSelected(true);
		
        ShowServerInfo();
    }

    public void SetSelected(bool select)
    {
        selectedOb.SetActive(select);
    }

    public void SetServer(string name)
    {
        serverName = name;

        // An empty name is a slot with no server yet; it gets placeholder text instead of a server
        // name.
        if(name == string.Empty)
        {
            nameLabel.text = L.CrossWarFinalMatch_8;
        }
        else if(name == CrossWarM.GetMyDist())
        {
            nameLabel.text = "[ffc75a]" + CrossWarM.GetServerName(name);
        }
        else
        {
            nameLabel.text = CrossWarM.GetServerName(name);
        }

        SetLookOn();
        SetChanpion();
        SetGameble();
    }

    public void SetLookOn()
    {
        if(serverName == CrossWarM.GetCrossLookOn())
        {
            viewOb.SetActive(true);
        }
        else
        {
            viewOb.SetActive(false);
        }
    }

    /// <summary>
    /// SetServer does not call this. Callers pass a bracket index, and the whole slot is grayed
    /// while CrossWarM reports that index as lost.
    /// </summary>
    public void SetLose(int index)
    {
        if(CrossWarM.IsServerLose(index))
        {
            GrayCtr.StartGray(gameObject);
        }
        else
        {
            GrayCtr.StopGray(gameObject);
        }

    }

    public void SetGameble()
    {
        // The empty-name check keeps an unassigned slot from ever showing the marker.
        if(serverName != string.Empty && serverName == CrossWarM.GetCrossBtnOn())
        {
            gameble.SetActive(true);
        }
        else
        {
            gameble.SetActive(false);
        }
    }

    public void SetChanpion()
    {
        if(serverName != string.Empty && serverName == CrossWarM.GetLastChampion())
        {
            champion.SetActive(true);
        }
        else
        {
            champion.SetActive(false);
        }
    }

    /// <summary>
    /// 显示服务器的成员
    /// </summary>
    public void ShowServerInfo()
    {
        if(CrossWar.singleton == null)
            return;

        // An empty slot shows a placeholder message and disables the action buttons. A named
        // server lists its members and enables them. If GetServerMembers returns null, the panel
        // and buttons are left unchanged.
        if(serverName == string.Empty)
        {
            CrossWar.singleton.ShowInfo("[ffc75a]" + L.CrossWarFinalMatch_9);
            CrossWarFinalMatch.singleton.DisableButtons();
        }
        else
        {
            LPCValue m = CrossWarM.GetServerMembers(serverName);

            if(m == null)
            {
                return;
            }

            List<string> t = new List<string>();
            t.Add("[ffc75a]" + L.CrossWarFinalMatch_10);
            t.Add(string.Empty);

            for(int i = 0 ; i < m.AsArray.Count ; i++)
            {
                LPCMapping p = m.AsArray[i].AsMapping;
                // The arguments go in the order name, level, style description, arena score, which
                // is the order CrossWarFinalMatch_11 must expect.
                t.Add(string.Format(L.CrossWarFinalMatch_11,  
                    p["name"].AsString, 
                    p["level"].AsInt, 
                    PlayerStyle.DescCN(p["style"].AsInt), 
                    p["arena_score"].AsInt));
            }

            CrossWar.singleton.ShowInfo(t);
            CrossWarFinalMatch.singleton.EnableButtons();
        }
    }
}
