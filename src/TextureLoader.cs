/*
 * Builds Resources-style texture paths for player class icons, portraits, items, skills, monsters
 * and other UI images. The player class methods switch on ClassFormatType.ClassType and fall back
 * to the vampire texture for any other style. Item, portrait and monster methods look up icon ids
 * in config tables or PropertyM, and most of them fall back to an index-0 icon.
 * GetMonsterIconbyClassId passes ids through GetGappIcon, which swaps ids listed in banIcons for
 * defaultIcon while OptionM.gappMode is on. Nothing here loads a texture; the methods only build
 * strings.
 */
using System;
using System.Collections.Generic;

public class TextureLoader
{
    //配置否屏蔽图标处理
    public static List<int> banIcons = new List<int>();
    private static int defaultIcon = 30006;
	/// <summary>
	/// Any style other than the four listed yields the vampire small icon; for example, WITCH gives
	/// Textures/playerIcon/witchSmallIcon.
	/// </summary>
	public static string GetPlayerSmallIcon (int style) {
		string tex = "Textures/playerIcon/";
		switch (style) {
		    case(int) ClassFormatType.ClassType.CYCLOPS:
		        tex += "cyclopsSmallIcon";
		        break;
            case (int)ClassFormatType.ClassType.SOULSAMURAI:
                tex += "soulSamuraiSmallIcon";
                break;
		    case(int) ClassFormatType.ClassType.MUMMAY:
			    tex += "mummySmallIcon";
			    break;
	        case(int) ClassFormatType.ClassType.WITCH:
			    tex += "witchSmallIcon";
			    break;
		    default:
			    tex += "vampireSmallIcon";
			    break;
		}
		return tex;
	}
    
    /// <summary>
    /// Id 30065 skips the portrait table and uses its own id as the icon name. An id with no table
    /// row gives monstericon_0, and any other id appends the row's icon column.
    /// </summary>
    public static string GetPlayerPortraitIcon (int portraitId) {
        //主角头像特殊处理
        if (portraitId == 30065)
        {
            return "Textures/monsterIcon/monstericon_" + 30065;
        }

        IRow row = GameConfig_portrait.instance.FindByKey("id", portraitId);
        if (row == null)
        {
            return "Textures/monsterIcon/monstericon_0";
        }
        return "Textures/monsterIcon/monstericon_" + row.Query<string>("icon");
    }
    /// <summary>
    /// Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric text.
    /// </summary>
    public static string GetPlayerPortraitIcon(string portraitId)
    {
        return GetPlayerPortraitIcon(Convert.ToInt32(portraitId));
    }

    public static string GetMyPortraitIcon()
    {
        // With id 0, the class small icon for the user's style attribute is returned instead of a
        // portrait.
        int portraitId = Logic.PortraitM.GetMyId();
        if (portraitId == 0)
        {
            return GetPlayerSmallIcon(Logic.ME.user.QueryAttrib("style"));
        }
        return GetPlayerPortraitIcon(portraitId);
    }

    /// <summary>
    /// Same class mapping and fallback as GetPlayerSmallIcon, with BigIcon names.
    /// </summary>
    public static string GetPlayerBigIcon (int style) {
		string tex = "Textures/playerIcon/";
		switch (style) {
            case (int) ClassFormatType.ClassType.CYCLOPS:
			    tex += "cyclopsBigIcon";
			    break;
            case (int)ClassFormatType.ClassType.SOULSAMURAI:
                tex += "soulSamuraiBigIcon";
                break;
		    case(int) ClassFormatType.ClassType.MUMMAY:
			    tex += "mummyBigIcon";
			    break;
	        case(int) ClassFormatType.ClassType.WITCH:
			    tex += "witchBigIcon";
			    break;
		    default:
			    tex += "vampireBigIcon";
			    break;
		}
		return tex;
	}

