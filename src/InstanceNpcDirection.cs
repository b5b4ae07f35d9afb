
/*
 * Turns the object each frame toward the player's model, then keeps only the yaw so it never
 * tilts.
 */
using UnityEngine;
using Logic;

public class InstanceNpcDirection : MonoBehaviour
{
	void Update () {
		Scheduler.Call(delegate() {
			GameObject meOb = CharModel.FindModel(ME.GetRid());
			if (meOb == null)
				return;
			
			transform.LookAt(meOb.transform);
			transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
		});
	}
}
