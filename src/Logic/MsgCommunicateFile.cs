//----------------------------------------------------------
// Description: 通知通讯消息文件内存头编码。
// Property: 格式：	{
//						send: send.txt 内封包内容,
//						communicate: communicate.txt 内封包内容,
//					}
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//通讯消息文件更新。由服务器端下发
	public class MsgCommunicateFile : MsgHandler
	{	//消息类标识名
		public MsgCommunicateFile() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_communicate_file"; }

        /// <summary>
        /// Loads message tables sent by the server. send is split on newlines for MsgM, and
        /// communicate is parsed whole by PktAnalyser as mappings.
        /// </summary>
        public void Go(LPCValue para)
        {
			//发送消息内存头
			string send = para.AsMapping["send"].AsString;
			//返回消息内存头
			string communicate = para.AsMapping["communicate"].AsString;
			MsgM.LoadMessageFile("send", GameUtil.Explode(send, "\n"));
			//communicate.txt
			PktAnalyser.LoadCommDescFile("communicate", communicate, PktAnalyser.EncapType.ET_MAPPING);
		}
	}
}
