/*
 * Switches the list between the skill, item and order categories. ShortcutBaggage and
 * ShortcutPlayerControl read the static selectedType. Clicking a type button moves the highlight
 * material from the old button to the clicked one. It then sets selectedType from the same index
 * in types, swaps the title texture and rebuilds the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 类别按钮选择和状态控制
/// </summary>

public class ShortcutTypeControl : MonoBehaviour
{
    public static ShortcutType selectedType = ShortcutType.skill;

    public GameObject typeName;
    public List<GameObject> typeButtons;
    public List<Texture> typeNameTexture;
    public Material selectedMat;

    public ShortcutBaggage baggage;

    /// <summary>
    /// Indexed in step with typeButtons and typeNameTexture, so button i selects types[i] and shows
    /// texture i.
    /// </summary>
    private ShortcutType[] types = { ShortcutType.skill, ShortcutType.item, ShortcutType.order };

    void Start()
    {

        Scheduler.Call(() =>
        {
        foreach (GameObject item in typeButtons)
        {
            CButton button = item.GetComponent<CButton>();
            button.ClickHandler += TypeBtnClicked;
        }

        // The first button starts highlighted, matching the skill default of selectedType.
        typeButtons[0].renderer.materials = new Material[] { typeButtons[0].renderer.materials[0], selectedMat };
        }
        );
    }

    /// <summary>
    /// Resets the category to skill through Scheduler.Call, so the next opening starts on skill.
    /// </summary>
    void OnDestroy()
    {
        Scheduler.Call(() =>
        {
        selectedType = ShortcutType.skill;
        }
        );
    }

    void TypeBtnClicked( GameObject sender )
    {
        GameObject select = GetButtonByType(selectedType);

        // The highlight is removed from the current button before it is added to the sender, so
        // clicking the selected button leaves it highlighted once.
        select.renderer.materials = new Material[] { select.renderer.materials[0] };
       

        sender.renderer.materials = new Material[] { sender.renderer.materials[0], selectedMat };

        int index = typeButtons.IndexOf(sender);

        selectedType = types[index];



        typeName.renderer.material.mainTexture = typeNameTexture[index];
        baggage.OpenBaggage();
    }

    GameObject GetButtonByType(ShortcutType type)
    {
        switch (type)
        {
            case ShortcutType.skill:
                return typeButtons[0];

            case ShortcutType.item:
                return typeButtons[1];
            case ShortcutType.order:
                return typeButtons[2];
            // Any other type falls back to the first button.
            default:
                return typeButtons[0];

        }
    }
}
