//----------------------------------------------------------
// Description: 移除房间物件消息。
// Property: 格式—{
//					rno: 原房间编号,
//					rid: 物件内码,
//				}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//房间物件消失
	public class MsgDisappear : MsgHandler 
	{
		public MsgDisappear() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_disappear"; }

        public void Go(LPCValue para)
        {
			LPCMapping mapData = para.AsMapping;
			//当前房间编号
			int roomno = mapData["rno"].AsInt;
			//对像内码
			string rid = mapData["rid"].AsString;
			Property ob = Rid.FindObjectByRid(rid);

			//已经不可能是本人内码
			if (rid == ME.GetRid() || ob == null) {
				// Own-player removals and rids with no local object both end here with nothing
				// removed.
				return;
			}
			//不是相同的房间编号
			if (roomno != AroundM.dbase.Query("current_room/rno").AsInt) {
				// rno must equal the current room's rno. A removal tagged with any other room
				// number is dropped.
				return;
			}
			// The trace log runs only after both checks pass, just before the object is removed
			// from the room.
			App.log.Trace("MsgDisappear.cs", "{0}({1})消失了。", ob.GetName(), rid);
			//移除主角所在房间对像
			ob.move.Disappear();
		}
	}
}
