/*
 * Holds the client's copy of the player's task records in a private Dbase under task/<name>, and
 * answers queries over it. Init hooks the start-game event so the store is emptied for each new
 * game. SetTaskInfo writes records, and GetTaskInfo and GetAllTaskList read them. GiveUpTask
 * confirms a record exists before it sends the give-up command to the game server.
 * CheckZhuXianData and IsDevilTreasure scan the same records for particular task types.
 */
#region Using
using System.IO;
using static App;

using Logic;
using Logic.LPC;
#endregion

namespace Logic
{
    public static class TaskM
    {

        // 存储用户任务数据
        static Dbase dbase = new Dbase();

        public static void Init()
        {
            // Each call adds one more handler to eventStartGame, so calling Init twice registers
            // two clears.
            ME.eventStartGame += () => { dbase.Clear(); };
        }

        public static void ClearTaskInfo(string taskLog)
        {
            dbase.Delete("task/" + taskLog);
        }

        public static LPCValue GetAllClass()
        {
            return null;
        }
        // 获取所有任务的全名列表
        public static LPCValue GetAllTaskList()
        {
            LPCValue tasks = dbase.Query("task");
            if (tasks == null || !tasks.IsMapping)
                return null;
            // The result is the keys of the task mapping, which are the full names used with
            // SetTaskInfo, in the mapping's enumeration order. Null means no task mapping is
            // stored.
            LPCValue names = LPCValueFactory.CreateArray();
            foreach (string taskName in tasks.AsMapping.Keys)
            {
                names.AsArray.Add(LPCValueFactory.Create(taskName));
            }
            return names;
        }

        public static LPCValue GetTaskExtraInfo(string type)
        {
            return null;
        }


        // 根据rid获取任务数据
        public static LPCValue GetTaskInfo(string rid)
        {
            LPCValue info = dbase.Query("task/" + rid);
            if (info == null || !info.IsMapping)
                return null;

            // A record without a type is returned exactly as stored.
            if(! info.AsMapping.ContainsKey("type")) 
                return info;

            LPCValue extraInfo = GetTaskExtraInfo(info.AsMapping["type"].AsString);
            if (extraInfo == null)
                return info;
            // When extra info exists, a merged mapping from LPCUtil.MappingAdd is returned instead
            // of the stored record.
            return LPCUtil.MappingAdd(info.AsMapping, extraInfo.AsMapping);
        }

        // 放弃任务
        public static bool GiveUpTask(string taskName)
        {
            LPCValue findResult = GetTaskInfo(taskName);
            if (findResult == null)
            {
                log.Trace("TaskM.cs", "没有任务({0})，无法放弃", taskName);
                return false;
            }
            // The full name must split on "@" into exactly two parts, and only the first part is
            // sent as rid. Example: "treasure_instance@abc" sends rid treasure_instance.
            string[] names = GameUtil.Explode(taskName, "@");
            if (names == null || names.Length != 2)
            {
                log.Trace("TaskM.cs", "任务全名({0})不符合预期，无法放弃", taskName);
                return false;
            }
            Communicate.Send2GS("CMD_GIVE_UP_TASK", Operation.PackArgs("rid", names[0]));
            // True means only that the command was sent; the local record is not removed here.
            return true;
        }

        static public void SetTaskInfo(string rid, LPCValue info )
        {
            // info must not be null, because ToString is called on it for the log line.
            log.Trace("TaskM.cs", "设置任务数据：{0}", info.ToString());
            dbase.Set("task/"+rid, info);
        }

        public static void NotifyDramaUnexisted(string taskLog)
        {
        }

        public static bool CheckZhuXianData(string key, string v)
        {
            var taskList = GetAllTaskList();
            if (taskList == null)
                return false;
            foreach (var taskId in taskList.AsArray.Values)
            {
                var resultInfo = GetTaskInfo(taskId.AsString);
                if (resultInfo == null)
                    continue;

                // Only main-line tasks are considered, and the value under key must equal v
                // exactly as a string. The first match returns true.
                if (resultInfo.AsMapping["type"] == null || resultInfo.AsMapping["type"].AsString != "主线")
                    continue;
                if( ! resultInfo.AsMapping.ContainsKey(key) || resultInfo.AsMapping[key].AsString != v)
                    continue;
                return true;
            }
            return false;
        }


        public static bool IsDevilTreasure()
        {
            // rno receives the current step of the player's treasure task, which is keyed as
            // treasure_instance@<own rid>. It stays 0 if any link in that path is missing.
            int rno = 0;
            if(dbase != null)
            {
                if(dbase.Query("task") != null)
                {
                    var task = dbase.Query("task");
                    if(task != null && task.IsMapping)
                    {
                        var treasureTask = task.AsMapping[string.Format("treasure_instance@{0}", ME.user.GetRid())];
                        if(treasureTask != null && treasureTask.IsMapping)
                        {
                            if(treasureTask.AsMapping["cur_step"] != null)
                            {
                                rno = treasureTask.AsMapping["cur_step"].AsInt;
                            }
                        }
                    }
                }
            }
            if(rno > 0)
            {
                // The step number is looked up in the treasure_instance config, and the result is
                // true only when that row's type is devil.
                var row = GameConfig_treasure_instance.instance.FindByKey("step", rno);
                if(row != null)
                {
                    return row.Query<string>("type") == "devil";
                }
            }
            return false;
        }
    }
}
