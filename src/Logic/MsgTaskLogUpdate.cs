/*
 * Updates the client's copy of one task log entry, keyed by task name and owner.
 */
using Meldevio;
using Logic.LPC;

namespace Logic
{
    public class MsgTaskLogUpdate:MsgHandler
    {
        public MsgTaskLogUpdate ()
        {
        }
        
        public string GetName()
        {
            return "msg_task_log_update";
        }
        
        public void Go(LPCValue para)
        {
            LPCMapping data = para.AsMapping;
            
            // The key becomes name@owner; for example, task hunt with owner u1 gives hunt@u1, and
            // every TaskM call below uses this form.
            data ["task_full_name"] = LPCValueFactory.Create(
                string.Format(
                    "{0}@{1}",
                    data["task_full_name"].AsString,
                    data["owner"].AsString
                    )
                );
            
            // A data entry that is absent, is not a mapping or has no rid triggers
            // NotifyDramaUnexisted; a mapping without rid still goes on to be stored.
            if(!data.ContainsKey("data") || !data["data"].IsMapping || !data["data"].AsMapping.ContainsKey("rid"))
                TaskM.NotifyDramaUnexisted(data ["task_full_name"].AsString);

            // Without a data mapping, the task info is cleared and nothing is stored.
            if(!data.ContainsKey("data") || !data["data"].IsMapping)
            {
                TaskM.ClearTaskInfo(data["task_full_name"].AsString);
                return;
            }

            LPCValue task_info = data ["data"];
            // is_new_task starts at 1 and drops to 0 when the name is already in TaskM's full task
            // list.
            task_info.AsMapping["is_new_task"]=LPCValueFactory.Create(1);
            string new_task = data ["task_full_name"].AsString;
            LPCValue all_task_list = TaskM.GetAllTaskList();
            if(all_task_list != null)
            {
                foreach(LPCValue taskName in all_task_list.AsArray.Values)
                {
                    if(taskName.AsString == new_task)
                    {
                        task_info.AsMapping["is_new_task"]=LPCValueFactory.Create(0);
                        break;
                    }
                }   
            }
             
            TaskM.SetTaskInfo(new_task, task_info);
        }
    }
}
