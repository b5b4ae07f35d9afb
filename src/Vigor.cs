/*
 * Vigor shows the player's vigor as "current/max" and redraws whenever either field changes.
 * VigorInfo draws both numbers as rows of digit sprites and moves itself between two positions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Logic;

public class  Vigor : MonoBehaviour
{
    public UILabel label;

    void Awake()
    {
        Scheduler.Call(delegate 
        {
            // The trigger key "Vigor.cs" must match the one used in OnDestroy to remove it.
            ME.user.dbase.RegisterTriggerField("Vigor.cs", new string[] { "vigor", "max_vigor" }, new Task(Redraw));

            return;
        });
    }

    void Start()
    {
        Scheduler.Call(delegate 
        {
            label.text = string.Empty;
            Redraw(null, null);

            return;
        });
    }

    void OnDestroy()
    {
        Scheduler.Call(delegate
        {
            // When not in game, OnDestroy skips removing the trigger.
            if (ME.isInGame == false)
            {
                return;
            }

            ME.user.dbase.RemoveTriggerField("Vigor.cs");

            return;
        });


    }

    void Redraw(object para, object[] list)
    {
        // Unity's destroyed-object test: a trigger that fires after destruction returns here
        // instead of touching the label.
        if (this == null)
        {
            return;
        }

        string vigorStr = ME.user.QueryAttrib("vigor").ToString();

        string maxVigorStr = ME.user.QueryAttrib("max_vigor").ToString();

        label.text = string.Format("{0}/{1}", vigorStr, maxVigorStr);
    }
}

public class VigorInfo : MonoBehaviour
{
    public Vector3 StartPos = Vector3.zero;
    public Vector3 DestPos = Vector3.zero;
    public float Speed = 0;
    bool isFinish = true;
    bool bReserve = false;

    public Texture[] VigorNumTextures;
    public GameObject curVigorObj = null;
    public GameObject maxVigorObj = null;
    List<GameObject> curVigorObjects = new List<GameObject>();
    List<GameObject> maxVigorObjects = new List<GameObject>();
    
    private int curVigor = 0;
    public int CurVigor
    {
        set
        {
            curVigor = value;
            // Every assignment rebuilds the digit sprites.
            DrawCurNumByTextures(curVigorObj, CurVigor, curVigorObjects, VigorNumTextures);
        }
        get
        {
            return curVigor;
        }
    }

    private int maxVigor = 0;
    public int MaxVigor
    {
        set
        {
            maxVigor = value;
            DrawMaxNumByTextures(maxVigorObj, maxVigor, maxVigorObjects, VigorNumTextures);
        }
        get
        {
            return maxVigor;
        }
    }
    void Awake()
    {
        Scheduler.Call(delegate
        {
            CurVigor = ME.user.QueryAttrib("vigor");
            MaxVigor = ME.user.QueryAttrib("max_vigor");
        });
    }

    private void DrawCurNumByTextures(GameObject toCopy, int curValue, List<GameObject> valueObjList, Texture[] textureSource)
    {
        // Old digit copies are destroyed before new ones are made, so shorter numbers leave no
        // extra digits.
        Texture[] target = GetTextures(curValue, textureSource);
        foreach (var item in valueObjList)
        {
            GameObject.Destroy(item);
        }
        valueObjList.Clear();
        for (int i = target.Length - 1; i >= 0; i--)
        {
            GameObject createObj = GameObjectLoader.Instantiate(toCopy, toCopy.transform.parent);
            // The step is the template's rendered width minus 0.021. For 123, '3' sits at the
            // template position, '2' one step along +x and '1' two steps along +x.
            Vector3 targetPosition = new Vector3(toCopy.transform.position.x + ((target.Length - i - 1) * (toCopy.renderer.bounds.size.x - 0.021f)), toCopy.transform.position.y, toCopy.transform.position.z);
            createObj.renderer.material.mainTexture = target[i];
            createObj.transform.position = targetPosition;
            createObj.layer = toCopy.layer;
            createObj.renderer.enabled = true;
            valueObjList.Add(createObj);
        }
    }

    private void DrawMaxNumByTextures(GameObject toCopy, int curValue, List<GameObject> valueObjList, Texture[] textureSource)
    {
        Texture[] target = GetTextures(curValue, textureSource);
        foreach (var item in valueObjList)
        {
            GameObject.Destroy(item);
        }
        valueObjList.Clear();
        for (int i = 0; i < target.Length; i++)
        {
            GameObject createObj = GameObjectLoader.Instantiate(toCopy, toCopy.transform.parent);
            // Digits go from the template position along -x in reading order: for 123, '1' is at
            // the template, '2' one step left and '3' two steps left.
            Vector3 targetPosition = new Vector3(toCopy.transform.position.x - (i * (toCopy.renderer.bounds.size.x - 0.021f)), toCopy.transform.position.y, toCopy.transform.position.z);
            createObj.renderer.material.mainTexture = target[i];
            createObj.transform.position = targetPosition;
            createObj.layer = toCopy.layer;
            createObj.renderer.enabled = true;
            valueObjList.Add(createObj);
        }
    }

    private Texture[] GetTextures(int num, Texture[] textures)
    {
        string numStr = num.ToString();
        List<Texture> textureList = new List<Texture>();
        foreach (var item in numStr)
        {
            // Each decimal character indexes the texture array by its digit value, so 45 uses
            // textures[4] and textures[5]. The array needs entries 0 to 9.
            textureList.Add(textures[item - '0']);
        }
        return textureList.ToArray();
    }

    public void Move()
    {
        // isFinish allows only one move at a time; calls made while a move runs are ignored.
        if (isFinish)
        {
            isFinish = false;
            bReserve = false;
            Coroutine.DispatchService(VigorMove(), gameObject);
        }
    }

    public void ReserveMove()
    {
        if (isFinish)
        {
            isFinish = false;
            bReserve = true;
            Coroutine.DispatchService(VigorMove(), gameObject);
        }
    }

    public IEnumerator VigorMove()
    {
        Vector3 targetPos;
        if (bReserve)
        {
            targetPos = StartPos;
        }
        else
        {
            targetPos = DestPos;
        }

        while (!U3DUtil.IsSamePoint(transform.localPosition,targetPos))
        {
            // Advances at Speed units per second in local space, one step per frame, until
            // IsSamePoint reports arrival.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, targetPos, Speed * Time.deltaTime);
            yield return null;
        }

        isFinish = true;
    }
}
