/*
 * Only a non-null mapping payload is passed to WorldCupM.SetWorldCupConfig.
 */
namespace Logic{
	public class MsgWorldCupConfig : MsgHandler{
		public string GetName(){
			return "MSG_WORLD_CUP_CONFIG";
		}
		
		public void Go (Logic.LPC.LPCValue para){
			if(para != null && para.IsMapping){
				WorldCupM.SetWorldCupConfig(para);
			}
		}
	}
}
