/*
 * Holds the attributes of a requester channel as public fields on top of MQChannel and exposes
 * them by MQ property ID. GetStrProperties and GetIntProperties map each known string or integer
 * ID to its field, wrapped in a one-element array. Any other ID is passed to the MQChannel
 * implementation, so the base attributes stay reachable through the same two calls.
 */
namespace WebSphereMQ
{
    using IBM.WMQ;

    public class MQRequesterChannel : MQChannel
    {
        public string MessageChannelAgent;
        public string ModeName;
        /// <summary>
        /// Enum-typed fields like this one are cast to int in GetIntProperties, so callers receive
        /// the underlying numeric value rather than the enum.
        /// </summary>
        public MQC.SSLClientAuthTypes SSLClientAuthentication;
        public string TransactionProgramName;
        public int BatchSize;
        public int SequenceNumberWrap;
        public MQC.PutAuthorityTypes PutAuthority;
        public string MessageRetryExitName;
        public string MessageRetryExitUserData;
        public int MessageRetryCount;
        public int MessageRetryInterval;
        public MQC.MCATypeTypes MCAType;
        public string MCAUserId;
        public string LocalAddress;
        public string ConnectionName;
        public string UserId;
        public string Password;
        public int HeartbeatInterval;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;

        /// <summary>
        /// Ten string IDs are handled here and any other ID is answered by MQChannel. A null field
        /// comes back as a one-element array holding null, not as an empty array.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCACH_MCA_NAME:
                    return new string[] { this.MessageChannelAgent };

                case MQC.MQCACH_MODE_NAME:
                    return new string[] { this.ModeName };

                case MQC.MQCACH_TP_NAME:
                    return new string[] { this.TransactionProgramName };

                case MQC.MQCACH_PASSWORD:
                    return new string[] { this.Password };

                case MQC.MQCACH_CONNECTION_NAME:
                    return new string[] { this.ConnectionName };

                case MQC.MQCACH_USER_ID:
                    return new string[] { this.UserId };

                case MQC.MQCACH_LOCAL_ADDRESS:
                    return new string[] { this.LocalAddress };

                case MQC.MQCACH_MCA_USER_ID:
                    return new string[] { this.MCAUserId };

                case MQC.MQCACH_MR_EXIT_NAME:
                    return new string[] { this.MessageRetryExitName };

                case MQC.MQCACH_MR_EXIT_USER_DATA:
                    return new string[] { this.MessageRetryExitUserData };
            }
            return base.GetStrProperties(propertyid);
        }

        /// <summary>
        /// Plain int fields are returned as stored, and enum fields through an int cast. For
        /// example, if PutAuthority holds a member whose value is 2, the result is {2}.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQIACH_BATCH_SIZE:
                    return new int[] { this.BatchSize };

                case MQC.MQIA_MONITORING_CHANNEL:
                    return new int[] { (int) this.OnlineMonitoringDataCollection };

                case MQC.MQIA_STATISTICS_CHANNEL:
                    return new int[] { (int) this.OnlineStatisticsChannel };

                case MQC.MQIACH_SSL_CLIENT_AUTH:
                    return new int[] { (int) this.SSLClientAuthentication };

                case MQC.MQIACH_MCA_TYPE:
                    return new int[] { (int) this.MCAType };

                case MQC.MQIACH_MR_COUNT:
                    return new int[] { this.MessageRetryCount };

                case MQC.MQIACH_MR_INTERVAL:
                    return new int[] { this.MessageRetryInterval };

                case MQC.MQIACH_PUT_AUTHORITY:
                    return new int[] { (int) this.PutAuthority };

                case MQC.MQIACH_SEQUENCE_NUMBER_WRAP:
                    return new int[] { this.SequenceNumberWrap };

                case MQC.MQIACH_HB_INTERVAL:
                    return new int[] { this.HeartbeatInterval };

                case MQC.MQIACH_NPM_SPEED:
                    return new int[] { (int) this.NonPersistentMessageSpeed };
            }
            return base.GetIntProperties(propertyid);
        }
    }
}
