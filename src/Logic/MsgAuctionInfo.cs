//----------------------------------------------------------
// Description: 分类法拍物品信息
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgAuctionInfo : MsgHandler
	{
		public MsgAuctionInfo() {}
        public string GetName() { return "msg_auction_info"; }
        /// <summary>
        /// Forwards one category's auction listing to AuctionM.
        /// </summary>
        public void Go(LPCValue para)
        {
			// cookie goes as a string and info and goods_dbase as mappings, in that order, to
			// AuctionM.AuctionInfo.
			AuctionM.AuctionInfo( para.AsMapping["cookie"].AsString, para.AsMapping["info"].AsMapping, para.AsMapping["goods_dbase"].AsMapping );
		}
	}
}
