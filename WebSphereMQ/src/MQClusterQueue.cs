using System;

using IBM.WMQ;

namespace WebSphereMQ
{
    /// <summary>
    /// MQ ClusterQueue Object based on PCF Inquire ClusterQueue (v5)
    /// </summary>
    public class MQClusterQueue : MQQueue
    {
        public string ClusterName;
        public string ClusterQueueManagerName;
        public string QueueManagerIdentifier;
        public MQC.ClusterQueueTypeTypes ClusterQueueType;
        public int ClusterWorkLoadRank;
        public int ClusterWorkLoadPriority;
        
        /// <summary>
        /// DateTime.MinValue means no cluster time has been set.
        /// </summary>
        public DateTime ClusterDateTime = DateTime.MinValue;
        /// <summary>
        /// Three cluster attribute ids map to fields here; other ids resolve through MQQueue.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 95: return new int[] { ClusterWorkLoadRank };
                case 96: return new int[] { ClusterWorkLoadPriority };
                case 59: return new int[] { (int)ClusterQueueType };
                default: return base.GetIntProperties(propertyid);
            }
        }

        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 2032: return new string[] { QueueManagerIdentifier };
                case 2029: return new string[] { ClusterName };
                case 2031: return new string[] { ClusterQueueManagerName };
                default: return base.GetStrProperties(propertyid);
            }
        }
    }
}
