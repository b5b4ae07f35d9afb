/*
 * One row of the level-up list, showing an old value and a new value. DoAction slides the row down
 * into place. The distance and the start delay both grow with the row index, so the rows stack and
 * appear one after another.
 */
using UnityEngine;

public class LevelUPContent : MonoBehaviour
{
    public UILabel LabelFrom;
    public UILabel LabelTo;
    public float delayTime = 0.05f;
   
    private static float distance = 28f;

    public string ContentFrom
    {
        set
        {
            LabelFrom.text = value;
        }
    }

    public string ContentTo
    {
        set
        {
            LabelTo.text = value;
        }
    }

    public void DoAction(int index)
    {
        // For example, index 3 moves the row down 84 units after a 0.15 s delay with the default
        // delayTime.
        float dis = index * distance;

        Vector3 from = gameObject.transform.localPosition;
        Vector3 to = new Vector3(from.x, from.y - dis, from.z);
        iTween.ValueTo(gameObject, iTween.Hash("from", from, "to", to, "time", 0.05f, 
            "delay", delayTime*index, "easetype", iTween.EaseType.easeInExpo, "onupdate", "OnUpdateEventHandler"));
    }

    private void OnUpdateEventHandler(Vector3 v)
    {
        gameObject.transform.localPosition = v;
    }
}
