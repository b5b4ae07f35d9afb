/*
 * Pops an exclamation marker over a model's head bone, plays its animation once and hides itself
 * when the clip ends. Start publishes the component as the static singleton and deactivates it.
 * Show places it, reactivates it and hands PlayAnimation to Coroutine.DispatchService. isFinished
 * stays false while the clip runs.
 */
using System.Collections;
using System.Collections.Generic;
using Logic;

using UnityEngine;

public class InstanceExclamation : MonoBehaviour
{
	public static InstanceExclamation singleton;
    public float offset = 0.2f;
    public bool isFinished=true;

	// Use this for initialization
	void Start () {
		singleton = this;
		
		gameObject.SetActive(false);
	}

    public void Show(GameObject monsterOb)
    {
		if (gameObject == null)
			return;

        // The marker is placed only when a model is given and the marker is not parented under it.
        // If the head bone is missing, Show returns without playing.
        if (monsterOb != null && gameObject.transform.parent != monsterOb.transform)
        {
            GameObject head = U3DUtil.FindChildDeep(monsterOb, "Bone_effect_head");
            if (head == null)
            {
                return;
            }

			// World position, raised by offset, for example 0.2 units above the head bone.
			transform.position = head.transform.position 
				+ new Vector3(0, offset, 0);
        }

		if (! gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}

		Coroutine.DispatchService(PlayAnimation(), gameObject);
    }

	IEnumerator PlayAnimation()
	{
        isFinished = false;

		Animation animation = GetComponent<Animation>();
		{
			animation.Play();
		}
		
		while (animation.isPlaying)
		{
			yield return null;
		}

		gameObject.SetActive(false);

        isFinished = true;
	}
}
