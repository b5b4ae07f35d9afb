/*
 * A Char that owns a BaggageContainer created with itself as owner. Load and unload calls are
 * forwarded unchanged to that baggage, and Destroy tears down the base object before the baggage.
 */
using System;
using Logic.LPC;

namespace Logic
{
    /// <summary>
    /// 包囊人
    /// </summary>
    public class Container : Char
    {
        public BaggageContainer baggage;

        public Container(LPCMapping data)
            : base(data)
        {
            // The baggage is built after the base constructor has finished, so it receives a fully
            // constructed owner.
            this.baggage = new BaggageContainer(this);
        }

        public override void Destroy()
        {
            base.Destroy();
            baggage.Destroy();
        }

        /// <summary>
        /// Unloading works either by object or by position string, and both simply forward to the
        /// baggage.
        /// </summary>
        public void UnloadProperty(Property o)
        {
            baggage.UnloadProperty(o);
        }

        public void UnloadProperty(string pos)
        {
            baggage.UnloadProperty(pos);
        }

        public void LoadProperty(Property o, string pos)
        {
            baggage.LoadProperty(o, pos);
        }
    }
}
