/*
 * Implements the Logic alert interface by clearing and refreshing MessageM before it shows either
 * a plain message or an icon message.
 */
using UnityEngine;
using Logic;

public class AlartImpl : Logic.Alart
{
    public void Show(string msg)
    {
        App.log.Trace("AlartImpl.cs", msg);
        MessageM.Clear();
        MessageM.Update();
        MessageM.ShowMessage(msg);
    }

    public void ShowIconDialog(string title, string cnt, string[] icon)
    {
        MessageM.Clear();
        MessageM.Update();

        MessageM.ShowIconMessage(title, cnt, icon);
    }
}
