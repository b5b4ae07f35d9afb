using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Status icons of one fighter in combat: Apply shows the icon texture of the status row
/// (combat_status "texture") under the fighter, Clear removes it again.
/// </summary>
public class CombatStatusCtr : MonoBehaviour
{
    private Dictionary<int, GameObject> icons = new Dictionary<int, GameObject>();

    public void Apply(int status)
    {
        if (icons.ContainsKey(status))
        {
            return;
        }
        GameObject ob = new GameObject("status_" + status);
        ob.transform.parent = transform;
        ob.transform.localPosition = Vector3.zero;
        icons[status] = ob;
        IRow row = CombatStatusM.GetStatusInfo(status);
        string texture = row == null ? string.Empty : row.Query<string>("texture");
        if (string.IsNullOrEmpty(texture))
        {
            return;
        }
        UITexture icon = ob.AddComponent<UITexture>();
        ResourceCtr.DownLoad(texture, delegate(Object tex)
        {
            if (icon != null)
            {
                icon.mainTexture = tex as Texture;
            }
        }, ResourceCtr.PRIORITY.NORMAL);
    }

    public void Clear(int status)
    {
        GameObject ob;
        if (!icons.TryGetValue(status, out ob))
        {
            return;
        }
        icons.Remove(status);
        if (ob != null)
        {
            Destroy(ob);
        }
    }
}
