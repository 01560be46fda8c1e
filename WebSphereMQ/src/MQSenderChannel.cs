/*
 * Holds a sender channel's settings as public fields and lets code that knows only a PCF parameter
 * id read them. GetStrProperties and GetIntProperties each check an id against this class's own
 * fields. Any other id is handed to the MQChannel overrides they extend. Each match builds a new
 * one-element array from the field's current value, so a later change to a field does not alter an
 * array already returned.
 */
namespace WebSphereMQ
{
    using IBM.WMQ;

    /// <summary>
    /// MQSenderChannel represents a WMQ Sender Channel object.
    /// </summary>
    public class MQSenderChannel : MQChannel
    {
        /// <summary>
        /// String fields, each returned by GetStrProperties under its own MQCACH id.
        /// TransmissionQueueName answers MQCACH_XMIT_Q_NAME and MessageChannelAgent answers
        /// MQCACH_MCA_NAME.
        /// </summary>
        public string TransmissionQueueName;
        public string LocalAddress;
        public string MessageChannelAgent;
        public string ModeName;
        public string TransactionProgramName;
        /// <summary>
        /// Int fields keep the C# default of 0 until assigned, so GetIntProperties answers an
        /// untouched field with {0}, not an empty array. For example, a new object asked for
        /// MQIACH_BATCH_SIZE returns {0}.
        /// </summary>
        public int BatchHeartbeat;
        public int BatchSize;
        public int DisconnectInterval;
        public int ShortRetryCount;
        /// <summary>
        /// ShortRetryInterval and LongRetryInterval are read through MQIACH_SHORT_TIMER and
        /// MQIACH_LONG_TIMER, while the two counts use MQIACH_SHORT_RETRY and MQIACH_LONG_RETRY.
        /// </summary>
        public int ShortRetryInterval;
        public int LongRetryCount;
        public int LongRetryInterval;
        public int SequenceNumberWrap;
        /// <summary>
        /// Enum fields are returned as their underlying int by GetIntProperties, and an unassigned
        /// one yields (int)0 in the same way.
        /// </summary>
        public MQC.DataConversionTypes DataConversion;
        public MQC.MCATypeTypes MCAType;
        public string MCAUserId;
        public string ConnectionName;
        public string UserId;
        public string Password;
        /// <summary>
        /// BatchWaitInterval is keyed by MQIACH_BATCH_INTERVAL and BatchHeartbeat by
        /// MQIACH_BATCH_HB.
        /// </summary>
        public int BatchWaitInterval;
        public int HeartbeatInterval;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;


        /// <summary>
        /// Maps string PCF ids to field values so an object of this type can act as a template.
        /// Unset fields come back as a one-element array holding null.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCACH_CONNECTION_NAME:
                    return new string[] { ConnectionName };
                case MQC.MQCACH_LOCAL_ADDRESS:
                    return new string[] { LocalAddress };
                case MQC.MQCACH_MCA_NAME:
                    return new string[] { MessageChannelAgent };
                case MQC.MQCACH_MCA_USER_ID:
                    return new string[] { MCAUserId };
                case MQC.MQCACH_MODE_NAME:
                    return new string[] { ModeName };
                case MQC.MQCACH_PASSWORD:
                    return new string[] { Password };
                case MQC.MQCACH_TP_NAME:
                    return new string[] { TransactionProgramName };
                case MQC.MQCACH_USER_ID:
                    return new string[] { UserId };
                case MQC.MQCACH_XMIT_Q_NAME:
                    return new string[] { TransmissionQueueName };
                default:
                    // Ids not listed above are answered by MQChannel, and its result is passed
                    // back unchanged.
                    return base.GetStrProperties(propertyid);
            }
        }

        /// <summary>
        /// Enum fields are returned as their int values. Unlisted ids are left to MQChannel.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQIACH_BATCH_HB:
                    return new int[] { BatchHeartbeat };
                case MQC.MQIACH_BATCH_INTERVAL:
                    return new int[] { BatchWaitInterval };
                case MQC.MQIACH_BATCH_SIZE:
                    return new int[] { BatchSize };
                case MQC.MQIA_MONITORING_CHANNEL:
                    // Monitoring and statistics are keyed by MQIA ids rather than MQIACH ones, so
                    // a caller must pass exactly these ids to reach the two fields.
                    return new int[] { (int)OnlineMonitoringDataCollection };
                case MQC.MQIA_STATISTICS_CHANNEL:
                    return new int[] { (int)OnlineStatisticsChannel };
                case MQC.MQIACH_DATA_CONVERSION:
                    return new int[] { (int)DataConversion };
                case MQC.MQIACH_DISC_INTERVAL:
                    return new int[] { DisconnectInterval };
                case MQC.MQIACH_HB_INTERVAL:
                    return new int[] { HeartbeatInterval };
                case MQC.MQIACH_LONG_RETRY:
                    return new int[] { LongRetryCount };
                case MQC.MQIACH_LONG_TIMER:
                    return new int[] { LongRetryInterval };
                case MQC.MQIACH_MCA_TYPE:
                    return new int[] { (int)MCAType };
                case MQC.MQIACH_NPM_SPEED:
                    return new int[] { (int)NonPersistentMessageSpeed };
                case MQC.MQIACH_SEQUENCE_NUMBER_WRAP:
                    return new int[] { SequenceNumberWrap };
                case MQC.MQIACH_SHORT_RETRY:
                    return new int[] { ShortRetryCount };
                case MQC.MQIACH_SHORT_TIMER:
                    return new int[] { ShortRetryInterval };
                default:
                    // Same hand-off as the string lookup: any id not matched above gets
                    // MQChannel's answer.
                    return base.GetIntProperties(propertyid);
            }
        }

    }
}
