/*
 * Fades a leftover fighter copy out and then destroys it. `Awake` defers its setup through the
 * scheduler: it stops the animation, removes the trail, controller and shader components, and
 * starts the fade coroutine. Each frame the coroutine lowers the alpha of every `_Color` material
 * in the hierarchy. Once alpha drops below 0.52 it also switches those materials to a transparent
 * shader.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReciduShaderFadeout : MonoBehaviour
{

    public float fadeSpeed = 2.0f;

    void Awake()
    {
        Scheduler.Call(delegate() {
            animation.Stop();
            DestroyImmediate(GetComponent<ReciduShader>());
            DestroyImmediate(GetComponent<AnimationController>());
            DestroyImmediate(GetComponent<WeaponTrail>());
            Coroutine.DispatchService(_CrossFadeout(), this.gameObject, null);
        });
    }
	
	IEnumerator _CrossFadeout()
    {
        // Alpha starts at 0.6 and falls by fadeSpeed per second. With fadeSpeed 2 the fade lasts
        // about 0.3 s, and the shader switch comes after roughly 0.04 s.
        float alph = 0.6f;
        while (alph > 0)
        {
            alph -= Time.deltaTime * fadeSpeed;
            SetFighterAlpha(gameObject.gameObject, alph);

            if (alph < (float)0.52)
            {
                // Once the threshold is passed, this runs again on every later frame and reassigns
                // the shader each time.
                ChangShader(gameObject.gameObject);
            }
            yield return null;
        }
        DestroyImmediate(this.gameObject);
    }
	
	void ChangShader(GameObject o)
	{
    	if(o.renderer!=null && o.renderer.material!=null)
    	{
    		foreach (Material mat in o.renderer.materials)
    		{
    			if (mat.HasProperty("_Color"))
    			{
    				mat.shader = Shader.Find("Effect/Unlit/Transparent");
    			}
    		}
    	}
		
        foreach (Transform child in o.transform)
        {
            ChangShader(child.gameObject);
        }
	}

    void SetFighterAlpha(GameObject o, float alpha)
    {
        if (o.renderer != null && o.renderer.material != null)
        {
            foreach (Material mat in o.renderer.materials)
            {
                if (mat.HasProperty("_Color"))
                {
                    Color color = mat.color;
                    mat.color = new Color(color.r, color.g, color.b, alpha);
                }
            }
        }
        
        foreach (Transform child in o.transform)
        {
            SetFighterAlpha(child.gameObject, alpha);
        }        
    }
}
