/*
 * Shows the user's level in a label, drawing it once and then again on every change of the level
 * field through a trigger keyed by this object's instance id.
 */
using Logic;
using UnityEngine;

public class CombaterLv : MonoBehaviour
{
	public UILabel label;

	private void Start()
	{
		Scheduler.Call(delegate
		{
			this.GetFighterLv(null, null);
			ME.user.dbase.RegisterTriggerField(this.gameObject.GetInstanceID().ToString() + "level", new string[]
			{
				"level"
			}, new Task(this.GetFighterLv));
		});
	}

	private void GetFighterLv(object para, object[] list)
	{
		int level = ME.user.Query<int>("level");
		this.label.text = level.ToString();
	}
}
