/*
 * Holds a namelist's attributes and answers generic lookups by PCF attribute id, returning a
 * label, string values or integer values.
 */
using System;
using IBM.WMQ;

namespace WebSphereMQ
{
    // outer container
    //   => PCF Namelist Object Class ***
    public class MQNamelist
    {
        ////////////////////////////////////////
        // common attributes
        public MQQueueManager QueueManager;
        public string Name = null;
        public DateTime AlterationDateTime = System.DateTime.MinValue;

        public string Description = null;
        // label for Description
        protected const string LABEL_DESCRIPTION = "description";
        // label for Namelist Names
        protected const string LABEL_NAMES = "namelist names";
        public String[] Names = null;

        /// <summary>
        /// Maps the description and names ids to their labels; any other id comes back as its
        /// decimal text.
        /// </summary>
        public static string GetPropertyDescription(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCA_NAMELIST_DESC:                            return LABEL_DESCRIPTION;
                case MQC.MQCA_NAMES:                                    return LABEL_NAMES;
                // return the default
                default:                                                return propertyid.ToString();
            }
        }
        public String[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                // The single description is wrapped in a one-element array so callers can treat
                // every string attribute as a list; Names is returned as the field itself and is
                // null until set.
                case MQC.MQCA_NAMELIST_DESC:        return new String[1] { this.Description };
                case MQC.MQCA_NAMES:                return this.Names;
                // return the default
                default:                            return new String[0];
            }
        }
        public Int32[] GetIntProperties(int propertyid)
        {
            // No integer attributes are exposed, so every id yields an empty array.
            return new Int32[0];
        }
    }
}
