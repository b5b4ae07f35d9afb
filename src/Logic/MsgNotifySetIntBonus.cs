/*
 * Records status values in the user's ins_bonus array at 1-based id slots. Go accepts either a
 * single int id and status or two parallel arrays. For each pair, SetUserInsBonus reads the
 * current array from the user, writes one status into it and returns it for Go to store.
 */
namespace Logic
{
    using Logic.LPC;

    public class MsgNotifySetIntBonus : MsgHandler
    {
        public string GetName()
        {
            return "msg_notify_set_ins_bonus";
        }

        public void Go(LPCValue para)
        {
            if (para.AsMapping["id"].IsInt && para.AsMapping["status"].IsInt)
            {
                LPCValue data = this.SetUserInsBonus(para.AsMapping["id"], para.AsMapping["status"]);
                ME.user.dbase.Set("ins_bonus", data);
            }
            else if (para.AsMapping["id"].IsArray && para.AsMapping["status"].IsArray)
            {
                // Arrays of different lengths are ignored as a whole, so nothing is written.
                if (para.AsMapping["id"].AsArray.Count != para.AsMapping["status"].AsArray.Count)
                {
                    return;
                }
                LPCValue bonus = null;
                for (int i = 0; i < para.AsMapping["id"].AsArray.Count; i++)
                {
                    bonus = this.SetUserInsBonus(para.AsMapping["id"].AsArray[i], para.AsMapping["status"].AsArray[i]);
                    // Stored after each pair because SetUserInsBonus reads ins_bonus back from the
                    // user, so the next pair builds on this one.
                    ME.user.dbase.Set("ins_bonus", bonus);
                }
                ME.user.dbase.Set("ins_bonus", bonus);
            }
        }

        public LPCValue SetUserInsBonus(LPCValue id, LPCValue status)
        {
            LPCValue bonusList = ME.user.Query("ins_bonus");
            int count = 0;
            if ((bonusList == null) || bonusList.IsUndefined)
            {
                if (bonusList == null)
                {
                    bonusList = new LPCValue();
                }
                bonusList.AsArray = new LPCArray();
            }
            else
            {
                count = bonusList.AsArray.Count;
            }
            if (id.AsInt <= count)
            {
                bonusList.AsArray.Set(id.AsInt - 1, status);
            }
            else
            {
                // Pads with undefined values so that status lands at index id - 1; for count 2 and
                // id 5, two pads fill indexes 2 and 3 and status goes to index 4.
                for (int i = 0; i < ((id.AsInt - count) - 1); i++)
                {
                    bonusList.AsArray.Add(new LPCValue());
                }
                bonusList.AsArray.Add(status);
            }
            return bonusList;
        }
    }
}
