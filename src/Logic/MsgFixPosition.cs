//----------------------------------------------------------
// Description: 校正本人位置
// Property: 格式：	{
//						pos: （0,0,-1,-1）,
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//对指定位置配制有提示的照成位置移动需移动后定位
	public class MsgFixPosition : MsgHandler
	{	//消息类标识名
		public MsgFixPosition() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_fix_position"; }

        public void Go(LPCValue para)
		{
			// The local player's position is set directly from the pos string. No room or
			// direction is changed.
			ME.user.move.SetPos(para.AsMapping["pos"].AsString);
		}
	}
}
