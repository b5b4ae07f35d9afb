/*
 * Shows one fighter's experience reward after combat. Draw loads the icon, works out the gained
 * experience from the old and new level/exp mappings and fills the level, exp and next labels.
 * PlayEffect then counts the gain into the exp label over about two seconds, rolls over any
 * level-ups and pulses the levelUp sprite. Draw must run first, because PlayEffect reads the
 * target, addExp, currExp and nextExp values that it sets.
 */
using UnityEngine;
using System.Collections;
using System;

public class CombatExpBonus : MonoBehaviour {
	/// <summary>
	/// Set true once the effect has finished, or at once when there is no gain to animate.
	/// </summary>
	public bool bEnd = false;
	private Logic.Property target;
	private int addExp = -1;
	private int currLevel = -1;
	private int currExp = -1;
	private int nextExp = -1;
	
	public void Draw(Logic.Property fighter, Logic.LPC.LPCMapping odata, Logic.LPC.LPCMapping ndata)
	{
		target = fighter;
		GameObject ob = U3DUtil.FindChild(gameObject,"iconBackground/icon");
		// Users and other fighters take their icons from different texture sources; each callback
		// checks ob because the download can finish after the object is gone.
		if (Logic.PropertyM.IsUser(fighter))
			ResourceCtr.DownLoad(TextureLoader.GetPlayerSmallIcon(fighter.GetClassID()), (UnityEngine.Object texture) => {
				if (ob==null) return;
				ob.renderer.material.mainTexture = texture as Texture;
			});
		else
			ResourceCtr.DownLoad(TextureLoader.GetMonsterIconbyClassId(fighter.GetClassID()), (UnityEngine.Object texture) => {
				if (ob!=null)
					ob.renderer.material.mainTexture = texture as Texture;
			});
		
		addExp = GetExpBonus(odata,ndata);
		currLevel = odata["level"].AsInt;
		currExp = odata["exp"].AsInt;
		// Experience needed for the next level, from the user table or the pet table.
		nextExp = Logic.PropertyM.IsUser(fighter)?Logic.ExpM.GetUserExp(currLevel+1):Logic.ExpM.GetPetExp(currLevel+1);
		
		InitData(currLevel,currExp,addExp,nextExp);
	}
	
	public void PlayEffect()
	{
		// A zero or negative gain skips the animation.
		if (addExp<=0){
			bEnd = true;
			return ;
		}
		Coroutine.DispatchService(_Play(),gameObject,delegate {
			bEnd = true;
		});
	}
	
	void InitData(int level, int exp, int expAdd, int nextExp)
	{
		GameObject ob = U3DUtil.FindChild(gameObject,"level");
		ob.GetComponent<StyledText>().refreshText("#1"+level);
		ob = U3DUtil.FindChild(gameObject,"exp");
		// With a gain the label reads "exp+gain", e.g. "80+40".
		string expText = expAdd>0?exp.ToString()+"+"+expAdd.ToString():exp.ToString();
		ob.GetComponent<StyledText>().refreshText("#1"+expText);
		ob = U3DUtil.FindChild(gameObject,"next");
		ob.GetComponent<StyledText>().refreshText("#1"+nextExp);
	}
	
	/// <summary>
	/// Across level-ups, the thresholds of each level reached are added. Example: old level 3 with
	/// exp 80, new level 4 with exp 20, GetUserExp(4)=100 gives 100+20-80 = 40.
	/// </summary>
	int GetExpBonus(Logic.LPC.LPCMapping odata, Logic.LPC.LPCMapping ndata)
	{
		int nLevel = ndata["level"].AsInt;
		int oLevel = odata["level"].AsInt;
		if (oLevel==nLevel)
			return ndata["exp"].AsInt-odata["exp"].AsInt;
		int addOn = 0;
		while (oLevel<nLevel)
		{
			if (Logic.PropertyM.IsUser(target))
				addOn += Logic.ExpM.GetUserExp(oLevel+1);
			else
				addOn += Logic.ExpM.GetPetExp(oLevel+1);
			oLevel ++;
		}
		return addOn+ndata["exp"].AsInt - odata["exp"].AsInt;
	}
	
	IEnumerator _Play()
	{
		string expStr=string.Empty;
		// Frames in two seconds at the starting frame time; e.g. deltaTime 0.02 gives 100, so a
		// gain of 250 moves 3 per frame.
		float process = 2.0f/Time.deltaTime;
		int addValue = Mathf.CeilToInt(addExp/process);
		if (addValue<1) addValue = 1;
		GameObject ob;
		ob = U3DUtil.FindChild(gameObject,"exp");
		while (addExp>0)
		{
			addExp-=addValue;
			// The last step is cut short so that exactly the gain is added: a gain of 5 in steps
			// of 3 adds 3, then 3-1 = 2.
			if (addExp<0){
				currExp += addValue+addExp;
				addExp = 0;
			}
			else{
				currExp += addValue;
			}
			expStr = currExp.ToString()+"+"+addExp.ToString();
			ob.GetComponent<StyledText>().refreshText("#1"+expStr);
			yield return null;
		}
		expStr = currExp.ToString();
		ob.GetComponent<StyledText>().refreshText("#1"+expStr);
		bool isLevelUp = false;
		// Carries the excess into the next level and fetches that level's threshold; e.g. 120
		// against 100 becomes the next level with 20.
		while (currExp>=nextExp)
		{
			isLevelUp = true;
			currLevel ++;
			currExp -= nextExp;
			nextExp = Logic.PropertyM.IsUser(target)?Logic.ExpM.GetUserExp(currLevel+1):Logic.ExpM.GetPetExp(currLevel+1);
		}
		
		ob = U3DUtil.FindChild(gameObject,"levelUp");
		if (isLevelUp){
			// addExp is 0 here, so the exp label shows the plain value.
			InitData(currLevel,currExp,addExp,nextExp);
			ob.renderer.enabled = true;
			float size = 1.5f;
			float speed = 2.0f;
			Vector3 oldScale = ob.transform.localScale;
			// Only x and z are scaled: the sprite starts at 1.5 times its size and shrinks back to
			// 1, faster on each frame because speed grows by 0.5.
			ob.transform.localScale = new Vector3(oldScale.x*size,oldScale.y,oldScale.z*size);
			ob.renderer.enabled = true;
			while (size>1) {
				size-=Time.deltaTime*speed;
				speed+=0.5f;
				if (size<1) size=1.0f;
				ob.transform.localScale = new Vector3(oldScale.x*size,oldScale.y,oldScale.z*size);
				yield return null;
			}
			size = 1.0f;
			// A short bounce up to 1.1 and back to 1.
			while(size<1.1f){
				size+=Time.deltaTime*3;
				ob.transform.localScale = new Vector3(oldScale.x*size,oldScale.y,oldScale.z*size);
				yield return null;
			}
			while (size>1) {
				size-=Time.deltaTime*3;
				if (size<1) size=1.0f;
				ob.transform.localScale = new Vector3(oldScale.x*size,oldScale.y,oldScale.z*size);
				yield return null;
			}
		}
		bEnd = true;
	}
}
