//----------------------------------------------------------
// Description: 竞技场目标
// Property: 格式：	{
//						rid: 内码,
//						data: 目标信息
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//竞技场目标
	public class MsgArenaTarget : MsgHandler
	{	//消息类标识名
		public MsgArenaTarget() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_arena_target"; }
		
        /// <summary>
        /// Passes the target's rid and its data to ArenaM. The data value is handed over without
        /// unpacking.
        /// </summary>
        public void Go(LPCValue para)
        {
			LPCMapping source = para.AsMapping;
			ArenaM.SetTargetInfo(source["rid"].AsString, source["data"]);
		}
	}
}
