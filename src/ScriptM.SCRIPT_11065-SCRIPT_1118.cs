/*
 * Builds display text for item properties and skill descriptions. Each routine converts a stored
 * format string with GameUtil.ConvertToCSFormat and fills it with values it computes. The
 * (desc_arg, prop) routines read a property array by fixed positions: index 1 is usually the
 * value, and index 2 is usually a skill id whose name comes from SkillM. Values are often stored
 * in tenths and shown after integer division by 10, and "min~max" strings are split on "~" and
 * scaled the same way. The skill routines read "fixed_desc" and "desc_arg" from skill_desc_dbase
 * and fill them with Formula results for the given skill level. All routines are static and share
 * no state.
 */
using System;
using UnityEngine;
public partial class ScriptM
{
    // ---- Define property function secion ---- 

    // Method: SCRIPT_11065
    private static System.Object SCRIPT_11065(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Return description in C# code block version.
        
        // Amend the format.
        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        // Get necessary values
        int skill_id = prop.AsArray[2].AsInt;
        string desc = prop.AsArray[3].AsString;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        // Index 1 can be an int in tenths or a "min~max" string. Index 3 is a text that goes
        // unchanged into format slot 1, and the skill name fills slot 2.
        Logic.LPC.LPCValue rate = prop.AsArray[1];

        if(rate.IsInt)
        {
            // Integer division truncates toward zero, so a rate of 125 shows as 12 and -15 shows
            // as -1. The sign is kept in this branch.
            return String.Format(fmt, rate.AsInt/10, desc, skill_name);
        }
        else if(rate.IsString)
        {
            string str = rate.AsString;
            // Both ends are made positive and then scaled, so "-150~-300" is shown as "15~30".
            string[] vals = Logic.GameUtil.Explode(str, "~");
            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            str = string.Format("{0}~{1}",min_val/10, max_val/10);

            return String.Format(fmt, str, desc, skill_name);
        }
        else
        {
            // A rate that is neither an int nor a string returns the literal below in place of
            // formatted text.
            return "Hello world65";
        }
    }
    
    // Method: SCRIPT_11066
    private static System.Object SCRIPT_11066(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Return description in C# code block version.

        string prop_id = prop.AsArray[2].AsString;
        // Index 2 holds a field id, and FieldsM supplies its display name. Index 1 holds a signed
        // level, shown as a sign plus its magnitude.
        string prop_value_des = Logic.FieldsM.GetFieldName(prop_id);

        // Get necessary values
        int level = prop.AsArray[1].AsInt;
        
        object value;

        // Index 3 is passed on without tenths scaling. A string or int is used as it is, and any
        // other kind becomes an empty string.
        Logic.LPC.LPCValue Rate = prop.AsArray[3];

        if(Rate.IsString)
        {
            value = Rate.AsString;
        }
        else if(Rate.IsInt)
        {
            value = Rate.AsInt;
        }
        else
        {
            value = string.Empty;
        }
        
        string desc_fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // Slots are 0 value, 1 field name, 2 sign and 3 magnitude. A level of -3 shows "-" and 3,
        // and a level of 0 shows "+" and 0.
        return string.Format(desc_fmt, value, prop_value_des, level>=0?"+":"-", System.Math.Abs(level));
    }
    
