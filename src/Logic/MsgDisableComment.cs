//----------------------------------------------------------
// Description: 停用活动评论
//-----------------------------------------------------------
using Logic.LPC;

namespace Logic
{
	public class MsgDisableComment : MsgHandler
	{
		public MsgDisableComment() {}
        public string GetName() { return "msg_disable_comment"; }
        public void Go(LPCValue para)
        {
			// Sets ActivityM.commentEnable to false. No message field is read.
			ActivityM.commentEnable = false;
		}
	}
}