    /// <summary>
    /// Grey variant of the big icon, with the same vampire fallback.
    /// </summary>
    public static string GetPlayerGrayBigIcon(int style)
    {
        string tex = "Textures/playerIcon/";
        switch (style)
        {
            case (int)ClassFormatType.ClassType.CYCLOPS:
                tex += "cyclopsGrayBigIcon";
                break;
            case (int)ClassFormatType.ClassType.SOULSAMURAI:
                tex += "soulSamuraiGrayBigIcon";
                break;
            case (int)ClassFormatType.ClassType.MUMMAY:
                tex += "mummyGrayBigIcon";
                break;
            case (int)ClassFormatType.ClassType.WITCH:
                tex += "witchGrayBigIcon";
                break;
            default:
                tex += "vampireGrayBigIcon";
                break;
        }
        return tex;
    }
    
    public static string GetPlayerTexture (int style) {
        string tex = "Textures/playerIcon/";
        switch (style) {
            case (int) ClassFormatType.ClassType.CYCLOPS:
                tex += "cyclopsTexture";
                break;
            case (int)ClassFormatType.ClassType.SOULSAMURAI:
                tex += "soulSamuraiTexture";
                break;
            case (int) ClassFormatType.ClassType.MUMMAY:
                tex += "mummyTexture";
                break;
            case (int) ClassFormatType.ClassType.WITCH:
                tex += "witchTexture";
                break;
            default:
                tex += "vampireTexture";
                break;
        }
        return tex;
    }

    /// <summary>
    /// Returns two paths from the playerTexture folder, the upper texture at index 0 and the lower
    /// at index 1; for example, MUMMAY gives mummyUpTexture, then mummyDownTexture.
    /// </summary>
    public static string[] GetNewPlayerTexture(int style)
    {
        string tex = "Textures/playerTexture/";
        string upTex = string.Empty;
        string downTex = string.Empty;
        List<string> textures = new List<string>();
        switch (style)
        {
            case (int)ClassFormatType.ClassType.CYCLOPS:
                upTex = tex + "cyclopsUpTexture";
                downTex = tex + "cyclopsDownTexture";
                break;
            case (int)ClassFormatType.ClassType.SOULSAMURAI:
                upTex = tex + "soulSamuraiUpTexture";
                downTex = tex + "soulSamuraiDownTexture";
                break;
            case (int)ClassFormatType.ClassType.MUMMAY:
                upTex = tex + "mummyUpTexture";
                downTex = tex + "mummyDownTexture";
                break;
            case (int)ClassFormatType.ClassType.WITCH:
                upTex = tex + "witchUpTexture";
                downTex = tex + "witchDownTexture";
                break;
            default:
                upTex = tex + "vampireUpTexture";
                downTex = tex + "vampireDownTexture";
                break;
        }
        textures.Clear();
        textures.Add(upTex);
        textures.Add(downTex);
        return textures.ToArray();
    }
    
    /// <summary>
    /// Attribute texture names put the class after the attrib prefix, such as attribWitchTexture.
    /// </summary>
    public static string GetPlayerAttribTexture (int style) {
        string tex = "Textures/playerIcon/";
        switch (style) {
            case (int) ClassFormatType.ClassType.CYCLOPS:
                tex += "attribCyclopsTexture";
                break;
            case (int) ClassFormatType.ClassType.SOULSAMURAI:
                tex += "attribSoulSamuraiTexture";
                break;
            case (int) ClassFormatType.ClassType.MUMMAY:
                tex += "attribMummyTexture";
                break;
            case (int) ClassFormatType.ClassType.WITCH:
                tex += "attribWitchTexture";
                break;
            default:
                tex += "attribVampireTexture";
                break;
        }
        return tex;
    }

    public static string GetItemIconTexture (string name) {
        // Null or empty names map to itemicon_0; other names are appended as given.
        if (string.IsNullOrEmpty(name)) {
            return "Textures/itemIcon/itemicon_0";
        }
        return "Textures/itemIcon/itemicon_" + name;
    }

    public static string GetItemIconTexture (int classId) {
        // Class id 0 or a missing icon property gives itemicon_0. Otherwise the property is read
        // again and its integer value appended, so icon 1203 gives
        // Textures/itemIcon/itemicon_1203.
        if (classId == 0 || Logic.PropertyM.BasicQuery(classId, "icon") == null)
        {
            return "Textures/itemIcon/itemicon_0";
        }
        int icon = Logic.PropertyM.BasicQuery(classId, "icon").AsInt;
        return "Textures/itemIcon/itemicon_" + icon.ToString();
    }

