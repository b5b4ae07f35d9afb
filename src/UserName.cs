/*
 * Writes NGUI colour-tagged name text, with a class description line before the name for the local
 * user only, to both labels.
 */
using UnityEngine;
using Logic;

public class UserName : MonoBehaviour
{
    public UILabel label;
    public UILabel label2;

    public void SetName(Property user)
    {
        string name = string.Empty;
        {
            if (user == ME.user)
            {
                name = string.Format("[eaac61]{0}[-]\n", PlayerStyle.DescCN(user.GetClassID()));
            }
            name += string.Format("[91cd69]{0}[-]", user.GetName());
        }
        this.label.text = name;
        this.label2.text = name;
    }
}
