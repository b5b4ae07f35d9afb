/*
 * Full-screen editor that builds a debug battle from a list of monsters, each with a class_id and
 * a numbered list of skill ids. State lives in `monsters`: an int key from 1 upward maps to a
 * dictionary holding "class_id" (int) and optionally "skills" (a Dictionary<int,int> from slot
 * 1..n to skill id). DrawWindow edits this state in place every frame and shows names looked up
 * through PropertyM and SkillM. StartCombat copies the state into nested LPC mappings and sends it
 * to the server.
 */
using System;
using System.Collections.Generic;

using Logic;
using Logic.LPC;

using UnityEngine;


public class GDCombatInfo : MonoBehaviour
{
    float windowW;
    float windowH;
    /// <summary>
    /// Keys are only ever added as Count + 1 and removed all at once by Clear, so they stay a run
    /// 1..N.
    /// </summary>
    Dictionary<int,Dictionary<string,object>> monsters = new Dictionary<int, Dictionary<string,object>>();

    void OnGUI()
    {
        // Unlike the other debug panels, this window covers the whole screen with no margin, so
        // the centring offsets are zero.
        windowW = Screen.width;
        windowH = Screen.height;
        GUI.Window(1000, new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2,
               windowW, windowH), DrawWindow, "战场设置");
    }

    void DrawWindow(int id)
    {
        GUI.backgroundColor = UnityEngine.Color.gray;
        // The same gray box is drawn ten times over the same area, which stacks the layers on top
        // of each other behind the controls.
        for (int i = 0; i < 10; i++){
            GUI.Box(new Rect(1, 20, windowW - 2, windowH), string.Empty);
        }

        if (GUI.Button(new Rect(windowW - 80, 20, 60, 20), "关闭"))
        {
            Destroy(this);
            return;
        }

        float yOffset = 40;
        // Only keys 1 to 10 are drawn. Each monster row takes 60 pixels, with its skill fields 25
        // pixels below the class_id field.
        for (int i = 1; i <= 10; i++){
            if(!monsters.ContainsKey(i)){
                continue;
            }
            Dictionary<string,object> dic = monsters[i];
            int classId = dic.ContainsKey("class_id") ? (int)dic["class_id"] : 0;

            GUI.Label(new Rect(20, yOffset + 5, 100, 20), "class_id：");
            // Writing back on every draw makes "class_id" present from the first frame a monster
            // is shown, defaulting to 0.
            dic["class_id"] = Convert.ToInt32(GUI.TextField(new Rect(80, yOffset + 5, 80, 20), classId.ToString()));

        	// An id with no string "name" property is shown as "(不存在)" rather than a name.
        	LPCValue val = PropertyM.BasicQuery((int)dic["class_id"], "name");
        	if(val == null || !val.IsString){
                GUI.Label(new Rect(170, yOffset + 5, 100, 20), "(不存在)");
            }else{
                GUI.Label(new Rect(170, yOffset + 5, 100, 20), "("+val.AsString+")");
            }

            if(GUI.Button(new Rect(300, yOffset + 5, 120, 20), "添加回合策略")){
                if(!dic.ContainsKey("skills")){
                    dic["skills"] = new Dictionary<int, int>();
                }
                Dictionary<int, int> skills = dic["skills"] as Dictionary<int, int>; 
                // Slots are numbered Count + 1. With two skills, a click adds skills[3] = 0, drawn
                // at x = 10 + 2 * 150 = 310.
                skills[skills.Count + 1] = 0;
            }
            if(dic.ContainsKey("skills")){
                Dictionary<int, int> skills = dic["skills"] as Dictionary<int, int>; 
                // Skill slots are laid out horizontally, 150 pixels apart; each has a 60-pixel id
                // field followed by the looked-up skill name.
                for(int j = 1;j <= skills.Count;j++){
                    skills[j] = Convert.ToInt32(GUI.TextField(new Rect(10 + (j - 1) * 150, yOffset + 30, 60, 20), skills[j].ToString()));

                    Dbase dbase = SkillM.GetSkillInfo(skills[j]);
                    if(dbase == null || dbase.Query("name", string.Empty) == string.Empty){
                        GUI.Label(new Rect(10 + (j - 1) * 150 + 60, yOffset + 30, 80, 20), "(不存在)");
                    }else{
                        GUI.Label(new Rect(10 + (j - 1) * 150 + 60, yOffset + 30, 80, 20), string.Format("({0})", dbase.Query("name", string.Empty)));
                    }
                }
            }
            yOffset += 60;
        }

        if(GUI.Button(new Rect(10, yOffset, 80, 40), "添加怪物")){
            // Copying the keys only to count them; a fourth monster gets key 4 when keys 1 to 3
            // exist.
            List<int> keyList = new List<int>(monsters.Keys);
            monsters[keyList.Count + 1] = new Dictionary<string, object>();
        }
        if(GUI.Button(new Rect(100, yOffset, 80, 40), "清空怪物")){
            monsters.Clear();
        }
        if (GUI.Button(new Rect(200, yOffset, 100, 60), "开启战斗")){
            StartCombat();
        }
    }

    /// <summary>
    /// Builds a mapping of monster key to {class_id, skills}. Each monster always gets a "skills"
    /// mapping, even an empty one when no strategy was added.
    /// </summary>
    void StartCombat(){
        LPCValue val = LPCValueFactory.CreateMapping();
        foreach(int key in monsters.Keys){
            val.AsMapping[key] = LPCValueFactory.CreateMapping();
            val.AsMapping[key].AsMapping["class_id"] = LPCValueFactory.Create((int)monsters[key]["class_id"]);
            val.AsMapping[key].AsMapping["skills"] = LPCValueFactory.CreateMapping();

            if(!monsters[key].ContainsKey("skills")){
                continue;
            }

            Dictionary<int, int> skills = monsters[key]["skills"] as Dictionary<int, int>; 
            foreach(int skillKey in skills.Keys){
                val.AsMapping[key].AsMapping["skills"].AsMapping[skillKey] = LPCValueFactory.Create(skills[skillKey]);
            }
        } 

        Communicate.Send2GS("CMD_START_DEBUG_COMBAT", Operation.PackArgs("monsters", val));
    }
}
