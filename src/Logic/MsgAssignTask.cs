//----------------------------------------------------------
// Description: 领取任务
// Property: 格式M: { task_name: name, }
//-----------------------------------------------------------

using Logic;
using Logic.LPC;

namespace Logic
{
	//领取任务
	public class MsgAssignTask : MsgHandler
	{	//消息类标识名
		public MsgAssignTask() {}

	   	//输出该消息类的标识名
        public string GetName() { return "msg_assign_task"; }

        /// <summary>
        /// Only logs the name of the task that was taken. No task state is changed in this handler.
        /// </summary>
        public void Go(LPCValue para)
        {
			// task_name is read as a string for the trace message.
			App.log.Trace("MsgAssignTask.cs", "领取任务：{0}", para.AsMapping["task_name"].AsString);
		}
	}
}
