/*
 * Loads festival-specific icons onto the jigsaw buttons inside a block deferred through
 * Scheduler.Call. The prefix comes from the current festival type; SpringDay and Anniversary also
 * show the fourth button and its label, while other types leave the prefix empty so paths end in
 * the bare digit.
 */
using UnityEngine;

public class InstancePanel2Opt1 : MonoBehaviour
{
	public UITexture btn1;
	public UITexture btn2;
	public UITexture btn3;
	public UITexture btn4;
	
	public UILabel lblProgress1;
	public UILabel lblProgress2;
	public UILabel lblProgress3;
	public UILabel lblProgress4;

	// Use this for initialization
	void Start ()
	{
		Scheduler.Call(() =>
		{
			string name = string.Empty;
			if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.NationalDay)
			{
				name = "BTN_NationalDay_";
			}
			else if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.ChristmasDay)
			{
				name = "BTN_ChristmasDay_";
			}
			else if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.SpringDay)
			{
				name = "BTN_SpringDay_";
				if(btn4 != null) this.btn4.gameObject.SetActive(true);
				LoadIcon(btn4, name+4);
				if(lblProgress4 != null) this.lblProgress4.gameObject.SetActive(true);
			}
			else if(Logic.ActivityM.curFestivalType == Logic.ActivityM.FestivalType.Anniversary)
			{
				name = "Anniversary_";
				if(btn4 != null) this.btn4.gameObject.SetActive(true);
				LoadIcon(btn4, name+4);
				if(lblProgress4 != null) this.lblProgress4.gameObject.SetActive(true);
			}
			LoadIcon(btn1, name+1);
			LoadIcon(btn2, name+2);
			LoadIcon(btn3, name+3);

		});
	}

	private void LoadIcon (UITexture tex, string filename)
	{
		if (tex == null) return;

		ResourceCtr.DownLoad(
			"Textures/InstanceIcon/FestivalJigsaw/"+filename,
			(Object ob) => {
				if (tex == null) return;
				tex.mainTexture = ob as Texture;
				tex.MakePixelPerfect();
			}
		);
		// Applied at call time, not when the texture arrives, and it compounds: two calls on one
		// texture give 1.4 × 1.4 = 1.96.
		tex.transform.localScale *= 1.4f;
	}
}
