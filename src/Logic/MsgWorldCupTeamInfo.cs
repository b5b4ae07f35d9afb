/*
 * Stores the payload's "all_team_info" entry on WorldCupM.worldCupTeam, replacing the previous
 * value.
 */
namespace Logic{
	public class MsgWorldCupTeamInfo : MsgHandler{
		public string GetName(){
			return "MSG_WORLD_CUP_TEAM_INFO";
		}
		
		public void Go (Logic.LPC.LPCValue para){
			WorldCupM.worldCupTeam = para.AsMapping["all_team_info"];
		}
	}
}
