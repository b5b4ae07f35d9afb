//-----------------------------------------------------------
// Description: 对像朝向消息
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	public class MsgCharacterYaw : MsgHandler
	{	
		public MsgCharacterYaw() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_character_yaw"; }

        /// <summary>
        /// Registered as msg_character_yaw. Go does not read the payload, so no object's facing
        /// changes here.
        /// </summary>
        public void Go(LPCValue para)
        {
		}
	}
}
