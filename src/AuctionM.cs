/*
 * Keeps one page of auction goods tied to a cookie, so replies meant for an older cookie are
 * ignored. SetCookie switches the cookie and clears the page through RefreshResult. AuctionInfo
 * then turns each item's data into a Property, with its contents, and appends it to the list.
 * Paging numbers and the current list are read back through the getters.
 */
using System;
using System.Collections.Generic;
using Logic;
using Logic.LPC;

public static class AuctionM
{
    private static String _cookie;
    private static int _total_count = 0;
    private static int _start = 0;
    private static List<Logic.Property> auctionGoods = new List<Logic.Property>();

    public static String GetCookie()
    {
        return _cookie;
    }

    public static void SetCookie(String cookie)
    {
        if (_cookie == cookie)
            return;

        _cookie = cookie;
        // _cookie was just assigned, so this call passes RefreshResult's cookie check and always
        // destroys the previous goods.
        RefreshResult(cookie, 0, 0);
    }

    public static void RefreshResult(String cookie, int start, int totalCount)
    {
        if (cookie != _cookie)
            return;

        _start = start;
        _total_count = totalCount;
        // Old goods are destroyed and then a new list replaces the old one, so a list taken
        // earlier from GetAllAuctionGoods still holds the destroyed objects.
        foreach (Logic.Property goods in auctionGoods)
        {
            if (goods != null)
                goods.Destroy();

        }
        auctionGoods = new List<Logic.Property>();
    }

    public static int GetStart()
    {
        return _start;
    }

    public static int GetTotalCount()
    {
        return _total_count;
    }

    public static List<Logic.Property> GetAllAuctionGoods()
    {
        return auctionGoods;
    }

    public static void AuctionInfo(String cookie, LPCMapping info, LPCMapping goodsDbase)
    {
        // The nested properties are taken out before the cookie check, so goodsDbase loses that
        // key even when the reply is dropped.
        LPCValue properties = goodsDbase.GetValue("properties");
        goodsDbase.Remove("properties");

        if (cookie != _cookie)
            return;

        // Each string key of info is written into goodsDbase through Dbase.ExpressSet; keys of any
        // other type are skipped.
        foreach (object key in info.Keys)
        {
            if (key is string)
            {
                Dbase.ExpressSet(key as string, goodsDbase, info.GetValue(key as string));
            }
        }

        // If an object with this rid already exists, it absorbs the new data and returns; its
        // contents are not reloaded and it is not added to the list again.
        Property goods = Rid.FindObjectByRid(goodsDbase.GetValue("rid").AsString);
        if (goods != null) {
            goods.dbase.Aborb(goodsDbase);
            return;
        }

        goodsDbase.SetAs("domain_address", String.Format("{0}@{1}.u", goodsDbase.GetValue("rid").AsString, ME.GetRid()));

        goods = PropertyM.CreateProperty(goodsDbase.GetValue("rid").AsString, goodsDbase);
        if (properties != null)
        {
            foreach (LPCValue node in properties.AsArray.Values)
            {
                LPCMapping mapping = node.AsMapping;
                LPCValue ridValue = mapping.GetValue("rid");
                String domain_address = mapping.GetValue("domain_address").AsString;
                String goodsRid;

                // The child's rid comes from its "rid" field, or is derived from its
                // domain_address when that field is null.
                if (ridValue == null)
                    goodsRid = DomainAddress.GetRidByDomainAddress(domain_address);
                else
                    goodsRid = ridValue.AsString;

                // Both values get a "temp_" prefix, e.g. "abc" becomes "temp_abc".
                mapping.SetAs("rid", "temp_" + goodsRid);
                mapping.SetAs("domain_address", "temp_" + domain_address);

                Property prop = PropertyM.CreateProperty(mapping.GetValue("rid").AsString, mapping);
                (goods as Container).LoadProperty(prop, mapping.GetValue("pos").AsString);
            }
        }

        auctionGoods.Add(goods);
    }
}
