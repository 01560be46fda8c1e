/*
 * Extends MQQueue with cluster attributes held in public fields, and answers property lookups for
 * three integer ids and three string ids from those fields, passing every other id to the base
 * class.
 */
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
        /// Starts at DateTime.MinValue and is not returned by either lookup below.
        /// </summary>
        public DateTime ClusterDateTime = DateTime.MinValue;
        /// <summary>
        /// Each match is wrapped in a one-element array, and ClusterQueueType is returned as its
        /// integer value.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQIA_CLWL_Q_RANK: return new int[] { ClusterWorkLoadRank };
                case MQC.MQIA_CLWL_Q_PRIORITY: return new int[] { ClusterWorkLoadPriority };
                case MQC.MQIA_CLUSTER_Q_TYPE: return new int[] { (int)ClusterQueueType };
                default: return base.GetIntProperties(propertyid);
            }
        }

        /// <summary>
        /// ClusterName, ClusterQueueManagerName and QueueManagerIdentifier are returned inside a
        /// one-element array even when they are null.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCA_Q_MGR_IDENTIFIER: return new string[] { QueueManagerIdentifier };
                case MQC.MQCA_CLUSTER_NAME: return new string[] { ClusterName };
                case MQC.MQCA_CLUSTER_Q_MGR_NAME: return new string[] { ClusterQueueManagerName };
                default: return base.GetStrProperties(propertyid);
            }
        }
    }
}
