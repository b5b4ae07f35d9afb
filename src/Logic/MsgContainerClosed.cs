//----------------------------------------------------------
// Description: 容器关闭
//-----------------------------------------------------------
using Logic;
using Logic.LPC;

namespace Logic
{
	//容器关闭
	public class MsgContainerClosed : MsgHandler
	{	//消息类标识名
        public MsgContainerClosed() { }

        //输出该消息类的标识名
        public string GetName() { return "msg_container_closed"; }

        public void Go(LPCValue para)
        {
            // Hands the closed container's rid, as a string, to ContainerM.ContainerClosed.
            ContainerM.ContainerClosed(para.AsMapping["rid"].AsString);
        }
    }
}
