using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 道具（类型16）。
    /// </summary>
    public class Item : Property
    {
        public Item(LPCMapping data)
            : base(data)
        {
            // As in Monster: type and amount 1 first, then the server's dbase over them.
            dbase.Set("type", LPCValueFactory.Create(16));
            SetAmount(1);
            if (data != null && data["dbase"] != null && data["dbase"].IsMapping)
                dbase.Aborb(data["dbase"].AsMapping);
        }

        /// <summary>
        /// Items of the same class.
        /// </summary>
        public bool IsSameItem(Item other)
        {
            return other != null && GetClassID() == other.GetClassID();
        }

        public bool IsEquipment()
        {
            return PropertyM.IsEquipment(this);
        }

        /// <summary>
        /// Worn: its position is on the equipment page.
        /// </summary>
        public bool IsEquipped()
        {
            string pos = move.GetPos();
            return pos != null && ContainerConfig.IS_EQUIP_POS(pos);
        }
    }
}