    // Method: SCRIPT_11067
    private static System.Object SCRIPT_11067(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int skill_id = prop.AsArray[1].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);
        // Here the skill id is at index 1 and the rate at index 2, which differs from
        // SCRIPT_11065's layout.
        int rate = prop.AsArray[2].AsInt;
        Logic.LPC.LPCValue val = prop.AsArray[3];
        object val_v;
        if(val.IsInt)
        {
            val_v = val.AsInt;
        }
        else if(val.IsString)
        {
            val_v = val.AsString;
        }
        else
        {
            val_v = string.Empty;
        }

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // The division happens before Abs, so -125 becomes -12 and then 12, and the sign is never
        // shown. The index 3 value is not scaled.
        return string.Format(fmt, skill_name, System.Math.Abs(rate/10), val_v);
    }

    // Method: SCRIPT_11068
    private static System.Object SCRIPT_11068(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int val = prop.AsArray[1].AsInt;
        int skill_id = prop.AsArray[2].AsInt;
        
        // The key is queried as spelled here. A missing key yields 0, which leaves val unscaled.
        int skill_effect_type = Logic.SkillM.GetSkillInfo(skill_id).Query("skil_effect_type", 0);
        // For effect type 4 the value is cut to 40% and truncated, so 25 gives 10 and 7 gives 2
        // (2.8 truncated).
        if(skill_effect_type == 4)
            val = (int)(val * 0.4f);
        
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // The sign test is val > 0, so zero displays as "-" followed by 0. The value is not
        // divided by 10.
        return string.Format(fmt, skill_name, val > 0 ? "+" : "-", System.Math.Abs(val));
    }
    
    // Method: SCRIPT_11069
    private static System.Object SCRIPT_11069(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // A null prop or one with fewer than three entries yields empty text, before index 2 is
        // read.
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11069)";

        // Get necessary values
        int base_val = bv.AsInt;
        // A zero value contributes no text at all.
        if(base_val == 0)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        // Values below 1000 are tenths with tier 1, so 250 shows 25 and 1. Values of 1000 or more
        // keep only the remainder mod 1000 in tenths with tier 2, so 1350 becomes 350, then 35 and
        // 2. Slot 1 is always empty and slot 3 always "+".
        if(base_val < 1000)
            return String.Format(fmt, skill_name, string.Empty, System.Math.Abs(base_val/10), "+", 1);
        else
            return String.Format(fmt, skill_name, string.Empty, System.Math.Abs(base_val%1000/10), "+", 2);
    }

    // Method: SCRIPT_1107
    private static System.Object SCRIPT_1107(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.

        // Get necessary values
        int skill_rank = skill_dbase.Query("rank", 0);
        // desc_arg is an array. Index 0 multiplies the CALC_LEVEL_MAX_HP result, indexes 1 and 3
        // are base rates, and index 2 is an int passed to CALC_SKILL_POWER.
        Logic.LPC.LPCValue arg = skill_desc_dbase.Query("desc_arg");

        // Entries may be stored as int or float, and the ternary turns either into a float.
        float hp_rate = arg.AsArray[0].IsInt ? arg.AsArray[0].AsInt : arg.AsArray[0].AsFloat;
        float rate1_base = arg.AsArray[1].IsInt ? arg.AsArray[1].AsInt : arg.AsArray[1].AsFloat;
        float rate2_base = arg.AsArray[3].IsInt ? arg.AsArray[3].AsInt : arg.AsArray[3].AsFloat;

        // The level derived from skill level and rank feeds CALC_LEVEL_MAX_HP. The product with
        // the index 0 factor is truncated to int.
        int user_level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, skill_rank);
        int max_hp = (int)(hp_rate*Formula<int>("CALC_LEVEL_MAX_HP", user_level));
        int power = Formula<int>("CALC_SKILL_POWER", skill_level, arg.AsArray[2].AsInt);
        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

        // skill_co is applied as a percentage, so a base of 50 with skill_co 120 gives 60.
        float rate1 = rate1_base*skill_co*0.01f;
        float rate2 = rate2_base*skill_co*0.01f;

        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Slots 0 to 3 are max_hp, rate1, power and rate2. The floats use default formatting
        // unless fixed_desc sets a format.
        return string.Format(fixed_desc_v, new System.Object[] { max_hp, rate1, power, rate2 });
    }

    // Method: SCRIPT_11070
    private static System.Object SCRIPT_11070(string desc_arg, Logic.LPC.LPCValue prop)
    {
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11070)";

        // Get necessary values
        int base_val = bv.AsInt;
        if(base_val == 0)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // The magnitude is shown raw with no tenths division. SCRIPT_11071 divides by 10 instead.
        return String.Format(fmt, skill_name, System.Math.Abs(base_val));
    }

    // Method: SCRIPT_11071
    private static System.Object SCRIPT_11071(string desc_arg, Logic.LPC.LPCValue prop)
    {
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11071)";

        // Get necessary values
        int base_val = bv.AsInt;
        if(base_val == 0)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // The value is divided by 10 before Abs, so 55 shows 5 and -37 shows 3. Any nonzero value
        // from -9 to 9 shows 0.
        return String.Format(fmt, skill_name, System.Math.Abs(base_val/10));
    }

    // Method: SCRIPT_11072
    private static System.Object SCRIPT_11072(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int base_skill_id = prop.AsArray.Count > 2 ? prop.AsArray[2].AsInt : prop.AsArray[0].AsInt;
        // The skill id comes from index 2 when the array has more than two entries, otherwise from
        // index 0.
        string skill_name = Logic.SkillM.GetSkillInfo(base_skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        Logic.LPC.LPCValue rate = prop.AsArray[1];
        if(rate.IsInt)
        {
            int val = rate.AsInt;
            // Multiplying by 0.1f keeps one decimal, so 125 gives "+" and 12.5, and -5 gives "-"
            // and 0.5.
            return string.Format(fmt, skill_name, val>=0?"+":"-", System.Math.Abs(val*0.1f));
        }
        
        // A rate that is not an int returns this fixed text.
        return "Unfinished prop desc script: 11072";
    }

    // Method: SCRIPT_11076
    private static System.Object SCRIPT_11076(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue rate = prop.AsArray[1];
        // Only an int or a range string is accepted.
        if(!rate.IsInt && !rate.IsString)
            return "To be added(script_11076)";

        // Get necessary values
        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);


        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        object val;
        if(rate.IsString)
        {
            string str = rate.AsString;
            string[] vals = Logic.GameUtil.Explode(str, "~");
            // A range with no "~" splits into fewer than two parts and returns marker text ending
            // in 2.
            if(vals.Length < 2)
                return "To be added(script_11076) 2";

            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            str = string.Format("{0}~{1}",min_val/10, max_val/10);
            val = str;
        }
        else
        {
            // An int rate is in tenths and keeps its sign, so -45 shows -4.
            val = rate.AsInt/10;
        }

        object per;
        // Index 4 follows the same split when it is a range string and is scaled by tenths. An int
        // percent is passed unscaled.
        Logic.LPC.LPCValue percent = prop.AsArray[4];
        if(percent.IsString)
        {
            string str = percent.AsString;
            string[] vals = Logic.GameUtil.Explode(str, "~");
            if(vals.Length < 2)
                return "To be added(script_11076) 3";

            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            str = string.Format("{0}~{1}",min_val/10, max_val/10);
            per = str;
        }
        else
        {
            per = percent.AsInt;
        }
        
        // Slots are 0 value, 1 percent and 2 skill name, the reverse of SCRIPT_11082's order.
        return String.Format(fmt, val, per, skill_name);
    }

    // Method: SCRIPT_11082
    private static System.Object SCRIPT_11082(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue rate = prop.AsArray[1];
        if(!rate.IsInt && !rate.IsString)
            return "To be added(script_11082)";

        // Get necessary values
        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        if(rate.IsString)
        {
            string str = rate.AsString;
            string[] vals = Logic.GameUtil.Explode(str, "~");
            if(vals.Length < 2)
                return "To be added(script_11082) 2";

            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            str = string.Format("{0}~{1}",min_val/10, max_val/10);
            return String.Format(fmt, skill_name, str);
        }
        else
        {
            int val = rate.AsInt;
            // Abs is applied before dividing here, so -125 becomes 125 and then 12, the same
            // result as dividing first.
            return String.Format(fmt, skill_name, System.Math.Abs(val)/10);
        }
    }

    // Method: SCRIPT_11084
    private static System.Object SCRIPT_11084(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11084)";

        // Get necessary values
        float val = bv.AsInt * 0.1f;
        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        return String.Format(fmt, val);
    }

    // Method: SCRIPT_11085
    private static System.Object SCRIPT_11085(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11085)";

        // Get necessary values
        int val = bv.AsInt/10;
        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // Integer tenths are truncated toward zero and keep their sign, so -15 shows -1.
        return String.Format(fmt, val);
    }

    // Method: SCRIPT_11086
    private static System.Object SCRIPT_11086(string desc_arg, Logic.LPC.LPCValue prop)
    {
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(SCRIPT_11086)";

        // Get necessary values
        int base_val = bv.AsInt;
        if(base_val == 0)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        // base_val is used directly as an index into SkillM.skillLevelDesc, so it must be a valid
        // position there. Zero has already returned empty.
        return String.Format(fmt, skill_name, Logic.SkillM.skillLevelDesc[base_val]);
    }

    // Method: SCRIPT_11087
    private static System.Object SCRIPT_11087(string desc_arg, Logic.LPC.LPCValue prop)
    {
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(SCRIPT_11087)";

        // The last array entry must be a string. It becomes a prefix joined to the skill name
        // through L.SCRIPT_11087_1.
        Logic.LPC.LPCValue append_val = prop.AsArray[prop.AsArray.Count - 1];
        if(!append_val.IsString)
            return "To be added(SCRIPT_11087-----)";

        // Get necessary values
        int base_val = bv.AsInt;
        if(base_val == 0)
            return string.Empty;

        string str = append_val.AsString;
        // An empty prefix string yields empty text, just like a zero value.
        if(str == string.Empty)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.SkillM.GetSkillInfo(skill_id).Query("name", string.Empty);

        // The combined text fills slot 0. The level text is looked up the same way as in
        // SCRIPT_11086.
        skill_name = str + L.SCRIPT_11087_1 + skill_name;

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        return String.Format(fmt, skill_name, Logic.SkillM.skillLevelDesc[base_val]);
    }
    
    // Method: SCRIPT_1109
    private static System.Object SCRIPT_1109(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int val = skill_level;
        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        // The skill level itself is the input to every calculation below. desc_arg holds per-skill
        // divisors or factors.
        Logic.LPC.LPCArray desc_arg = skill_desc_dbase.Query("desc_arg").AsArray;
        
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Each group of skill ids uses its own arithmetic for the same fixed_desc template.
        switch(skill_id)
        {
          case 35204:
          case 35207:
          case 35210:
            {
                // These ids return the template as stored, without ConvertToCSFormat.
                return fixed_desc;
            }
              
          case 35201:
          case 35202:
          case 35206:
          case 35216:
          case 35218:
          case 35219:
          case 35220:
            // The level is divided by the factor and "f1" rounds to one decimal, so level 7 with
            // factor 2 gives "3.5".
            return string.Format(fixed_desc_v, (val / desc_arg[0].AsFloat).ToString("f1"));
            
          case 35208:
          case 35212:
          case 35214:
            // The result is floored to one decimal before "f1", so it never rounds up. 2.96 shows
            // "2.9", where "f1" alone would show "3.0".
            return string.Format(fixed_desc_v, ((float)(System.Math.Floor((val/desc_arg[0].AsFloat)*10)/10f)).ToString("f1"));

          case 35203:
          case 35213:
          case 35215:
            // The product is passed as a float with default formatting, so level 5 with factor 1.5
            // gives 7.5.
            return string.Format(fixed_desc_v, (val * desc_arg[0].AsFloat));
          
          case 35200:
          case 35205:
          case 35209:
          case 35211:
            {
                // The factor is multiplied by the CALC_LEVEL_MAX_HP result for the level and then
                // floored to a whole number string.
                float val_array = (float)(desc_arg[0].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP",val));
                return string.Format(fixed_desc_v, System.Math.Floor(val_array).ToString());
            }

          case 35217:
            // Both divisors are read as ints and cast to float, and each quotient is rounded by
            // "f1".
            return string.Format(fixed_desc_v, ((float)val/(float)desc_arg[0].AsInt).ToString("f1"), ((float)val/(float)desc_arg[1].AsInt).ToString("f1"));
          
          case 35221:
            // Slot 0 is the truncated HP product, and slots 1 to 3 are floored one-decimal
            // quotients. Math.Floor returns double, so /10 is a floating division, the same as
            // /10f above.
            return string.Format(fixed_desc_v, (int)(desc_arg[0].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP",val)), ((float)(System.Math.Floor((val/desc_arg[1].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[2].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[3].AsFloat)*10)/10)).ToString("f1"));
          
          case 35222:
            // Two truncated HP products are followed by the level multiplied by the int factor at
            // index 2.
            return string.Format(fixed_desc_v, (int)(desc_arg[0].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP",val)), (int)(desc_arg[1].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP",val)), (val*desc_arg[2].AsInt).ToString());
          
          case 35223:
            // Two floored one-decimal quotients are formed with the same steps as the 35208 group.
            return string.Format(fixed_desc_v, ((float)(System.Math.Floor((val/desc_arg[0].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[1].AsFloat)*10)/10)).ToString("f1"));
          
          case 35224:
            // Two HP products are each truncated to int.
            return string.Format(fixed_desc_v, (int)(desc_arg[0].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP",val)), (int)(desc_arg[1].AsFloat*Formula<int>("CALC_LEVEL_MAX_HP" ,val)));
         
          case 35225:
            // Two floored quotients are followed by the level times the index 2 factor, truncated
            // to int.
            return string.Format(fixed_desc_v, ((float)(System.Math.Floor((val/desc_arg[0].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[1].AsFloat)*10)/10)).ToString("f1"), ((int)(val*desc_arg[2].AsFloat)).ToString());
            
          case 35226:
            // The truncated product of level and factor comes first, followed by three floored
            // one-decimal quotients.
            return string.Format(fixed_desc_v, (int)(val*desc_arg[0].AsFloat), ((float)(System.Math.Floor((val/desc_arg[1].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[2].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[3].AsFloat)*10)/10)).ToString("f1"));

          case 35227:
            // Three floored one-decimal quotients are formed, one for each desc_arg entry.
            return string.Format(fixed_desc_v, ((float)(System.Math.Floor((val/desc_arg[0].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[1].AsFloat)*10)/10)).ToString("f1"), ((float)(System.Math.Floor((val/desc_arg[2].AsFloat)*10)/10)).ToString("f1"));

          default:
          {
            // Any id not listed returns the raw template, the same as the 35204 group.
            return fixed_desc;
          }
        }

    }
    
    // Method: SCRIPT_11090
    private static System.Object SCRIPT_11090(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt)
            return "To be added(script_11090)";

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        int val = bv.AsInt;
        // Tenths are truncated and the sign is kept, unlike SCRIPT_11092, which takes Abs.
        return String.Format(fmt, val/10);
    }

    // Method: SCRIPT_11092
    private static System.Object SCRIPT_11092(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt && !bv.IsString)
            return "To be added(script_11092)";

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        if(bv.IsString)
        {
            string str = bv.AsString;
            string[] vals = Logic.GameUtil.Explode(str, "~");
            // A range without "~" returns marker text ending in 2.
            if(vals.Length < 2)
                return "To be added(script_11092) 2";

            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            // Both range ends are made positive and scaled, so "-100~-250" shows "10~25".
            str = string.Format("{0}~{1}",min_val/10, max_val/10);

            return String.Format(fmt, str);
        }

        int val = bv.AsInt;
        // An int value shows its magnitude in tenths, so -125 gives 12.
        return String.Format(fmt, System.Math.Abs(val)/10);
    }

    // Method: SCRIPT_11094
    private static System.Object SCRIPT_11094(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt && !bv.IsString)
            return "To be added(script_11094)";

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);

        if(bv.IsString)
        {
            string str = bv.AsString;
            string[] vals = Logic.GameUtil.Explode(str, "~");
            // The steps match SCRIPT_11092, differing only in the marker text.
            if(vals.Length < 2)
                return "To be added(script_11094) 2";

            int min_val = System.Math.Abs(Logic.GameUtil.atoi(vals[0]));
            int max_val = System.Math.Abs(Logic.GameUtil.atoi(vals[1]));
            str = string.Format("{0}~{1}",min_val/10, max_val/10);

            return String.Format(fmt, str);
        }

        int val = bv.AsInt;
        return String.Format(fmt, System.Math.Abs(val)/10);
    }

    // Method: SCRIPT_1110
    private static System.Object SCRIPT_1110(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.

        // Get necessary values
        Logic.LPC.LPCValue arg = skill_desc_dbase.Query("desc_arg");
        // The math is integer, multiplying before dividing, so skill_co 120 with arg 30 gives
        // 3600/100 = 36. Here desc_arg is a single int, not an array.
        int rate = Formula<int>("CALC_SKILL_POWER_CO", skill_level) * arg.AsInt / 100;
        int distance = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);

        string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Slot 0 is the range and slot 1 the rate as a string.
        return string.Format(fixed_desc_v, distance, rate.ToString());
    }

    // Method: SCRIPT_11102
    private static System.Object SCRIPT_11102(string desc_arg, Logic.LPC.LPCValue prop)
    {
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(!bv.IsInt && !bv.IsString)
            return "To be added(script_11102)";

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        if(bv.IsString)
        {
            string str = bv.AsString;
            string symbol = "+";
            // A string value keeps its own text, and the sign slot comes from its leading
            // character. "-5" fills slot 0 with "-" and slot 1 with "-5".
            if(str.Length > 0 && str[0] == '-')
                symbol = "-";

            return String.Format(fmt, symbol, str);
        }

        int val = bv.AsInt;
        // An int uses > 0 for the sign, so zero shows "-" and 0. The magnitude is in tenths.
        return String.Format(fmt, val>0 ? "+" : "-", System.Math.Abs(val)/10);
    }

    // Method: SCRIPT_11104
    private static System.Object SCRIPT_11104(string desc_arg, Logic.LPC.LPCValue prop)
    {
        // Any input returns this fixed text.
        return "Unfinished prop desc script: 11104";
    }

    // Method: SCRIPT_11105
    private static System.Object SCRIPT_11105(string desc_arg, Logic.LPC.LPCValue prop)
    {
        if(prop == null || prop.AsArray.Count < 3)
            return string.Empty;

        int skill_id = prop.AsArray[2].AsInt;
        string skill_name = Logic.TalentM.GetSkillName(skill_id);
        // Ids 1 to 5 each choose their own label from L, and any other id uses the sixth.
        if(skill_id == 1)
            skill_name = L.SCRIPT_11105_1;
        else if(skill_id == 2)
            skill_name = L.SCRIPT_11105_2;
        else if(skill_id == 3)
            skill_name = L.SCRIPT_11105_3;
        else if(skill_id == 4)
            skill_name = L.SCRIPT_11105_4;
        else if(skill_id == 5)
            skill_name = L.SCRIPT_11105_5;
        else
            skill_name = L.SCRIPT_11105_6;

        string fmt = Logic.GameUtil.ConvertToCSFormat(desc_arg);
        
        Logic.LPC.LPCValue bv = prop.AsArray[1];
        if(bv.IsInt)
        {
            int val = bv.AsInt;
            // An int value is shown as a sign plus its raw magnitude, with no tenths division.
            return String.Format(fmt, skill_name, val>=0?"+":"-", System.Math.Abs(val));
        }
        else if(bv.IsString)
        {
            string t_val = bv.AsString;
            string[] vals = Logic.GameUtil.Explode(t_val, "~");
            // The base keeps its sign and the second value is made positive. When the base is
            // negative the sign slot is empty, because the range text already starts with "-". So
            // "5~10" shows "+5~10" and "-5~-10" shows "-5~10".
            int base_val = Logic.GameUtil.atoi(vals[0]);
            int add_val = Logic.GameUtil.atoi(vals[1]);
            t_val = string.Format("{0}~{1}", base_val, System.Math.Abs(add_val));

            return String.Format(fmt, skill_name, base_val<0?string.Empty:"+", t_val);
        }
        
        // A value that is neither an int nor a string returns this fixed text.
        return "Unfinished prop desc script: 111";
    }
    
    // Method: SCRIPT_1111
    private static System.Object SCRIPT_1111(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int rate = 0;
        // Three id groups use the same formula. Any other id leaves the rate at 0.
        if(skill_id == 20002 || skill_id == 20025)
        {
            // The formula result is in tenths and is truncated, so 155 shows 15.
            rate = Formula<int>("CALC_STEAL_RETE", who, skill_level)/10;
        }
        else if(skill_id == 20069 || skill_id == 20091)
        {
            rate = Formula<int>("CALC_STEAL_RETE", who, skill_level)/10;
        }
        else if(skill_id == 20045)
        {
            rate = Formula<int>("CALC_STEAL_RETE", who, skill_level)/10;
        }
        
        // The template is read through AsString and receives the rate in slot 0.
        string disabled_buff = skill_desc_dbase.Query("fixed_desc").AsString;
        
        string fmt = Logic.GameUtil.ConvertToCSFormat(disabled_buff);
        return string.Format(fmt, rate);
    }

    // Method: SCRIPT_1112
    private static System.Object SCRIPT_1112(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Get necessary values
        Logic.LPC.LPCArray skill_values = skill_dbase.Query("skill_damage_fix_co").AsArray;
        // The whole skill_damage_fix_co array from skill_dbase is passed to CALC_SKILL_POWER,
        // where SCRIPT_1107 passes an int.
        int rate = Formula<int>("CALC_SKILL_POWER", skill_level, skill_values);
        int distance = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);

        Logic.LPC.LPCValue arg1 = skill_desc_dbase.Query("desc_arg");

        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        // Each desc_arg entry is scaled by skill_co as a percentage, so 40 at skill_co 150 gives
        // 60.
        float damage = (arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat)*skill_co*0.01f;
        float rate2 = (arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat)*skill_co*0.01f;
        float rate3 = (arg1.AsArray[2].IsInt ? arg1.AsArray[2].AsInt : arg1.AsArray[2].AsFloat)*skill_co*0.01f;

        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Slots are 0 range, 1 power, then the three scaled values.
        return String.Format(fixed_desc_v, distance, rate, damage, rate2, rate3);
    }

    // Method: SCRIPT_1113
    private static System.Object SCRIPT_1113(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        Logic.LPC.LPCValue arg1 = skill_desc_dbase.Query("desc_arg");

        // The level is taken from who's "level" attribute, not derived from the skill level as in
        // SCRIPT_1107.
        int user_level = who.QueryAttrib("level");
        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);

        float damage1 = (arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat)*skill_co*0.01f;
        float damage2 = (arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat)*skill_co*0.01f;

        // For these four ids, damage1 becomes the index 0 factor times the HP formula times
        // skill_co/100, truncated. So 0.5 × 1000 × 120 / 100 gives 600.
        if(skill_id == 20504 || skill_id == 20505 || skill_id == 20506 || skill_id == 20507)
        {
            damage1=(int)((arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat)*Formula<int>("CALC_LEVEL_MAX_HP",user_level)*skill_co/100.0f);
        }
        
        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // damage1 and damage2 fill slots 0 and 1 as floats.
        return string.Format(fixed_desc_v, damage1, damage2);
    }

    // Method: SCRIPT_1114
    private static System.Object SCRIPT_1114(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        Logic.LPC.LPCValue arg1 = skill_desc_dbase.Query("desc_arg");

        float rate_2 = (arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat);
        float rate_1 = (arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat);
        float rate_3 = (arg1.AsArray[2].IsInt ? arg1.AsArray[2].AsInt : arg1.AsArray[2].AsFloat);

        // rate1 is a fixed part plus a scaled part, so 10 + 20 × 150 × 0.01 gives 40. rate2 has
        // only the scaled part.
        float rate1 = rate_2 + rate_1*skill_co*0.01f;
        float rate2 = rate_3*skill_co*0.01f;

        string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        return string.Format(fixed_desc_v, rate1, rate2);
    }
    
    // Method: SCRIPT_1115
    private static System.Object SCRIPT_1115(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        Logic.LPC.LPCValue arg1 = skill_desc_dbase.Query("desc_arg");

        float rate1_2 = (arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat);
        float rate1_1 = (arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat);
        float rate1_3 = (arg1.AsArray[2].IsInt ? arg1.AsArray[2].AsInt : arg1.AsArray[2].AsFloat);
        float rate1_4 = (arg1.AsArray[3].IsInt ? arg1.AsArray[3].AsInt : arg1.AsArray[3].AsFloat);

        float rate1 = rate1_2 + rate1_1*skill_co*0.01f;
        // Each pair is a fixed base at the first index plus a second entry scaled by skill_co
        // percent.
        float rate2 = rate1_3 + rate1_4*skill_co*0.01f;

        string fixed_desc = skill_desc_dbase.Query("fixed_desc").AsString;
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // rate2 fills slot 0 and rate1 fills slot 1, both truncated toward zero, so 10.9 shows 10.
        return string.Format(fixed_desc_v, (int)rate2, (int)rate1);
    }
    
    // Method: SCRIPT_1116
    private static System.Object SCRIPT_1116(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        Logic.LPC.LPCValue arg1 = skill_desc_dbase.Query("desc_arg");

        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        float rate1_1 = (arg1.AsArray[0].IsInt ? arg1.AsArray[0].AsInt : arg1.AsArray[0].AsFloat)*skill_co*0.01f;
        float rate1_2 = (arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat)*skill_co*0.01f;
        float rate1_3 = (arg1.AsArray[2].IsInt ? arg1.AsArray[2].AsInt : arg1.AsArray[2].AsFloat)*skill_co*0.01f;
        // The level is derived from the skill level with a fixed rank of 1.
        int user_level = Formula<int>("CALC_USER_LEVEL_BY_SKILL", skill_level, 1);
        
        // For these two ids the second value is replaced by the index 1 factor times the HP
        // formula, truncated to a whole number.
        if(skill_id == 35302 || skill_id == 35306)
        {
            rate1_2 = (int)((arg1.AsArray[1].IsInt ? arg1.AsArray[1].AsInt : arg1.AsArray[1].AsFloat)*Formula<int>("CALC_LEVEL_MAX_HP", user_level));
        }
        
        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // The three values fill slots 0 to 2 as floats with default formatting.
        return string.Format(fixed_desc_v, rate1_1, rate1_2, rate1_3);
    }
    
    // Method: SCRIPT_1117
    private static System.Object SCRIPT_1117(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        Logic.LPC.LPCArray skill_damage_fix_co = skill_dbase.Query("skill_damage_fix_co").AsArray;
        int rate = Formula<int>("CALC_SKILL_POWER", skill_level, skill_damage_fix_co);
        int distance = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);
        
        Logic.LPC.LPCValue arg = skill_desc_dbase.Query("desc_arg");
        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        float rate1 = (arg.AsArray[0].IsInt ? arg.AsArray[0].AsInt : arg.AsArray[0].AsFloat)*skill_co*0.01f;
        // Index 1 is not scaled. It is added to the scaled index 2 value to fill slot 3.
        float rate2 = arg.AsArray[1].IsInt ? arg.AsArray[1].AsInt : arg.AsArray[1].AsFloat;
        float rate3 = (arg.AsArray[2].IsInt ? arg.AsArray[2].AsInt : arg.AsArray[2].AsFloat)*skill_co*0.01f;
        
        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Slots are 0 range, 1 power, 2 rate1 and 3 the sum.
        return string.Format(fixed_desc_v, new System.Object[] { distance, rate, rate1, rate2+rate3 });
    }
    
    // Method: SCRIPT_1118
    private static System.Object SCRIPT_1118(Logic.Property who, int skill_id, int skill_level, Logic.Dbase skill_dbase, Logic.Dbase skill_desc_dbase)
    {
        // Return description in C# code block version.
        
        // Get necessary values
        int distance = Formula<int>("CALC_SKILL_ATTACK_RANGE", skill_id, skill_level);

        Logic.LPC.LPCValue arg = skill_desc_dbase.Query("desc_arg");

        int skill_co = Formula<int>("CALC_SKILL_POWER_CO", skill_level);
        // Indexes 0 and 2 are fixed parts, and indexes 1 and 3 are scaled by skill_co percent.
        // Each pair is summed for output.
        float rate1 = arg.AsArray[0].IsInt ? arg.AsArray[0].AsInt : arg.AsArray[0].AsFloat;
        float rate2 = (arg.AsArray[1].IsInt ? arg.AsArray[1].AsInt : arg.AsArray[1].AsFloat)*skill_co*0.01f;
        float rate3 = arg.AsArray[2].IsInt ? arg.AsArray[2].AsInt : arg.AsArray[2].AsFloat;
        float rate4 = (arg.AsArray[3].IsInt ? arg.AsArray[3].AsInt : arg.AsArray[3].AsFloat)*skill_co*0.01f;
        
        // For skill 20373 the scaled index 3 part is truncated, so any fraction in the second sum
        // comes only from index 2.
        if(skill_id == 20373)
        {
            rate4 = (int)((arg.AsArray[3].IsInt ? arg.AsArray[3].AsInt : arg.AsArray[3].AsFloat)*skill_co*0.01f);
        }
        
        string fixed_desc = skill_desc_dbase.Query("fixed_desc", string.Empty);
        
        string fixed_desc_v = Logic.GameUtil.ConvertToCSFormat(fixed_desc);
        // Slot 0 is the range, slot 1 the first sum and slot 2 the second sum.
        return string.Format(fixed_desc_v, new System.Object[] { distance, rate1+rate2, rate3+rate4 });
    }
}
