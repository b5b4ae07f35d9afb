//----------------------------------------------------------
// Description: CG账户信息
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//CG账户信息
	public class MsgCGAccountInfo : MsgHandler
	{	//消息类标识名
		public MsgCGAccountInfo() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_cg_account_info"; }

        /// <summary>
        /// Registered as msg_cg_account_info. Go accepts the payload without reading it, so no
        /// state changes.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
