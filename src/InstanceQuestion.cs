/*
 * Shows a question marker over the player's model and hides it when its animation ends. Start
 * registers singlenton, stores the rotation and deactivates. Show activates it, moves it under the
 * player's model while keeping its local offset, and runs PlayAnimation, which clears isFinished
 * until the clip stops.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Logic;

public class InstanceQuestion : MonoBehaviour
{
    public static InstanceQuestion singlenton;

    Quaternion defaultRotation;
    public bool isFinished = true;
	
	// Use this for initialization
	void Start () {
		Scheduler.Call(delegate() {
			singlenton = this;
			defaultRotation = transform.rotation;

			gameObject.SetActive(false);
		});
	}

	void Update () {
		Scheduler.Call(delegate() {
			// Restored each frame so the parent's turning never rotates the marker.
			transform.rotation = defaultRotation;
		});
	}

    public void Show()
    {
		gameObject.SetActive(true);
		
		GameObject monsterOb = CharModel.FindModel(ME.GetRid());
		if (monsterOb != null && gameObject.transform.parent != monsterOb.transform)
		{
			// Assigning parent keeps the world position, so the local position is saved and
			// restored.
			Vector3 pos = gameObject.transform.localPosition; 
			gameObject.transform.parent = monsterOb.transform;
			gameObject.transform.localPosition = pos;
		}
		
        if (!gameObject.activeInHierarchy)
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

        isFinished = true;
        gameObject.SetActive(false);
    }
}
