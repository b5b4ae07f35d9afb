/*
 * On construction a monster stamps its dbase type as monster and sets its amount to 1. When it is
 * given a nested dbase mapping, it passes that to dbase.Aborb and then sets its name from that
 * mapping's name entry, if one is present.
 */
using Logic.LPC;

namespace Logic
{
    public class Monster : Container
    {
        public Monster(LPCMapping data)
            : base(data)
        {
            dbase.Set("type", LPCValueFactory.Create(ObjectType.OBJECT_TYPE_MONSTER));
            SetAmount(1);
            if (data != null && data["dbase"] != null && data["dbase"].IsMapping)
            {
                dbase.Aborb(data["dbase"].AsMapping);
                if (data["dbase"].AsMapping["name"] != null)
                {
                    SetName(data["dbase"].AsMapping["name"].AsString);
                }
            }
        }
    }
}
