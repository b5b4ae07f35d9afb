//----------------------------------------------------------
// Description: 房间过图点数据
// Property: 格式：	{
//						exit_list:	[],
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//当前房间过图点数据
	public class MsgExitList : MsgHandler
	{	//消息类标识名
		public MsgExitList() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_exit_list"; }

        public void Go(LPCValue para)
        {
			LPCMapping mapData = para.AsMapping;
			
			App.log.Print("获取最新房间过图点列表({0})", mapData["exit_list"].AsArray.Count);
			//执行后新取的数据追加在之前数据之后
			LPCValue exit_list = ExitM.GetRoomExits(AroundM.dbase.Query("current_room"));
			// A fresh array is built so the current room's known exits come first and the server's
			// new entries follow, e.g. 3 known plus 2 sent gives 5, in that order.
			LPCValue exitInfoList = LPCValueFactory.CreateArray();
			foreach (LPCValue item in exit_list.AsArray.Values) {
				exitInfoList.AsArray.Add(item);
			}
			// Entries are appended as received, with no removal of duplicates against the known
			// exits.
			foreach (LPCValue item in mapData["exit_list"].AsArray.Values) {
				exitInfoList.AsArray.Add(item);
			}
			// The combined array replaces the room's exit list in AroundM.
			AroundM.SetExitList(exitInfoList);
		}
	}
}
