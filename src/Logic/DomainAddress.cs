using System.Collections.Generic;

namespace Logic
{
    /// <summary>
    /// 物件的domain地址，如 "rid@owner.u"：服务器用它找到物件。
    /// The part before '@' is the object's rid. Setting an address registers the owner under it
    /// (and writes it to the owner's "domain_address" field).
    /// </summary>
    public class DomainAddress
    {
        private static Dictionary<string, Property> objects = new Dictionary<string, Property>();

        private Property owner;
        private string address;

        public DomainAddress(Property owner)
        {
            this.owner = owner;
        }

        public static string GetRidByDomainAddress(string domainAddress)
        {
            int at = domainAddress.IndexOf('@');
            return at < 0 ? domainAddress : domainAddress.Substring(0, at);
        }

        public static string GetRidByDomain(string domainAddress)
        {
            return GetRidByDomainAddress(domainAddress);
        }

        /// <summary>
        /// The object registered under the address, or else the object with the address's rid.
        /// </summary>
        public static Property FindObjectByDomainAddress(string domainAddress)
        {
            Property ob;
            if (domainAddress == null)
                return null;
            if (objects.TryGetValue(domainAddress, out ob))
                return ob;
            return Rid.FindObjectByRid(GetRidByDomainAddress(domainAddress));
        }

        public string GetDomainAddress()
        {
            return address;
        }

        public void SetDomainAddress(string domainAddress)
        {
            Unregister();
            address = domainAddress;
            if (address == null)
                return;
            objects[address] = owner;
            owner.dbase.Set("domain_address", address);
        }

        public void Unregister()
        {
            Property ob;
            if (address != null && objects.TryGetValue(address, out ob) && ob == owner)
                objects.Remove(address);
        }
    }
}
