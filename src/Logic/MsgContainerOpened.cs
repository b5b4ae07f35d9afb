//----------------------------------------------------------
// Description: 容器开启
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
	//容器开启
	public class MsgContainerOpened : MsgHandler
	{	//消息类标识名
        public MsgContainerOpened() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_container_opened"; }

        /// <summary>
        /// Registered as msg_container_opened. Go leaves the payload unread and changes no
        /// container state.
        /// </summary>
        public void Go(LPCValue para)
        {
        }
    }
}
