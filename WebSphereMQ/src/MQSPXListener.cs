namespace WebSphereMQ
{
    /// <summary>
    /// MQSPXListener represents a WMQ Listener object using the SPX transport.
    /// </summary>
    public class MQSPXListener : MQListener
    {
        public int Backlog;
        public int Socket;

        /// <summary>
        /// Backlog and Socket are returned for their ids. Other ids go to the base class.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQIACH_BACKLOG:
                    return new int[] { Backlog };
                case MQC.MQIACH_SOCKET:
                    return new int[] { Socket };
                default:
                    return base.GetIntProperties(propertyid);
            }
        }
    }
}
