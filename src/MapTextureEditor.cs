/*
 * Forces a UITexture and a MapTextureLoader onto its object; Update does nothing.
 */
using UnityEngine;
using Logic;

[ExecuteInEditMode]
[RequireComponent(typeof(UITexture))]
[RequireComponent(typeof(MapTextureLoader))]
public class MapTextureEditor : MonoBehaviour
{
	void Update()
	{
		
	}
}
