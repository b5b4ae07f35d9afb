/*
 * Wires the buttons of a mission screen and slides the Return and Setting buttons between a shared
 * start point and their own targets. Awake hooks the click handlers: shopping and the
 * "TraceTarget" child only show an alert, Setting opens the system menu prefab, and Return asks
 * for confirmation before entering the world-map room. Move and ReverseMove set the direction flag
 * and start one coroutine per button.
 */
using Logic;
using static Logic.Operation;

public class MissionTargetTrace : UnityEngine.MonoBehaviour
{
    public CButton ShoppingBtn;
    public CButton SettingBtn;
    public CButton ReturnBtn;     

    public UnityEngine.Texture targetTexture;

    public UnityEngine.Vector3 ReturnBtnTargetPos = new UnityEngine.Vector3(15.1f, 9.31f, 21.63f);
    public UnityEngine.Vector3 SettingBtnTargetPos = new UnityEngine.Vector3(15.1f, 9.31f, 22.71f);
    public UnityEngine.Vector3 StartPos = new UnityEngine.Vector3(15.1f, 9.31f, 20.53f);
    public float ReturnBtnMovingSpeed = 20f;
    public float SettingBtnMovingSpeed = 20f;    
    private bool bReserve = false;

    private void Awake()
    {
        Scheduler.Call(() =>
        {
            ShoppingBtn.ClickHandler += OpenShoppingUI;
            SettingBtn.ClickHandler += OpenSettingUI;
            ReturnBtn.ClickHandler += ReturnBigMapUI;

            U3DUtil.FindChild(gameObject, "TraceTarget").GetComponent<CButton>().ClickHandler
                += delegate(UnityEngine.GameObject sender)
                {
                    App.alart.Show("抱歉,本功能尚未开放");
                };
        });
    }

    private void OpenShoppingUI(UnityEngine.GameObject sender)
    {
        App.alart.Show("抱歉,本功能尚未开放");
    }

    /// <summary>
    /// 打开游戏界面
    /// </summary>
    /// <param name="sender"></param>
    private void OpenSettingUI(UnityEngine.GameObject sender)
    {
        // Fetched at high priority; the menu is parented under the main camera when the download
        // callback runs.
        ResourceCtr.DownLoad("prefabs/system/SystemMenu", delegate(UnityEngine.Object prefab)
        {
            GameObjectLoader.Instantiate(prefab as UnityEngine.GameObject, UnityEngine.Camera.main.transform);
        }, ResourceCtr.PRIORITY.HIGHT);
    }

    /// <summary>
    /// 返回世界地图
    /// </summary>
    /// <param name="sender"></param>
    private void ReturnBigMapUI(UnityEngine.GameObject sender)
    {
        MenuFactory.ShowBoolDialog(string.Empty, "确定要返回世界地图？", delegate(UnityEngine.GameObject dialog)
        {
            ReturnBigMap();
        });
    }

    /// <summary>
    /// 返回世界地图
    /// </summary>
    private void ReturnBigMap()
    {
        // The room of type "世界地图" is looked up and passed as a string to the enter-room command.
        CmdEnterRoom.Go(RoomM.GetRoomByType("世界地图").ToString());
    }

    /// <summary>
    /// 返回按钮运动动画
    /// </summary>
    public void ReturnBtnMoveAnimation()
    {
        Coroutine.DispatchService(ReturnBtnMove(), gameObject);
    }

    /// <summary>
    /// 返回按钮运动
    /// </summary>
    /// <returns></returns>
    public System.Collections.IEnumerator ReturnBtnMove()
    {        
        UnityEngine.Vector3 targetPos;
        // The flag is read only once, when the coroutine starts, so the direction is fixed for the
        // whole slide.
        if(bReserve)
        {
            targetPos = StartPos;
        }
        else
        {
            targetPos = ReturnBtnTargetPos;
        }
        // MoveTowards advances at most speed × deltaTime per frame. At speed 20 and 60 frames per
        // second that is about 0.33 units, so the 1.1-unit z gap from StartPos to
        // ReturnBtnTargetPos takes about four frames.
        while (!U3DUtil.IsSamePoint(ReturnBtn.transform.localPosition, targetPos))
        {
            ReturnBtn.transform.localPosition = UnityEngine.Vector3.MoveTowards(
                ReturnBtn.transform.localPosition, targetPos,
                ReturnBtnMovingSpeed * UnityEngine.Time.deltaTime);
            yield return null;
        }
        // Places the button exactly on the target after the loop, so any tolerance in the
        // same-point test leaves no offset.
        ReturnBtn.transform.localPosition = new UnityEngine.Vector3(targetPos.x, targetPos.y, targetPos.z);
    }

    /// <summary>
    /// 系统按钮运动动画
    /// </summary>
    public void SettingBtnMoveAnimation()
    {
        Coroutine.DispatchService(SettingBtnMove(), gameObject);
    }

    /// <summary>
    /// 系统按钮运动
    /// </summary>
    /// <returns></returns>
    public System.Collections.IEnumerator SettingBtnMove()
    {     
        UnityEngine.Vector3 targetPos;
        if(bReserve)
        {
            targetPos = StartPos;
        }
        else
        {
            // This target lies 2.18 units along z from StartPos, about twice the Return button's
            // travel, so at equal speeds this button arrives later.
            targetPos = SettingBtnTargetPos;        
        }
        while (!U3DUtil.IsSamePoint(SettingBtn.transform.localPosition, targetPos))
        {
            SettingBtn.transform.localPosition = UnityEngine.Vector3.MoveTowards(
                SettingBtn.transform.localPosition, targetPos,
                SettingBtnMovingSpeed * UnityEngine.Time.deltaTime);
            yield return null;
        }
        SettingBtn.transform.localPosition = new UnityEngine.Vector3(targetPos.x, targetPos.y, targetPos.z);        
    }

    /// <summary>
    /// 移动
    /// </summary>
    public void Move()
    {
        // Must be set before the coroutines start, since each reads it only at its start.
        bReserve = false;
        ReturnBtnMoveAnimation();
        SettingBtnMoveAnimation();
    }

    /// <summary>
    /// 反向移动 移动到初始位置
    /// </summary>
    public void ReverseMove()
    {
        bReserve = true;
        ReturnBtnMoveAnimation();
        SettingBtnMoveAnimation();
    }
}
