using System.Collections.Generic;

namespace Logic
{
    /// <summary>
    /// 物件的rid：每个物件在客户端里的唯一标识。
    /// Setting a rid registers the owner in Rid.objects (and writes it to the owner's "rid"
    /// field); destroying the owner takes it out again.
    /// </summary>
    public class Rid
    {
        public static Dictionary<string, Property> objects = new Dictionary<string, Property>();

        private Property owner;
        private string rid;

        public Rid(Property owner)
        {
            this.owner = owner;
        }

        public static Property FindObjectByRid(string rid)
        {
            Property ob;
            if (rid != null && objects.TryGetValue(rid, out ob))
                return ob;
            return null;
        }

        public string GetRid()
        {
            return rid;
        }

        public void SetRid(string rid)
        {
            Unregister();
            this.rid = rid;
            if (rid == null)
                return;
            objects[rid] = owner;
            owner.dbase.Set("rid", rid);
        }

        /// <summary>
        /// Takes the owner out of Rid.objects, unless another object has taken its rid since.
        /// </summary>
        public void Unregister()
        {
            Property ob;
            if (rid != null && objects.TryGetValue(rid, out ob) && ob == owner)
                objects.Remove(rid);
        }
    }
}
