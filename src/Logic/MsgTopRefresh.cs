/*
 * Handles MSG_TOP_REFRESH by storing the player's own ranks in RankM and noting whether any
 * ranking has entries, then always resets three auto-refresh flags.
 */
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgTopRefresh : MsgHandler
	{
		public string GetName() {
			return "MSG_TOP_REFRESH";
		}
		
		public void Go(LPCValue para) {
			if((para != null) && para.IsMapping){
				if(para.AsMapping["self_rank"] != null)
				{
					// self_rank holds the ladder rank at index 0 and the level rank at index 1; a
					// shorter array leaves the missing rank unchanged.
					LPCArray selfRank = para.AsMapping["self_rank"].AsArray;
					if(selfRank.Count > 0)
						RankM.myLadderRank = para.AsMapping["self_rank"].AsArray[0].AsInt;
					if(selfRank.Count > 1)
						RankM.myLevelRank = para.AsMapping["self_rank"].AsArray[1].AsInt;
				}
				if(para.AsMapping["top_count"] != null)
				{
					LPCArray arrTopCount = para.AsMapping["top_count"].AsArray;
					for (int i = 0; i < arrTopCount.Count; i ++ ) {
						// hasRankData is only ever set to true here, on the first positive count;
						// all-zero counts leave it as it was.
						if (arrTopCount[i].AsInt > 0) {
							RankM.hasRankData = true;
							break;
						}
					}
				}
			}
			// This also runs for a null or non-mapping payload, replacing the list with three true
			// entries.
			System.Collections.Generic.List<bool> autoRefresh = new System.Collections.Generic.List<bool>();
			autoRefresh.Add(true);
			autoRefresh.Add(true);
			autoRefresh.Add(true);
			RankM.autoRefresh = autoRefresh;
		}
	}
}
