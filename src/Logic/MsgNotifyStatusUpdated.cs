/*
 * Replaces one dimension of an object's status list with the server's new statuses and leaves the
 * statuses of other dimensions alone.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifyStatusUpdated : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_status_updated";
        }

        public void Go(LPCValue para)
        {
            LPCMapping mapping = para.AsMapping;
            Property target = Rid.FindObjectByRid(mapping["rid"].AsString);
            if (target != null)
            {
                int dimension = mapping["dimension"].AsInt;
                LPCValue statusList = LPCValueFactory.CreateArray();
                // Keeps old statuses outside the dimension; for example, old [a, b] with only b in
                // the dimension and new [c] in it yields [a, c].
                foreach (LPCValue status in target.Query("status").AsArray.Values)
                {
                    if (!StatusM.CheckStatusDimension(status.AsInt, dimension))
                    {
                        statusList.AsArray.Add(status);
                    }
                }
                // New statuses outside the dimension are dropped, so only this one dimension
                // changes.
                foreach (LPCValue newStatus in mapping["new_status"].AsArray.Values)
                {
                    if (StatusM.CheckStatusDimension(newStatus.AsInt, dimension))
                    {
                        statusList.AsArray.Add(newStatus);
                    }
                }
                StatusM.UpdateStatus(target, statusList);
            }
        }
    }
}
