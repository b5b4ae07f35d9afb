//----------------------------------------------------------
// Description: 进入房间
// Property: 格式：	{
//						pos: 进入方向,
//						direction: 朝向,
//						room:	{
//									room_name : ,
//									room: ,
//									rno: ,
//									name : ,
//									contain_texture	: {},
//									light: { time : {}, object_name : {}, date : {} },
//									map: [],
//									rid: {},
//									objects: [],
//									description: ,
//									ground: {}
//								}
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//进入房间信息
	public class MsgEnterRoom : MsgHandler 
	{
		public MsgEnterRoom() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_enter_room"; }

        /// <summary>
        /// Logs the room name, rid and entry pos. The whole room mapping then goes to
        /// ME.EnteredRoom, with pos and direction giving where the player enters and faces.
        /// </summary>
        public void Go(LPCValue para)
        {
			LPCMapping mapData = para.AsMapping;
			App.log.Print("进入房间{0}({1}) {2}。",
				mapData["room"].AsMapping["name"].AsString,
				mapData["room"].AsMapping["rid"].AsString,
				mapData["pos"].AsString);
			//设置本人进入房间行为
			ME.EnteredRoom(mapData["pos"].AsString, mapData["direction"].AsInt, mapData["room"]);
		}
	}
}
