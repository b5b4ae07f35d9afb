/*
 * Places and reveals main menu items at stored positions. Show starts ShowNewFunc for each
 * position, and ShowNewFunc expands the MainMenu, blocks its clicks, activates the button at the
 * target position and unblocks clicks, all within one step.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MainMenuAnim : MonoBehaviour
{

    public Vector3 centerPos = new Vector3(480, -320, 0);
    private List<Vector3> mainItemPos = new List<Vector3>();
    private List<MainMenuItem> mainMenuItems = new List<MainMenuItem>();

    private IEnumerator Show()
    {
        foreach (var pos in mainItemPos)
        {
            // IndexOf finds the first equal position, so duplicate positions reuse the first
            // item's index.
            int i = mainItemPos.IndexOf(pos);
            StartCoroutine(ShowNewFunc(mainMenuItems[i].gameObject, pos));
        }
        yield return null;

    }

    private IEnumerator ShowNewFunc(GameObject newFuncBtn, Vector3 destPos)
    {
        if (newFuncBtn != null)
        {
            MainMenu.Reset(true);
            var mainmenu = NGUITools.FindInParents<MainMenu>(newFuncBtn);
            if (mainmenu != null)
            {
                mainmenu.CanClicked = false;
            }

            newFuncBtn.SetActive(true);
            newFuncBtn.transform.localPosition = destPos;

            if (mainmenu != null)
            {
                mainmenu.CanClicked = true;
            }

            yield break;
        }
    }
}
