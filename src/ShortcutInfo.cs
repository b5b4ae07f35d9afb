/*
 * Shows the description text for a selected skill, item or order in a scrolling text area.
 * ShowInfo builds a list of lines for the given type. It then replaces any container it built
 * before with a new ChatScrollableContainer over those lines. ShortcutItem and ShortcutBaggageItem
 * reach this component through the static singeleton field, which Awake sets.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class ShortcutInfo : MonoBehaviour
{

    private const int initCount = 6;
    public GameObject infoTextPrefab;
    public AutoIncreasable aiOb;
    public float infoTextOffset;

    private ChatScrollableContainer textContainer = null;

    public static ShortcutInfo singeleton = null;

    void Awake()
    {
        singeleton = this;
    }


    public void ShowInfo(ShortcutType type, int id)
    {
        List<string> lines = new List<string>();

        string msg = string.Empty;
        switch (type)
        {
            case ShortcutType.skill:
                // Skill text is built only when the selected character resolves as a Char;
                // otherwise lines stays empty and an empty container is shown.
                Char me = (Rid.FindObjectByRid(ShortcutPlayerControl.selectObRid) as Char);

                int skillLevel = me != null ? me.skill.GetFixedSkill(id) : 0;
                if (me != null)
                {
                    string[] attribList = SkillM.GetAttribDetailList(id);
                    string attribString = string.Empty;
                    foreach (string attrib in attribList)
                    {
                        // Attributes are joined with commas and the trailing comma is cut off
                        // below; for example, attributes a and b give "a,b".
                        attribString += attrib + ",";
                    }
                    if (attribString != string.Empty)
                        msg += "#1【属性】" + attribString.Substring(0, attribString.Length - 1);

                    string costString = string.Empty;
                    Dictionary<string, int> costs = SkillM.GetCost(me, id);
                    foreach (string cost in costs.Keys)
                    {
                        // Only costs above zero are listed, each as the upper-cased key followed
                        // by the amount and a space.
                        if (costs[cost] > 0)
                            costString += cost.ToUpper() + costs[cost].ToString() + " ";
                    }
                    if (costString != string.Empty)
                        msg += "  【消耗】" + costString;


                    msg += "  【系别】" + SkillM.GetAttribDesc(id);

                    int cooldown = SkillM.GetCooldown(id);
                    // A cooldown of 0 adds no cooldown field.
                    if (cooldown != 0)
                        msg += "  【冷却】" + cooldown.ToString() + "回合";


                    // The literal holds a backslash followed by n, not a newline character, and is
                    // passed on to the text container as it is.
                    msg += "\\n【效果】";

                    msg += SkillM.GetSkillEffectDesc(me, id, skillLevel);

                    lines.Add(msg);
                }
                break;
            case ShortcutType.item:
                // Item text arrives as ready-made lines and replaces the empty list.
                lines = PropertyDescM.GetItemDesc(id);

                break;
            case ShortcutType.order:
                msg = GetOrderDesc(id);

                lines.Add(msg);

                break;
        }

        

        if (textContainer != null)
            textContainer.Close();

		textContainer = new ChatScrollableContainer( infoTextPrefab, aiOb, 
            infoTextOffset, initCount, aiOb.transform, lines.ToArray() );
		textContainer.Open();
		aiOb.resetScrollable();






    }

    /// <summary>
    /// Maps an order id to its description; ids without a case give an empty string.
    /// </summary>
    private string GetOrderDesc( int order)
    {
        switch (order)
        {
            case 23 : return "对目标进行普通攻击，无任何消耗";
            case 42: return "进入防御状态，本回合所受伤害减少50%"; 
            case 149: return "逃跑成功则中断本次战斗";
            default : return string.Empty;
        }
    }
	
}
