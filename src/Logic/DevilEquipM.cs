/*
 * Reads per-class configuration from devil_equip and builds coloured description lines for its
 * parts and their resonance bonus. A class row gives a main value and a serialized "sub" list of
 * part ids, which is restored into an LPC array. Part rows come from devil_equip_sub by sub_id.
 * The description methods prefix each line with a colour tag chosen by level band. They compute
 * values with ScriptM formulas before PropM turns a [prop, value] array into text.
 */
using System.Collections.Generic;
using UnityEngine;
using Logic.LPC;

namespace Logic
{
    //附魔装备
    public class DevilEquipM
    {
        public DevilEquipM()
        {
        }
        //职业ID
        public static int GetDevilEquipPartNum(int classID)
        {
            var xRow = GameConfig_devil_equip.instance.FindByKey("class_id",classID);
            if(xRow == null){
                return 0;
            }
            LPCValue value = LPCRestoreString.RestoreFromString(xRow.Query<string>("sub"));
            // The part count is the number of restored sub entries; a class without a row gives 0.
            return value.AsArray.Count;
        }

        //职业ID
        public static int GetDevilEquipMain(int classID)
        {
            var xRow = GameConfig_devil_equip.instance.FindByKey("class_id",classID);
            if(xRow == null){
                return 0;
            }
            return xRow.Query<int>("main");
        }

        /// <summary>
        /// 取得装备的四个附魔
        /// </summary>
        //职业ID-ID集
        public static LPCValue GetEquipDevilPart(int classID)
        {
            var xRow = GameConfig_devil_equip.instance.FindByKey("class_id",classID);
            if(xRow == null){
                return null;
            }
            return LPCRestoreString.RestoreFromString(xRow.Query<string>("sub"));
        }

        /// <summary>
        /// 取得一个附魔的信息
        /// </summary>
        public static IRow GetDevilPartInfo(int partID)
        {
            return GameConfig_devil_equip_sub.instance.FindByKey("sub_id",partID);
        }

        //取得四个附魔的信息
        public static List<string> GetDevilPartDesc(int id, int level, int maxLevel)
        {
            List<string> result = new List<string>();
            var xRow = GetDevilPartInfo(id);
            if (xRow == null)
            {
                return result;
            }

            // Three colour bands: below 30, 30 to 59, and 60 or above, which keeps the initial
            // tag.
            string color = "[e4751b]";
            
            if(level < 30)
            {
                color = "[46bfb8]";
                
            }
            else if(level < 60)
            {
                color = "[ffc75a]";
            }
            result.Add(string.Format("{0}{1}",color,xRow.Query<string>("name")));
            result.Add(string.Format("{0}{1}",color,string.Format(L.DevilEquipM_1,level,maxLevel)));
            // The cost line for the next level appears only below maxLevel.
            if(level < maxLevel ) result.Add(string.Format("{0}{1}",color,string.Format(L.DevilEquipM_2,ScriptM.Formula<int>("CALC_DEVIL_EQUIP_COST", new object[]{level}))));

            LPCValue prop = LPCValueFactory.CreateArray();
            prop.AsArray.Add(LPCValueFactory.Create(xRow.Query<int>("prop")));
            // At level 0 the formula is evaluated for level 1 and shown with a separate fixed
            // prefix; otherwise the current level's value uses the band colour.
            if (level == 0)
            {
                prop.AsArray.Add(LPCValueFactory.Create(ScriptM.Formula<int>(xRow.Query<string>("formula"), new object[]{1}) ));
                result.Add("[8e8e8e]"+string.Format(L.DevilEquipM_3, PropM.GetPropDesc(prop)));
            }
            else
            {
                prop.AsArray.Add(LPCValueFactory.Create(ScriptM.Formula<int>(xRow.Query<string>("formula"), new object[]{level}) ));
                result.Add(string.Format("{0}{1}",color,string.Format(L.DevilEquipM_4, PropM.GetPropDesc(prop))));
            }
            return result;
        }

        //取得共鸣描述
        public static List<string> GetDevilResonanceDesc( string rid, int maxLevel)
        {
            List<string> result = new List<string>();
            
            Property xRole = Rid.FindObjectByRid(rid);
            if (xRole == null)
            {
                return result;
            }

            var xRow = GameConfig_devil_equip.instance.FindByKey("class_id", xRole.GetClassID());
            
            if (xRow == null)
            {
                return result;
            }
            
            // devil_sub is expected to be an array of part levels; the colour band comes from its
            // first element only, while the resonance tier uses the lowest element.
            LPCValue level = xRole.Query("devil_sub");
            int belowZero = level.AsArray[0].AsInt; //30以下
            
            string color = "[e4751b]";
            
            if(belowZero < 30)
            {
                color = "[46bfb8]";
            }else if(belowZero < 60){
                color = "[ffc75a]";
            }
            
			int minLevel = int.MaxValue;
			
			for(int i = 0; i < level.AsArray.Count;i ++){
				if(minLevel > level.AsArray[i].AsInt){
					minLevel = level.AsArray[i].AsInt;
				}
			}
			
			// Integer division rounds the lowest level down to a multiple of 10; e.g. levels 27,
			// 35, 41, 30 give minimum 27 and tier 20.
			minLevel = minLevel/10 * 10; //每10级共鸣
			
            int id = xRow.Query<int>("resonance");
            int value = 0;
            LPCValue prop;


			// Tier 0 adds no current-bonus line.
			if (minLevel > 0)
			{
            	prop = LPCValueFactory.CreateArray();
            	value = ScriptM.Formula<int>(xRow.Query<string>("resonance_formula"), new object[]{minLevel} );
            	prop.AsArray.Add(LPCValueFactory.Create(id));
            	prop.AsArray.Add(LPCValueFactory.Create(value));
            	result.Add( color+ string.Format(L.DevilEquipM_5, PropM.GetPropDesc(prop)) );
			}
            
			// The next-tier line evaluates the formula at minLevel + 10; e.g. tier 20 with
			// maxLevel 60 shows the bonus for 30.
			if (minLevel < maxLevel )
			{
            	prop = LPCValueFactory.CreateArray();
            	value = ScriptM.Formula<int>(xRow.Query<string>("resonance_formula"), new object[]{minLevel + 10} );
            	prop.AsArray.Add(LPCValueFactory.Create(id));
            	prop.AsArray.Add(LPCValueFactory.Create(value));
            	result.Add("[8e8e8e]"+string.Format(L.DevilEquipM_6, minLevel+10, PropM.GetPropDesc(prop)));
            }
            
            return result;
        }
    }
}
