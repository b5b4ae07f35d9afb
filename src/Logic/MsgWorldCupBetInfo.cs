/*
 * Passes the whole bet payload to WorldCupM.SetBetInfo without checking it.
 */
namespace Logic{
	public class MsgWorldCupBetInfo : MsgHandler{
		public string GetName(){
			return "MSG_WORLD_CUP_BET_INFO";
		}
		
		public void Go (Logic.LPC.LPCValue para){
			WorldCupM.SetBetInfo(para);
		}
	}
}
