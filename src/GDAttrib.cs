/*
 * Shows an IMGUI window for editing numeric attributes of the player or one of their pets, then
 * sending the changes to the game server. The first draw builds a radio list of ME.user followed
 * by the pets on baggage page 2, and the selected index picks the Property. Text fields show live
 * QueryAttrib values until edited. Edits are kept in values, which is cleared whenever the
 * selection changes. The confirm button sends one CMD_ADMIN_MODIFY_ATTRIB per edited field that
 * parses as an integer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class GDAttrib : MonoBehaviour
{
    private float windowW;
    private float windowH;

    /// <summary>
    /// Keyed by attribute name. Once an entry exists, its text field shows the stored text instead
    /// of the live value.
    /// </summary>
    private Dictionary<string, string> values = new Dictionary<string, string>();
        
    private RadioButton targets;

    /// <summary>
    /// Captured once together with the radio list, so radio index i maps to pets[i - 1] and index 0
    /// to ME.user.
    /// </summary>
    private List<Property> pets;

    private int lines;
    private int currIndex;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;

        GUI.Window(3, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow, "属性修改");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭")) {
            // Closing destroys only this component, not its GameObject.
            Destroy(this);
            return;
        }

        GetTarget();
        GUI.Label(new Rect(10, 20, 100, 20), "选择目标");
        targets.Draw(new Rect(100, 20, 300, 20));

        Property p;
        
        int index = targets.Index;
        if (index == 0) {
            p = ME.user;
        }
        else {
            p = pets[index - 1];
        }

        if (index != currIndex) { 
            currIndex = index;
            values.Clear();
        }

        // Rows per column, using integer division: for example a windowH of 660 gives (660 - 100)
        // / 25 = 22 rows.
        lines = (int)(windowH - 50 - 50) / 25;

        string[]atts = new string[]{
            "damage",
            "magic_damage",
            "exp",
            "level",
            "vit",
            "max_hp",
            "speed",
            "int",
            "dex",
            "str",
            "defense",
            "magic_defense",
            "hp",
            "tp",
            "mp",
            "wp",
            "lp",
            "max_life",
            "attack",
            "magic_attack",
            "max_mp",
            "max_tp",
            "money",
            "sp",
            "bsp",
            "gsp",
            "rep",
            "vigor",
            "skill_learn_point",
            "skill_point",
            "faith",
            "talent",
            "lineage_point",
            "totem_chip",
            "heraldry",
            "oracle_friendly",
            "bind_gem",
            "divine",
            "charge_vip/sum_score"
        };

        int j = 0;
        Rect r = new Rect(20, 50, 200, 20);
        foreach (string att in atts) {
            // After every lines rows, the next entry starts a new column 250 px to the right, back
            // at the top.
            if (j % lines == 0 && j != 0) {
                r.x += 250;
                r.y = 50;
            }
            int value = p.QueryAttrib(att);

            GUI.Label(r, string.Format("{0}", att));
            if (values.ContainsKey(att)) {
                values[att] = GUI.TextField(new Rect(r.x + 120, r.y, 60, 20), values[att]);
            }
            else {
                // Retyping the original value stores nothing. But an entry that has been stored
                // stays, even if later set back to the original, and is sent on confirm.
                string text = GUI.TextField(new Rect(r.x + 120, r.y, 60, 20), value.ToString());
                if (text != value.ToString())
                    values[att] = text;
            }
            r.y += 25;
            j ++;
        }

        if (GUI.Button(new Rect((windowW - 100) / 2, windowH - 40, 100, 35), "确定修改")) {
            foreach (string att in atts) {
                int newValue;
                // Unedited and non-numeric entries are skipped.
                if (!values.ContainsKey(att) || !int.TryParse(values[att], out newValue))
                    continue;

                Communicate.Send2GS("CMD_ADMIN_MODIFY_ATTRIB", 
                    Operation.PackArgs("target_address", p.domain.GetDomainAddress(),
                                    "field", att,
                                    "value", newValue));
            }
        }
    }

    void GetTarget()
    { 
        if (targets == null) {
            pets = new List<Property>(ME.user.baggage.GetPageCarry(2).Values);

            List<string> names = new List<string>();
            List<bool> states = new List<bool>();
            names.Add(ME.user.GetName());
            states.Add(true);

            foreach (Property p in pets) {
                names.Add(p.GetName());
                states.Add(false);
            }

            targets = new RadioButton(names.ToArray(), states.ToArray());
        }
    }       
}
