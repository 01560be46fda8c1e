namespace WebSphereMQ
{
    using IBM.WMQ;

    /// <summary>
    /// Model queue with three extra settings that are answered before MQModelQueue is consulted.
    /// </summary>
    public class MQModelQueueZ : MQModelQueue
    {
        public string StorageClass;
        public string CouplingFacilityStructure;
        public int IndexType;

        /// <summary>
        /// Only code 0x39 is intercepted here; every other integer code goes to the base class.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            if (propertyid == 0x39)
            {
                return new int[] { this.IndexType };
            }
            return base.GetIntProperties(propertyid);
        }

        /// <summary>
        /// Storage class and coupling facility structure are the two string codes this subclass
        /// adds.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 0x7e6:
                    return new string[] { this.StorageClass };

                case 0x7f7:
                    return new string[] { this.CouplingFacilityStructure };
            }
            return base.GetStrProperties(propertyid);
        }
    }
}
