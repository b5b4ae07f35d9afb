/*
 * Counts items in one baggage page of a container by their "tradeable_attrib" value. Only the
 * POS_TRADEABLE_ATTRIB_GROUP page is scanned, and each matching item adds its amount, so stacks of
 * 3 and 5 with the same attribute give 8. Items without the attribute are skipped, and no match
 * gives 0.
 */
using System;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 可交易约束属性
    /// </summary>    
    public class TradeableAttrib
    {
        private Container owner;

        public TradeableAttrib(Container container)
        {
            owner = container;
        }

        /// <summary>
        /// 查询容器中某约束属性的物品数量
        /// </summary>
        /// <param name="attrib">约束属性</param>
        /// <returns></returns>
        public int Query(string attrib)
        {
            int amount = 0;
            foreach (Property property in owner.baggage.GetPageCarry(ContainerConfig.POS_TRADEABLE_ATTRIB_GROUP).Values)
            {
                if (property.dbase.Query("tradeable_attrib") == null || 
                     (property.dbase.Query("tradeable_attrib").Equals(attrib)) == false)
                    continue;

                amount = amount + property.GetAmount();
            }
            return amount;
        }
    }
}
