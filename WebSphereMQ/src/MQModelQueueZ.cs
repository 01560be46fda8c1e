/*
 * Extends MQModelQueue with three extra attributes: storage class, coupling facility structure
 * name and index type. These are kept in public fields and served through the property-lookup
 * overrides, each as a one-element array. Every other property ID is handed to the base class.
 */
namespace WebSphereMQ
{
    using IBM.WMQ;

    public class MQModelQueueZ : MQModelQueue
    {
        public string StorageClass;
        public string CouplingFacilityStructure;
        public int IndexType;

        /// <summary>
        /// Only the index type is intercepted here; every other integer code goes to the base class.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            if (propertyid == MQC.MQIA_INDEX_TYPE)
            {
                return new int[] { this.IndexType };
            }
            return base.GetIntProperties(propertyid);
        }

        /// <summary>
        /// Two string IDs are answered from fields here; every other ID falls through to the base
        /// lookup.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCA_STORAGE_CLASS:
                    return new string[] { this.StorageClass };

                case MQC.MQCA_CF_STRUC_NAME:
                    return new string[] { this.CouplingFacilityStructure };
            }
            return base.GetStrProperties(propertyid);
        }
    }
}
