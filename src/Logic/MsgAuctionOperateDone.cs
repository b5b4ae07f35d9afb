//----------------------------------------------------------
// Description: 法拍操作完成。 
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgAuctionOperateDone : MsgHandler
	{
		public MsgAuctionOperateDone() {}
        public string GetName() { return "msg_auction_operate_done"; }
        /// <summary>
        /// Only writes an end-of-operation line to the msg_auction_operate_done log channel. No
        /// state changes.
        /// </summary>
        public void Go(LPCValue para)
        {
			App.log.To("msg_auction_operate_done", "操作结束.");
		}
	}
}
