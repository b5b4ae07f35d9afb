//----------------------------------------------------------
// Description: 法拍刷新结果返回
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgAuctionRefreshResult : MsgHandler
	{
		public MsgAuctionRefreshResult() {}
        public string GetName() { return "msg_auction_refresh_result"; }
        public void Go(LPCValue para)
        {
			// Hands the refresh window to AuctionM.RefreshResult: the cookie, the start index and
			// the total count, both as ints.
			AuctionM.RefreshResult( para.AsMapping["cookie"].AsString, para.AsMapping["start"].AsInt, para.AsMapping["total_count"].AsInt );
		}
	}
}
