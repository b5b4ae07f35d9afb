/*
 * Turns a shop purchase or sale of an item into a server command. Buying first plans where the
 * amount will land, walking the usable slots that ContainerM returns for the item's class and
 * page. Each slot gets a share recorded in a position-to-amount mapping, and CmdBuyProperty is
 * sent only if the whole amount fits. Selling passes the rid and amount straight to
 * CmdSellProperty.
 */
namespace Logic
{
    public class ShopM
    {
        public ShopM()
        { 
            
        }

        static ShopM()
        { 
        
        }

        public static bool BuyItem(string rid, int amount)
        {
            Item item = Rid.FindObjectByRid(rid) as Item;
            if (item == null)
            {
                return false;
            }

            // The page comes from ContainerM; BuyProperty rejects a page of -1.
            int page = ContainerM.GetPageByItem(item);
            return BuyProperty(item, amount, page);
        }

        public static bool BuyProperty(Property property_ob, int amount, int page)
        {
            if (amount < 1 || page == -1)
            {
                return false;
            }

            string rid = property_ob.Query<string>("rid");
            if (rid == string.Empty)
            {
                return false;
            }

            int class_id = property_ob.Query<int>("class_id");
            if (class_id < 1)
            {
                return false;
            }

            // info collects one entry per chosen slot, position to amount, and is the payload sent
            // to CmdBuyProperty.
            LPC.LPCValue info = LPC.LPCValueFactory.CreateMapping();
            Dbase _base = ContainerM.FindUsablePos(ME.user, class_id, page);
            if (_base == null)
            {
                return false;
            }

            LPC.LPCMapping data = _base.QueryEntireDbase();
            foreach (object key in data.Keys)
            {
                string pos = key as string;
                LPC.LPCValue p = data[pos];
                int p_amount = p.AsMapping["amount"].AsInt;

                if (p.AsMapping["rid"] != null)
                {
                    string p_rid = p.AsMapping["rid"].AsString;
                    Property ob = Rid.FindObjectByRid(p_rid);
                    // A slot holding the same kind of item is skipped unless that item has a
                    // "bind" value, so a purchase is only stacked onto bound items of that class.
                    if (ob != null && class_id == ob.Query<int>("class_id"))
                    {
                        // 检查绑定状态是否一致
                        int need = 1;
                        int has = ob.Query("bind", true) == null ? 0 : 1;
                        if (need != has)
                        {
                            continue;
                        }
                    }
                }

                // Each slot takes what it can hold up to what is left. For 5 units over slots
                // holding 3 and 4, the first gets 3, the second gets 2 and the loop stops.
                if (p_amount >= amount)
                {
                    Dbase.ExpressSet(pos, info.AsMapping, LPC.LPCValueFactory.Create(amount));
                    amount = 0;
                }
                else
                {
                    Dbase.ExpressSet(pos, info.AsMapping, LPC.LPCValueFactory.Create(p_amount));
                    amount -= p_amount;
                }

                if (amount < 1)
                {
                    break;
                }
            }

            // If the slots run out before the amount reaches zero, nothing is sent and the
            // purchase fails as a whole.
            if (amount > 0)
            {
                return false;
            }

            if (info.AsMapping.Count < 1)
            {
                return false;
            }

            Operation.CmdBuyProperty.Go(rid, info);
            return true;
        }

        public static bool SellItem(string rid, int amount)
        {
            Item item = Rid.FindObjectByRid(rid) as Item;
            if (item == null)
            {
                return false;
            }

            return SellProperty(item, amount);
        }

        public static bool SellProperty(Property property_ob, int amount)
        {
            // Only an empty rid is rejected here; the amount is not checked before it is sent.
            string rid = property_ob.Query<string>("rid", true);
            if (rid == string.Empty)
            {
                return false;
            }

            Operation.CmdSellProperty.Go(rid, amount);
            return true;
        }
    }
}
