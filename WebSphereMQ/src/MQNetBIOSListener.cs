/*
 * Exposes the NetBIOS-specific listener settings through the same by-id property lookups the base
 * listener answers. A caller asking for an attribute by its MQ constant gets the matching field
 * wrapped in a one-element array. Any id not handled here falls through to the base class, which
 * answers the attributes all listeners share.
 */
using System.Management.Automation;
using IBM.WMQ;

namespace WebSphereMQ
{
	// class derived from the MQListener class defined elsewhere to reference particular attributes of the NetBIOS listener object
    public class MQNetBIOSListener : MQListener
	{
        public int Adapter;
        public int Commands;
        public string LocalName;
        public int NetBIOSNames;
        public int Sessions;

        // overrides used to 
        // replace parent virtual method for each property type.
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCACH_LOCAL_NAME:
                    string[] localname = { LocalName };
                    return localname;
            }
            return base.GetStrProperties(propertyid);
        }
        public override int[] GetIntProperties(int propertyid)
        {
            // Each recognised id maps to exactly one field, so asking for MQCACH_LOCAL_NAME here,
            // or any id not listed, goes on to the base lookup instead.
            switch (propertyid)
            {
                case MQC.MQIACH_ADAPTER:
                    int[] adapter = { Adapter };
                    return adapter;
                case MQC.MQIACH_COMMAND_COUNT:
                    int[] commands = { Commands };
                    return commands;
                case MQC.MQIACH_NAME_COUNT:
                    int[] netbiosnames = { NetBIOSNames };
                    return netbiosnames;
                case MQC.MQIACH_SESSION_COUNT:
                    int[] sessions = { Sessions };
                    return sessions;
            }
            return base.GetIntProperties(propertyid);
        }
    }
}
