/*
 * Shows an IMGUI window where a rid is typed and looked up. The result text lists the object's
 * name, its container contents when it is a container, its skill levels, and its full dbase
 * description.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public class GDCharInfo : MonoBehaviour 
{
    private float windowW;
    private float windowH;

    private string rid = "520NSW00812J";
    private string clue = string.Empty;

    void OnGUI()
    {
        windowW = Screen.width - 60;
        windowH = Screen.height - 60;

        GUI.Window(2, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow, "角色信息查询");
    }

    void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭")) {
            Destroy(this);
            return;
        }

        GUI.Label(new Rect(10, 30, 100, 20), "请输入角色rid：");
        rid = GUI.TextField(new Rect(120, 30, 120, 20), rid);
        if (GUI.Button(new Rect(270, 30, 80, 20), "查询")) { 
            // The rid is upper-cased before lookup, so lower-case input finds the same object.
            GetPropertyInfo(rid.ToUpper());
        }

        GUI.TextArea(new Rect(20, 60, windowW - 40, windowH - 70), clue);
    }

    void GetPropertyInfo(string rid)
    {
        Property p = Rid.FindObjectByRid(rid);
        if (p == null) {
            clue = "对象不存在";
            return;
        }

        clue = string.Empty;
        clue += string.Format("名字：{0}", p.GetName());
        if (p is Container) {
            clue += "\n容器物品：\n";
            // Container items are listed four per line; n counts entries to place the line breaks.
            int n = 0;
            SortedDictionary<string, Property> items = (p as Container).baggage.GetCarry();
            foreach (string cons in items.Keys) {
                clue += string.Format("  {0} : {1}", cons, items[cons].GetName());
                n++;
                if (n % 4 == 0) clue += "\n";
            }
        }

        LPCMapping skills = p.skill.GetAllSkills();
        if (skills != null) {
            clue += "\n技能信息：\n  ";
            // Each skill is shown as an id:level pair followed by a comma.
            foreach (int i in skills.Keys) {
                clue += string.Format("{0}:{1}, ", i, skills[i].AsMapping["level"].ToString());
            }
        }


        // The full dbase description is always appended last, after the optional sections.
        clue += "\n\ndbase:" + p.dbase.QueryEntireDbase()._GetDescription(0);
    }
}
