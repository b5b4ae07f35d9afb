/*
 * Button that upgrades the selected lineage; Awake hides it until SetStatus runs. SetStatus sets
 * enable and the gray look from level, max level and available points, and OnClick acts only when
 * enable is true.
 */
using UnityEngine;
using Logic;

public class LineageActiveBtn : MonoBehaviour
{
	public bool enable = true;
	
	void Awake()
	{
		gameObject.SetActive(false);
	}
	
	public void SetStatus(int id)
	{
		if( id == -1 ) {
			enable = false;
			gameObject.SetActive(false);
		}
		else
			gameObject.SetActive(true);
		
		int level = LineageM.GetLineageLevel(LineageUI.singleton.selectRid, id);
		// Below START_LEVEL or at max it stays gray; otherwise it is enabled only if points cover
		// the cost for the current level.
		if(level < LineageM.START_LEVEL || level >= LineageM.GetLineageMaxLevel(id)) {
			// 等级不足或者已达到最大反转灰按钮
			GrayCtr.StartGray(gameObject);
			enable = false;
		} else {
			gameObject.SetActive(true);
			if(LineageM.GetLineagePoint() >= LineageM.GetLineageNumCost(LineageUI.singleton.lineageId,level)) {
				enable = true;
				GrayCtr.StopGray(gameObject);
			} else {
				enable = false;
				GrayCtr.StartGray(gameObject);
			}
		}
	}
	
	private void OnClick()
	{
		if( enable ) {
			// 升级主动传承
			Operation.CmdUpgradeLineage.Go(LineageUI.singleton.selectRid,LineageUI.singleton.lineageId);
			NewBie.RecordNewbieOp("UpgradeLineage",LineageUI.singleton.lineageId.ToString());
		}
	}
}
