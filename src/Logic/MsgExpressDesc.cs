//----------------------------------------------------------
// Description: 寄售物品的描述
// Property: 格式：	{
//						cookie: cookie,
//						desc: 分类快递描述,
//					}
//-----------------------------------------------------------

using Logic.LPC;

namespace Logic
{
	public class MsgExpressDesc : MsgHandler
	{
		public MsgExpressDesc() {}
        public string GetName() { return "msg_express_desc"; }
        public void Go(LPCValue para)
        {
			// The cookie goes as a string and desc as a mapping to ExpressM.ExpressDesc.
			ExpressM.ExpressDesc( para.AsMapping["cookie"].AsString, para.AsMapping["desc"].AsMapping );
		}
	}
}
