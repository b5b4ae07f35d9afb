/*
 * Greys an object's hierarchy for as long as this component is attached. Start sets the RGB of its
 * UITextures, UISprites and renderer materials to 0.5, keeping alpha, and records the original
 * colours in three dictionaries. OnDestroy writes the recorded RGB back onto the current alpha.
 * StartGray and StopGray only add or destroy this component, so the object is grey exactly while
 * the component is present.
 */
using UnityEngine;
using Logic;
using System.Collections.Generic;

public class InstanceGrayCtr : MonoBehaviour
{
    Dictionary<Material, Color> colors = new Dictionary<Material, Color>();
    Dictionary<UITexture, Color> textureColors = new Dictionary<UITexture, Color>();
    Dictionary<UISprite, Color> spriteColors = new Dictionary<UISprite, Color>();

	// Use this for initialization
	void Start()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(()=>{
            foreach (UITexture texture in U3DUtil.GetComponentsInChildren<UITexture>(gameObject))
            {
                // Items with the two Multiply shaders are skipped, as are colours already dark.
                // Textures skip only when r and g are at most 0.5 and b is below 0.5. Example:
                // (0.4, 0.3, 0.6) is not skipped and becomes (0.5, 0.5, 0.5).
                if (texture == null || texture.shader.name == "WelleVel/Multiply (Double)" || texture.shader.name == "WelleVel/Multiply")
                {
                    continue;
                }
                if (texture.color.r <= 0.5f && texture.color.g <= 0.5f && texture.color.b < 0.5f)
                {
                    continue;
                }

                textureColors[texture] = texture.color;
                texture.color = new Color(0.5f, 0.5f, 0.5f, texture.color.a);
            }
            foreach (UISprite sprite in U3DUtil.GetComponentsInChildren<UISprite>(gameObject))
            {
                if (sprite == null)
                {
                    continue;
                }
                if (sprite.spriteName == null || sprite.material.shader.name == "WelleVel/Multiply (Double)" || sprite.material.shader.name == "WelleVel/Multiply")
                {
                    continue;
                }
                if (sprite.color.r <= 0.5f && sprite.color.g <= 0.5f && sprite.color.b <= 0.5f)
                {
                    continue;
                }

                spriteColors[sprite] = sprite.color;
                sprite.color = new Color(0.5f, 0.5f, 0.5f, sprite.color.a);
            }
	        foreach (Renderer r in U3DUtil.GetComponentsInChildren<Renderer>(gameObject))
	        {
	            if (r == null)
	            {
	                continue;
	            }
	            foreach (Material material in r.materials)
	            {
	                if (material.HasProperty("_Color"))
	                {
	                    if (material.color.r < 0.5f && material.color.g <= 0.5f && material.color.b <= 0.5f)
	                    {
	                        continue;
	                    }
	                    // Keyed by material, so a material met twice keeps only its last recorded
	                    // colour.
	                    colors[material] = material.color;
	                    //材质叠加mesh乘法，实现mesh改色,效率降低少
                        material.color = new Color(0.5f, 0.5f, 0.5f, material.color.a);
	                }
	            }
	        }
        }
        ));
	}

    void OnDestroy()
    {
        Scheduler.Call(new Scheduler.SafeCallFunc(() =>
        {
            // Objects destroyed since Start compare as null in Unity and are skipped.
            foreach (UITexture key in textureColors.Keys)
            {
                if (key == null)
                {
                    continue;
                }

                // Only RGB is restored, so any alpha change made while grey is kept.
                key.color = new Color(textureColors[key].r, textureColors[key].g, textureColors[key].b, key.color.a);
            }

            foreach (UISprite key in spriteColors.Keys)
            {
                if (key == null)
                {
                    continue;
                }

                key.color = new Color(spriteColors[key].r, spriteColors[key].g, spriteColors[key].b, key.color.a);
            }

            foreach (Material key in colors.Keys)
            {
                if (key == null)
                {
                    continue;
                }

                key.color = new Color(colors[key].r, colors[key].g, colors[key].b, key.color.a);
            }
        }
        ));
    }


    public static void StartGray(GameObject ob)
    {
        // Returns early if the object is already grey, so each object has at most one of these
        // components.
        if (ob.GetComponent<InstanceGrayCtr>() != null)
        {
            return;
        }
        ob.AddComponent<InstanceGrayCtr>();
    }


    public static void StopGray(GameObject ob)
    {
        if (ob.GetComponent<InstanceGrayCtr>() == null)
        {
            return;
        }
        // Unity destroys the component at the end of the frame, and its OnDestroy then queues the
        // colour restore.
        Destroy(ob.GetComponent<InstanceGrayCtr>());
    }
}
