namespace Logic {
    /// <summary>
    /// Char
    /// </summary>
    public abstract class Char : Property
    {
        /// <summary>
        /// Constructor with a certain mapping.
        /// The mapping MUST be a char described in game server passed in.
        /// </summary>
        /// <param name="data">mapping representing a char</param>
        public Char(Logic.LPC.LPCMapping data)
            : base(data)
        {
        }
    }

}
