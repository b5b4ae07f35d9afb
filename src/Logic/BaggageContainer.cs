using System.Collections.Generic;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 包裹：一个容器物件所携带的物件，按位置（"页-x-y"）存放。
    /// eventCarryChange gets the positions whose object came, went, or had its dbase changed.
    /// The page sizes are the owner's "container_size" mapping (page: size); a container loaded
    /// with lazy_load activates its slots block by block (ContainerM.ActivateSlot).
    /// </summary>
    public class BaggageContainer
    {
        public delegate void CarryChangeHook(string[] poses);

        public event CarryChangeHook eventCarryChange;

        private Container owner;
        private SortedDictionary<string, Property> carry = new SortedDictionary<string, Property>();

        public BaggageContainer(Container owner)
        {
            this.owner = owner;
        }

        public int ContainerType { get; set; }

        public LPCMapping ContainerSize
        {
            get
            {
                return owner.dbase.Query<LPCMapping>("container_size");
            }
        }

        public int GetPageSize(int page)
        {
            LPCMapping size = ContainerSize;
            if (size == null || size[page] == null)
                return 0;
            return size[page].AsInt;
        }

        public bool IsAllSlotsActivated()
        {
            return owner.dbase.Query<int>("lazy_load") == 0;
        }

        public SortedDictionary<string, Property> GetCarry()
        {
            return carry;
        }

        public Property GetCarryByPos(string pos)
        {
            Property ob;
            if (pos != null && carry.TryGetValue(pos, out ob))
                return ob;
            return null;
        }

        public Dictionary<string, Property> GetPageCarry(int page)
        {
            Dictionary<string, Property> result = new Dictionary<string, Property>();
            foreach (KeyValuePair<string, Property> kv in carry)
            {
                int p, x, y;
                if (POS.Read(kv.Key, out p, out x, out y) && p == page)
                    result[kv.Key] = kv.Value;
            }
            return result;
        }

        public string GetFreePos(int page)
        {
            return ContainerM.GetFreePos(owner, page);
        }

        public string GetFreePos(Property ob)
        {
            return ContainerM.GetFreePos(owner, ob);
        }

        /// <summary>
        /// Where on the page an object of that class lies, or string.Empty.
        /// </summary>
        public string GetCurPos(int page, int classId)
        {
            foreach (KeyValuePair<string, Property> kv in GetPageCarry(page))
            {
                if (kv.Value.GetClassID() == classId)
                    return kv.Key;
            }
            return string.Empty;
        }

        /// <summary>
        /// Where on the page the object with that rid lies, or string.Empty.
        /// </summary>
        public string GetCurPos(int page, string rid)
        {
            foreach (KeyValuePair<string, Property> kv in GetPageCarry(page))
            {
                if (kv.Value.GetRid() == rid)
                    return kv.Key;
            }
            return string.Empty;
        }

        /// <summary>
        /// Whether a pet of that class is carried.
        /// </summary>
        public bool isHasPet(int classId)
        {
            foreach (Property ob in carry.Values)
            {
                if (ob is Monster && ob.GetClassID() == classId)
                    return true;
            }
            return false;
        }

        public void LoadProperty(Property ob, string pos)
        {
            // An object moved in from another container leaves that one first.
            if (ob.move.father != null && ob.move.father != owner)
                ob.move.father.UnloadProperty(ob);
            string old = PosOf(ob);
            if (old != null)
                carry.Remove(old);
            Property there = GetCarryByPos(pos);
            if (there != null && there != ob)
                Unload(there, pos);
            carry[pos] = ob;
            ob.move.father = owner;
            ob.move.SetPos(pos);
            ob.dbase.onChange = delegate { Changed(ob.move.GetPos()); };
            if (old != null && old != pos)
                Changed(old, pos);
            else
                Changed(pos);
        }

        public void UnloadProperty(Property ob)
        {
            string pos = PosOf(ob);
            if (pos == null)
                return;
            Unload(ob, pos);
            Changed(pos);
        }

        public void UnloadProperty(string pos)
        {
            Property ob = GetCarryByPos(pos);
            if (ob == null)
                return;
            Unload(ob, pos);
            Changed(pos);
        }

        /// <summary>
        /// Swaps what lies at the two positions (either may be empty).
        /// </summary>
        public void SwitchProperty(string fromPos, string toPos)
        {
            Property from = GetCarryByPos(fromPos);
            Property to = GetCarryByPos(toPos);
            carry.Remove(fromPos);
            carry.Remove(toPos);
            if (from != null)
                carry[toPos] = from;
            if (to != null)
                carry[fromPos] = to;
            // The positions are written once both objects lie in their new places.
            if (from != null)
                from.move.SetPos(toPos);
            if (to != null)
                to.move.SetPos(fromPos);
            Changed(fromPos, toPos);
        }

        /// <summary>
        /// The carried objects are destroyed with their container.
        /// </summary>
        public void Destroy()
        {
            foreach (Property ob in new List<Property>(carry.Values))
                ob.Destroy();
            carry.Clear();
        }

        private void Unload(Property ob, string pos)
        {
            carry.Remove(pos);
            if (ob.move.father == owner)
                ob.move.father = null;
            ob.dbase.onChange = null;
        }

        private string PosOf(Property ob)
        {
            foreach (KeyValuePair<string, Property> kv in carry)
            {
                if (kv.Value == ob)
                    return kv.Key;
            }
            return null;
        }

        private void Changed(params string[] poses)
        {
            if (eventCarryChange != null)
                eventCarryChange(poses);
        }
    }
}
