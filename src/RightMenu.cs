/*
 * Wires five side-menu buttons to FunctionSelect and hides the menu early in the newbie flow.
 */
using UnityEngine;
using Logic;

public class RightMenu : MonoBehaviour
{
    public CButton attrib;
    public CButton equip;
    public CButton skill;
    public CButton xueTong;
    public CButton zhanZhen;

    void Awake()
    {
        Scheduler.Call(delegate
        {
            attrib.ClickHandler += delegate(GameObject sender)
            {
                // Each button passes itself as sender, so FunctionSelect receives the button that
                // was pressed.
                FunctionSelect.Open(sender);
            };
            equip.ClickHandler += delegate(GameObject sender)
            {
                FunctionSelect.Open(sender);
            };
            skill.ClickHandler += delegate(GameObject sender)
            {
                FunctionSelect.Open(sender);
            };
            xueTong.ClickHandler += delegate(GameObject sender)
            {
                FunctionSelect.Open(sender);
            };
            zhanZhen.ClickHandler += delegate(GameObject sender)
            {
                FunctionSelect.Open(sender);
            };

            // While the newbie step is below 380, the whole menu is hidden.
            if (NewBie.Step < 380)
            {
                gameObject.SetActive(false);
            }
            return;
        });
    }
}
