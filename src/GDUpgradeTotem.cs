/*
 * Debug window with nine totem slot rows. Each row pairs a level text field with a button that
 * sends CMD_DEBUG_SET_TOTEM_LEVEL for that slot. Every row reuses the same label, text and button
 * rects shifted down 30 pixels, so the rows sit at y=50, 80 and so on up to 290. Each level string
 * lives in its own field, which keeps typed values across frames until the component is destroyed.
 */
using UnityEngine;
using Logic;

public class GDUpgradeTotem : MonoBehaviour
{

    private float windowW;
    private float windowH;

    /// <summary>
    /// Every level string starts at "0" and is parsed only when its own button is clicked.
    /// </summary>
    private string MainHand="0";
    private string Head="0";
    private string Body="0";
    private string Charm="0";
    private string Wrist="0";
    private string Belt="0";
    private string Foot="0";
    private string Ring="0";
    private string Treasure="0";

    private void OnGUI()
    {
        windowW = UnityEngine.Screen.width - 60;
        windowH = UnityEngine.Screen.height - 60;
        GUI.Window(
            3,
            new Rect((Screen.width - windowW) / 2, (Screen.height - windowH) / 2, windowW, windowH),
            DrawWindow,
            "强化图腾功能"
            );
    }

    private void DrawWindow(int id)
    {
        if (GUI.Button(new Rect(windowW - 80, 10, 60, 40), "关闭"))
        {
            GameObject.Destroy(this);
            return;
        }
        GUI.Label(new UnityEngine.Rect(10, 20, 100, 20),"设置各图腾强化等级");

        //主手图腾
        Rect label=new Rect(10,50,60,20);
        // Column layout: the label is at x=10, the text field at x=80 and the button at x=150,
        // each 60 wide and 20 high.
        Rect text=new Rect(80,50,60,20);
        Rect btn=new Rect(150,50,60,20);
        GUI.Label(label,"武器");
        MainHand=GUI.TextField(text,MainHand);
        if (GUI.Button(btn, "设置"))
        {
            // The slot key has the form 0-0-N, with N running from 0 to 8 in row order. The level
            // goes through Convert.ToInt32, which throws on non-numeric text, so that click sends
            // nothing.
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-0",
                "level",System.Convert.ToInt32(MainHand)
                ));
        }

        // All three rects move together so each row's label, field and button stay on one line;
        // shifting only one of them would misalign that row.
        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"头盔");
        Head=GUI.TextField(text,Head);
        if (GUI.Button(btn, "设置"))
        {
            // Same pattern as the first row with slot key 0-0-1. Another slot would need another
            // block with the next key and one more 30-pixel step.
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-1",
                "level",System.Convert.ToInt32(Head)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"铠甲");
        Body=GUI.TextField(text,Body);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-2",
                "level",System.Convert.ToInt32(Body)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"护符");
        Charm=GUI.TextField(text,Charm);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-3",
                "level",System.Convert.ToInt32(Charm)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"手套");
        Wrist=GUI.TextField(text,Wrist);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-4",
                "level",System.Convert.ToInt32(Wrist)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"腰带");
        Belt=GUI.TextField(text,Belt);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-5",
                "level",System.Convert.ToInt32(Belt)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"鞋子");
        Foot=GUI.TextField(text,Foot);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-6",
                "level",System.Convert.ToInt32(Foot)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"戒指");
        Ring=GUI.TextField(text,Ring);
        if (GUI.Button(btn, "设置"))
        {
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-7",
                "level",System.Convert.ToInt32(Ring)
                ));
        }

        label.y+=30;
        text.y+=30;
        btn.y+=30;
        GUI.Label(label,"宝物");
        Treasure=GUI.TextField(text,Treasure);
        if (GUI.Button(btn, "设置"))
        {
            // The last row uses slot key 0-0-8, with its rects at y=290.
            Communicate.Send2GS("CMD_DEBUG_SET_TOTEM_LEVEL", Operation.PackArgs(
                "pos","0-0-8",
                "level",System.Convert.ToInt32(Treasure)
                ));
        }
        
        label.y+=30;
        text.y+=30;
        btn.y+=30;


    }

}
