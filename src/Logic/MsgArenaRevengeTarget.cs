//----------------------------------------------------------
// Description: 竞技场复仇目标
// Property: 格式：	{
//						name: 名称,
//						data: 目标信息
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//竞技场复仇目标
	public class MsgArenaRevengeTarget : MsgHandler
	{	//消息类标识名
		public MsgArenaRevengeTarget() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_arena_revenge_target"; }
		
        /// <summary>
        /// Stores the arena revenge target by name together with its data.
        /// </summary>
        public void Go(LPCValue para)
        {
			LPCMapping source = para.AsMapping;
			// name is converted to a string, while data is passed as a raw LPCValue to
			// ArenaM.SetRevengerInfo.
			ArenaM.SetRevengerInfo(source["name"].AsString, source["data"]);
		}
	}
}
