/*
 * On the login screen, pressing Escape while neither MenuFactory nor MessageM has a dialog open
 * asks for confirmation. On yes, it ends the analytics session, notifies Chartboost and quits the
 * application.
 */
using Logic;
using static Logic.Operation;
using UnityEngine;

public class LoginEscCtr : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && MenuFactory.dialog == null && MessageM.dialog == null)
        {
            MenuFactory.ShowBoolDialog(
                L.LoginEscCtr_1, string.Empty,
                delegate
                {
                    // Any exception from the analytics call is swallowed so that quitting still
                    // happens.
                    try
                    {
                        TalkingDataGA.OnEnd();
                    }
                    catch
                    {
                    }
                    Chartboost.BackPressed();
                    Application.Quit();
                }
                );
        }
    }
}
