/*
 * A Monster whose type entry is rewritten to NPC after the base constructor runs.
 */
using Logic.LPC;

namespace Logic
{
    public class NPC : Monster
    {
        public NPC(LPCMapping data)
            : base(data)
        {
            dbase.Set("type", LPCValueFactory.Create(ObjectType.OBJECT_TYPE_NPC));
        }
    }
}
