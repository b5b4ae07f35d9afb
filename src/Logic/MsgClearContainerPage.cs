//----------------------------------------------------------
// Description: 清空背包指定页的物品
// Property: 格式M: { page: page }
//-----------------------------------------------------------

using System.Collections.Generic;
using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgClearContainerPage : MsgHandler
	{	//消息类标识名
		public MsgClearContainerPage() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_clear_container_page"; }

        public void Go(LPCValue para)
        {
			LPCMapping mapPara = para.AsMapping;
			// A payload with no page key returns before anything is destroyed.
			if (!mapPara.ContainsKey("page")) return;

			int page = mapPara["page"].AsInt;
			Dictionary<string, Property> pageCarry = ME.user.baggage.GetPageCarry(page);
			// The loop walks a copy of the page's items, so it stays valid even if Destroy removes
			// an entry from pageCarry. Every item on the page is destroyed.
			foreach(Property ob in new List<Property>(pageCarry.Values)) {
				ob.Destroy();
			}
		}
	}
}
