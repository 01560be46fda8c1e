/*
 * Exposes a TCP listener's backlog, port and IP address through property-id lookups, so callers
 * can read them by numeric id. A known id returns a one-element array holding the matching public
 * field, and any other id is passed to the base listener's lookup.
 */
namespace WebSphereMQ
{
    /// <summary>
    /// MQTCPListener represents a WMQ Listener object.
    /// </summary>
    public class MQTCPListener : MQListener
    {
        public int Backlog;
        public string IPAddress;
        public int Port;

        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCACH_IP_ADDRESS:
                    return new string[] { IPAddress };
                default:
                    return base.GetStrProperties(propertyid);
            }
        }

        /// <summary>
        /// Both integer ids handled here come from plain fields, so they return whatever was last
        /// assigned, which is zero if nothing was set.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQIACH_BACKLOG:
                    return new int[] { Backlog };
                case MQC.MQIACH_PORT:
                    return new int[] { Port };
                default:
                    return base.GetIntProperties(propertyid);
            }
        }


    }
}
