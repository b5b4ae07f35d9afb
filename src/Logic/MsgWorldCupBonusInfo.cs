/*
 * Stores the raw payload on WorldCupM.worldCupBounsData, replacing the previous value.
 */
namespace Logic{
	public class MsgWorldCupBonusInfo : MsgHandler{
		public string GetName(){
			return "MSG_WORLD_CUP_BONUS_INFO";
		}
		
		public void Go (Logic.LPC.LPCValue para){
			WorldCupM.worldCupBounsData = para;
		}
	}
}
