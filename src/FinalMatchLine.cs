/*
 * Draws one bracket connector from a match result. Zero hides both lines and uses the "维护" point
 * sprite. A negative result lights only the left line, and a positive one only the right, both
 * with "空闲".
 */
using UnityEngine;

public class FinalMatchLine : MonoBehaviour {

    GameObject leftLine;
    GameObject rightLine;
    UISprite point;

    void Awake()
    {
        leftLine = U3DUtil.FindChild(gameObject , "Left");
        rightLine = U3DUtil.FindChild(gameObject , "Right");
        point = U3DUtil.FindChild(gameObject , "Point").GetComponent<UISprite>();
    }

    public void SetResult(int result)
    {
        if(result == 0)
        {
            point.spriteName = "维护";

            leftLine.SetActive(false);
            rightLine.SetActive(false);
        }
        else if(result < 0)
        {
            point.spriteName = "空闲";

            leftLine.SetActive(true);
            rightLine.SetActive(false);
        }
        else
        {
            point.spriteName = "空闲";
            leftLine.SetActive(false);
            rightLine.SetActive(true);
        }
    }
}
