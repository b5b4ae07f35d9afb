/*
 * Copies world boss data from the payload into static fields on WorldBossManager. Each section of
 * the payload is optional.
 */
namespace Logic{
	public class MsgWorldBossInfo : MsgHandler{
		public string GetName(){
			return "MSG_NOTIFY_WORLD_BOSS_INFO";
		}
		
		public void Go(Logic.LPC.LPCValue para){
			// A null or non-mapping payload is ignored.
			if(para != null && para.IsMapping){
				// All six boss fields are read together from "world_boss_info", so that mapping
				// must contain every one of these keys.
				if(para.AsMapping["world_boss_info"] != null){
					Logic.LPC.LPCValue worldBossInfo = para.AsMapping["world_boss_info"];
					
					WorldBossManager.bossId = worldBossInfo.AsMapping["id"].AsInt;
					WorldBossManager.bossIconId = worldBossInfo.AsMapping["icon"].AsInt;
					WorldBossManager.bossLevel = worldBossInfo.AsMapping["level"].AsInt;
					WorldBossManager.bossTotalHp = worldBossInfo.AsMapping["total_hp"].AsInt;
					WorldBossManager.bossCurrentHp = worldBossInfo.AsMapping["cur_hp"].AsInt;
					WorldBossManager.bossName = worldBossInfo.AsMapping["name"].AsString;
				}
				
				// The ranking, top and killer sections are each updated only when present; a
				// missing section keeps its previous value.
				if(para.AsMapping["user_ranking"] != null){
					WorldBossManager.userRank = para.AsMapping["user_ranking"].AsInt;
				}
				
				if(para.AsMapping["top_info"] != null){
					WorldBossManager.topInfo = para.AsMapping["top_info"];
				}
				
				if(para.AsMapping["killer_info"] != null){
					WorldBossManager.killerInfo = para.AsMapping["killer_info"];
				}
			}
		}
	}
}
