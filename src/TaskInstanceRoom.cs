using System;
using UnityEngine;
using Logic;

/// <summary>
/// One room of a task instance map (TaskInstanceMap): named by its room number, shown while its
/// box lies in view, greyed unless it neighbours the character's room; an unfought room shows its
/// monster, and a move into it goes through TaskInstanceUserMoveController.
/// </summary>
public class TaskInstanceRoom : MonoBehaviour
{
    public float x;
    public float y;
    public float W;
    public float H;

    /// <summary>The room that holds the instance's exit.</summary>
    public bool isExist = false;

    public GameObject mask;

    /// <summary>The station marker of the room, if any.</summary>
    public GameObject flag = null;

    public GameObject monsterNpc = null;

    private int _rno = -1;

    public int rno
    {
        get
        {
            if (_rno == -1)
            {
                _rno = Convert.ToInt32(this.name);
            }
            return _rno;
        }
    }

    void Awake()
    {
        // A click on the room's ground walks to the point hit, as in an instance's room.
        Scheduler.Call(delegate()
        {
            foreach (CButton button in U3DUtil.GetComponentsInChildren<CButton>(gameObject))
            {
                button.ClickHandler += delegate(GameObject sender)
                {
                    Vector3 pos = UICamera.lastHit.point;
                    pos.z = 0;
                    MoveTo(pos, false);
                };
            }
        });
    }

    public void Init()
    {
        mask = GameObject.Find("Map/格子遮罩(整体)/格子元素/" + this.name);
        Hide();
    }

    public void MoveTo(Vector3 pos, bool bCombat)
    {
        TaskInstanceUserMoveController.MoveTo(this.rno, pos, bCombat);
    }

    /// <summary>
    /// Whether the room's box overlaps the view (768 units high, as wide as the screen's aspect)
    /// around center.
    /// </summary>
    public bool CheckActive(Vector3 center)
    {
        float halfW = transform.root.localScale.x * 768 * Screen.width / Screen.height / 2;
        float halfH = 768 * transform.root.localScale.y / 2;
        if (x + W < center.x - halfW || x > center.x + halfW)
        {
            return false;
        }
        if (y + H < center.y - halfH || y > center.y + halfH)
        {
            return false;
        }
        return true;
    }

    public void Show()
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
            if (mask != null)
            {
                mask.SetActive(true);
            }
        }
        UpdateMonster();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        if (mask != null)
        {
            mask.SetActive(false);
        }
        if (monsterNpc != null)
        {
            monsterNpc.SetActive(false);
        }
    }

    public void LightOn()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        InstanceGrayCtr.StopGray(this.gameObject);
        if (monsterNpc != null)
        {
            InstanceGrayCtr.StopGray(monsterNpc);
        }
    }

    public void LightOff()
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        InstanceGrayCtr.StartGray(this.gameObject);
        if (monsterNpc != null)
        {
            InstanceGrayCtr.StartGray(monsterNpc);
        }
    }

    /// <summary>
    /// An unfought room ("fighted" 0 in its visible data) gets its monster once it is shown; a
    /// fought one drops it.
    /// </summary>
    private void UpdateMonster()
    {
        Dbase data = TaskInstanceM.GetVisibleData(rno);
        bool unfought = data != null && data.Query("fighted", 0) == 0;
        if (!unfought)
        {
            if (monsterNpc != null)
            {
                Destroy(monsterNpc);
                monsterNpc = null;
            }
            return;
        }
        if (monsterNpc == null && gameObject.activeInHierarchy)
        {
            string npcModel = ModelM.GetModelByClassID(data.Query("class_id", 0));
            PhoneTool.LoadModel(npcModel, delegate(UnityEngine.Object prefab)
            {
                if (this == null || !gameObject.activeInHierarchy || monsterNpc != null)
                {
                    return;
                }
                monsterNpc = NpcGO.Create(data, GameObject.Find("模型/怪物模型").transform, prefab as GameObject, -1).transform.parent.gameObject;
                ModelM.SetGameObjectLayer(monsterNpc, LayerMask.NameToLayer("Player"));
            });
        }
        if (monsterNpc != null)
        {
            monsterNpc.SetActive(gameObject.activeInHierarchy);
        }
    }
}
