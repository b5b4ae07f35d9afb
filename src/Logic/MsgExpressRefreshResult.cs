//----------------------------------------------------------
// Description: 分类快递刷新结果返回
//-----------------------------------------------------------

using Logic.LPC;

namespace Logic
{
	public class MsgExpressRefreshResult : MsgHandler
	{
		public MsgExpressRefreshResult() {}
        public string GetName() { return "msg_express_refresh_result"; }
        public void Go(LPCValue para)
        {
			// Beyond cookie, start and total_count, the whole payload is also passed, so ExpressM
			// can read the other fields.
			ExpressM.RefreshResult( para.AsMapping["cookie"].AsString, para.AsMapping["start"].AsInt, para.AsMapping["total_count"].AsInt, para );
		}
	}
}