    public static string GetSkillIconTexture (int skillID) {
        int icon = Logic.SkillM.GetSkillIcon(skillID);
        // An icon of 0 returns an empty string instead of a fallback path, so callers must handle
        // an empty result.
        if (icon == 0) {
            return string.Empty;
        }
        return "Textures/skillIcon/skillicon_" + icon;
    }

    public static string GetMonsterIconbyClassId (int classId) {
        // A missing icon property gives monstericon_0; otherwise the id is filtered through
        // GetGappIcon.
        if (Logic.PropertyM.BasicQuery(classId, "icon") == null) {
            return "Textures/monsterIcon/monstericon_0";
        }
        int icon = GetGappIcon(Logic.PropertyM.BasicQuery(classId, "icon").AsInt);
        return "Textures/monsterIcon/monstericon_" + icon.ToString();
    }

    /// <summary>
    /// 获取战斗中头顶上的头像
    /// </summary>
    public static string GetMonsterCombatIcon(int classId)
    {
        // Maps class_id to model_id in the object model table, then to combat_icon in the model
        // table. The returned name has no Textures folder prefix, and a missing row at either step
        // gives monstericon_30014.
        IRow row = GameConfig_object_model.instance.FindByKey("class_id", classId);
        if (row != null)
        {
            int modelId = row.Query<int>("model_id");
            IRow modelRow = GameConfig_model.instance.FindByKey("model_id", modelId);
            if (modelRow != null)
            {
                return "monstericon_" + modelRow.Query<string>("combat_icon");
            }
        }
        return "monstericon_30014";
    }

    /// <summary>
    /// Returns icon unchanged unless gappMode is on and banIcons contains it, in which case
    /// defaultIcon is returned; for example, with gappMode on and 1500 banned, 1500 becomes
    /// defaultIcon while 1501 stays 1501.
    /// </summary>
    public static int GetGappIcon(int icon) 
    {
        if (!Logic.OptionM.gappMode) 
        {
            return icon;
        }
        
        if (banIcons.Contains(icon))
        {
            return defaultIcon;
        }

        return icon;
    }

    public static string GetMonsterHalfIconbyClassId (int classId) {
        // Unlike GetMonsterIconbyClassId, the icon here is not passed through GetGappIcon.
        int icon = Logic.PropertyM.BasicQuery(classId, "icon").AsInt;
        return "Textures/monsterHalfIcon/monsterhalficon_" + icon.ToString();
    }

    public static string GetMonsterBonusTypeTexture (string typeName) {
        // typeName is used directly as the file name.
        return "Textures/monsterBonusType/" + typeName;
    }

    public static string GetMiracleChipTexture(string id)
    {
        // The id is appended with no separator, so id 7 gives Textures/itemIcon/miraclechip7.
        return "Textures/itemIcon/miraclechip" + id;
    }

    public static string GetMonsterQualityTexture (int color) {
        // Colors other than Excellent and Elite use Good.
        string quality = "Good";
        switch (color) {
            case (int)GameQualityType.Quality.Good:
                quality = "Good";
                break;
            case (int)GameQualityType.Quality.Excellent:
                quality = "Excellent";
                break;
            case (int)GameQualityType.Quality.Elite:
                quality = "Elite";
                break;
            default:
                break;
        }
        return "Textures/monsterQuality/" + quality;
    }
    /// <summary>
    /// 得到副本成就的通过配置表得来的图标
    /// </summary>
    public static string GetInstanceAchievementTexture(int iconId)
    {
        // Achievement icons share the item icon folder and naming.
        return "Textures/itemIcon/itemicon_" + iconId.ToString();
    }

	public static string GetModelTexture (string path)
	{
		// Unlike the other paths, this uses the model_textures folder with no Textures prefix.
		return "model_textures/" + path;
	}
    public static string GetLineageIcon(int iconId)
    {
        return "Textures/LineageIcon/lineageicon_" + iconId.ToString();
    }
}
