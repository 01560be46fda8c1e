/*
 * Holds a cluster receiver channel's attributes as public fields and answers lookups by MQ
 * property code, wrapping each value in a one-element array. GetStrProperties and GetIntProperties
 * each check the codes this class owns first, so a code handled here is answered before MQChannel
 * sees it; any other code is passed to the base lookup. The fields are plain public state with no
 * validation, so whatever was stored, null strings or zero included, is returned unchanged.
 */
namespace WebSphereMQ
{
    using IBM.WMQ;

    /// <summary>
    /// Cluster receiver channel settings by property code; string and integer codes are kept in
    /// separate switches.
    /// </summary>
    public class MQClusterReceiverChannel : MQChannel
    {
        public string LocalAddress;
        public string ModeName;
        /// <summary>
        /// Enum-typed fields such as this one are returned by GetIntProperties as their underlying
        /// integer value, not as names.
        /// </summary>
        public MQC.SSLClientAuthTypes SSLClientAuthentication;
        public string TransactionProgramName;
        public string ConnectionName;
        /// <summary>
        /// BatchHeartbeat, DisconnectInterval and the retry fields are plain ints with no range
        /// checks; zero or negative values are returned exactly as set.
        /// </summary>
        public int BatchHeartbeat;
        public int DisconnectInterval;
        public int ShortRetryCount;
        public int ShortRetryInterval;
        public int LongRetryCount;
        public int LongRetryInterval;
        public MQC.DataConversionTypes DataConversion;
        public int BatchSize;
        public MQC.PutAuthorityTypes PutAuthority;
        public int SequenceNumberWrap;
        public string MCAUserId;
        public string MessageRetryExitName;
        public string MessageRetryExitUserData;
        public int MessageRetryCount;
        public int MessageRetryInterval;
        public int HeartbeatInterval;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public int BatchWaitInterval;
        /// <summary>
        /// ClusterName and ClusterNamelist are separate fields; nothing here keeps them consistent
        /// with each other.
        /// </summary>
        public string ClusterName;
        public string ClusterNamelist;
        public int NetworkPriority;
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;
        /// <summary>
        /// The three cluster workload values are read back under the CLWL channel codes at the end
        /// of GetIntProperties.
        /// </summary>
        public int ClusterWorkloadPriority;
        public int ClusterWorkloadRank;
        public int ClusterWorkloadWeight;

        /// <summary>
        /// Shares the connection, mode, TP, local address, MCA user and retry-exit codes with
        /// MQRequesterChannel, and adds the two cluster codes.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                // ClusterName and ClusterNamelist have their own codes, so both values are
                // returned independently.
                case MQC.MQCA_CLUSTER_NAME:
                    // A null field still yields a one-element array, for example new string[] {
                    // null } with Length 1, never an empty array.
                    return new string[] { this.ClusterName };

                case MQC.MQCA_CLUSTER_NAMELIST:
                    return new string[] { this.ClusterNamelist };

                // Every string case copies the current field value into a fresh array, so editing
                // the returned array leaves the field unchanged.
                case MQC.MQCACH_CONNECTION_NAME:
                    return new string[] { this.ConnectionName };

                case MQC.MQCACH_MODE_NAME:
                    return new string[] { this.ModeName };

                case MQC.MQCACH_TP_NAME:
                    return new string[] { this.TransactionProgramName };

                case MQC.MQCACH_LOCAL_ADDRESS:
                    return new string[] { this.LocalAddress };

                case MQC.MQCACH_MCA_USER_ID:
                    return new string[] { this.MCAUserId };

                case MQC.MQCACH_MR_EXIT_NAME:
                    return new string[] { this.MessageRetryExitName };

                case MQC.MQCACH_MR_EXIT_USER_DATA:
                    return new string[] { this.MessageRetryExitUserData };
            }
            // Any code not listed above, including an integer code passed here by mistake, is
            // answered by MQChannel's string lookup.
            return base.GetStrProperties(propertyid);
        }

        /// <summary>
        /// Codes must not repeat within a switch; a duplicate case label would not compile, and a
        /// missing one silently defers to MQChannel.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                // BatchHeartbeat, BatchWaitInterval and the retry values are returned as stored,
                // with no unit conversion.
                case MQC.MQIACH_BATCH_HB:
                    return new int[] { this.BatchHeartbeat };

                case MQC.MQIACH_BATCH_SIZE:
                    return new int[] { this.BatchSize };

                case MQC.MQIACH_DATA_CONVERSION:
                    // The cast returns the enum's underlying constant; an unnamed value stored in
                    // the field is passed through unchanged.
                    return new int[] { (int) this.DataConversion };

                case MQC.MQIACH_DISC_INTERVAL:
                    return new int[] { this.DisconnectInterval };

                case MQC.MQIACH_LONG_RETRY:
                    return new int[] { this.LongRetryCount };

                case MQC.MQIACH_LONG_TIMER:
                    return new int[] { this.LongRetryInterval };

                case MQC.MQIA_MONITORING_CHANNEL:
                    return new int[] { (int) this.OnlineMonitoringDataCollection };

                case MQC.MQIA_STATISTICS_CHANNEL:
                    return new int[] { (int) this.OnlineStatisticsChannel };

                case MQC.MQIACH_PUT_AUTHORITY:
                    return new int[] { (int) this.PutAuthority };

                case MQC.MQIACH_SEQUENCE_NUMBER_WRAP:
                    return new int[] { this.SequenceNumberWrap };

                case MQC.MQIACH_MR_COUNT:
                    return new int[] { this.MessageRetryCount };

                case MQC.MQIACH_MR_INTERVAL:
                    return new int[] { this.MessageRetryInterval };

                case MQC.MQIACH_NETWORK_PRIORITY:
                    return new int[] { this.NetworkPriority };

                case MQC.MQIACH_NPM_SPEED:
                    return new int[] { (int) this.NonPersistentMessageSpeed };

                case MQC.MQIACH_HB_INTERVAL:
                    return new int[] { this.HeartbeatInterval };

                case MQC.MQIACH_SSL_CLIENT_AUTH:
                    return new int[] { (int) this.SSLClientAuthentication };

                // ShortRetryCount and ShortRetryInterval map to the SHORT_RETRY and SHORT_TIMER
                // codes, matching the count and timer split used for the long retry pair above.
                case MQC.MQIACH_SHORT_RETRY:
                    return new int[] { this.ShortRetryCount };

                case MQC.MQIACH_SHORT_TIMER:
                    return new int[] { this.ShortRetryInterval };

                case MQC.MQIACH_BATCH_INTERVAL:
                    return new int[] { this.BatchWaitInterval };

                case MQC.MQIACH_CLWL_CHANNEL_PRIORITY:
                    return new int[] { this.ClusterWorkloadPriority };

                case MQC.MQIACH_CLWL_CHANNEL_RANK:
                    return new int[] { this.ClusterWorkloadRank };

                case MQC.MQIACH_CLWL_CHANNEL_WEIGHT:
                    return new int[] { this.ClusterWorkloadWeight };
            }
            // A code handled in neither switch, such as a string code sent to the integer lookup,
            // falls to MQChannel, which alone decides the result.
            return base.GetIntProperties(propertyid);
        }
    }
}
