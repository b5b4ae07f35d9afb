/*
 * Only a non-null mapping payload is passed to WorldCupM.SetWorldCupRecord; anything else is
 * ignored.
 */
namespace Logic{
	public class MsgWorldCupScheduleInfo : MsgHandler{
		public string GetName(){
			return "MSG_WORLD_CUP_SCHEDULE_INFO";
		}
		
		public void Go (Logic.LPC.LPCValue para){
			if(para != null && para.IsMapping){
				WorldCupM.SetWorldCupRecord(para);
			}
		}
	}
}
