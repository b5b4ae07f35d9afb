/*
 * Shows the recommended server on the login screen and opens PhoneServerUI when its button is
 * clicked. Redraw takes the group name and dist from GameSetting.RecommendServer, writes the dist
 * to PlayerPrefs under "recommend_server" and shows both on the label. PhoneServerUI calls Redraw
 * again after a choice is confirmed.
 */
using System.Collections.Generic;
using Logic;
using static Logic.Operation;
using UnityEngine;

public class PhoneRecommendServer : MonoBehaviour
{
    public UILabel label;
    public CButton button;
    public UILabel labelClue;
    public UILabel labelAnti;
    public static PhoneRecommendServer instance;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            instance = this;

            button.ClickHandler += delegate(GameObject sender)
            {
                PhoneServerUI.Open();
            };
            // The clue and anti labels are optional; each is hidden only if it is assigned.
            if (labelClue != null)
            {
                labelClue.gameObject.SetActive(false);
            }
            if (labelAnti != null)
            {
                labelAnti.gameObject.SetActive(false);
            }
            Redraw();
        });
    }

    public void Redraw()
    {
        Dictionary<string, string> distInfo = GameSetting.RecommendServer;
        PlayerPrefs.SetString("recommend_server", distInfo["dist"]);
        // For example, a GroupName of "A" and a dist of "S1" give the label text "A S1".
        label.text = string.Format("{0} {1}", distInfo["GroupName"], distInfo["dist"]);
    }
}
