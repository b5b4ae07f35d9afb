/*
 * Edit-mode marker needing UITexture and InstanceTextureLoader; Update is empty.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
[ExecuteInEditMode]
[RequireComponent(typeof(InstanceTextureLoader))]
public class InstanceTextureEditor : MonoBehaviour
{
    void Update()
    {
    }
}
