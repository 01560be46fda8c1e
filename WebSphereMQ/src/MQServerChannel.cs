using System.Management.Automation;
using System.Xml.Serialization;

namespace WebSphereMQ
{
    #region WMQObj

    /// <summary>
    /// Server channel attributes.
    /// </summary>
    public class MQServerChannel : MQChannel
    {
        /// <summary>
        /// Transmission queue name (SDR, SVTR, and RVTR)
        /// </summary>
        public string TransmissionQueueName;

        /// <summary>
        /// IP address of local network adapter (TCP)
        /// </summary>
        public string LocalAddress;

        /// <summary>
        /// Channel program
        /// </summary>
        public string MessageChannelAgent;

        /// <summary>
        /// Mode name (LU 6.2)
        /// </summary>
        public string ModeName;

        /// <summary>
        /// Transaction program name (LU 6.2)
        /// </summary>
        public string TransactionProgramName;

        /// <summary>
        /// Heartbeat interval for batching
        /// </summary>
        public int BatchHeartbeat;

        /// <summary>
        /// Batch size
        /// </summary>
        public int BatchSize;

        /// <summary>
        /// How long to stay connected without any activity
        /// </summary>
        public int DisconnectInterval;

        /// <summary>
        /// Number of short retries
        /// </summary>
        public int ShortRetryCount;

        /// <summary>
        /// Retry interval in seconds
        /// </summary>
        public int ShortRetryInterval;

        /// <summary>
        /// Number of retries
        /// </summary>
        public int LongRetryCount;

        /// <summary>
        /// Number of seconds between retries
        /// </summary>
        public int LongRetryInterval;

        /// <summary>
        /// Message sequence number wrap limit
        /// </summary>
        public int SequenceNumberWrap;

        /// <summary>
        /// ASCII code page conversion
        /// </summary>
        public MQC.DataConversionTypes DataConversion;

        /// <summary>
        /// MCA type.
        /// </summary>
        public MQC.MCATypeTypes MCAType;

        /// <summary>
        /// MCA user identifier.
        /// </summary>
        public string MCAUserId;

        /// <summary>
        /// Connection name
        /// </summary>
        public string ConnectionName;

        /// <summary>
        /// User name for outbound communications.
        /// </summary>
        public string UserId;

        /// <summary>
        /// User password for outbound communications.
        /// </summary>
        public string Password;

        /// <summary>
        /// Batch time-out
        /// </summary>
        public int BatchWaitInterval;

        /// <summary>
        /// Heartbeat interval for time-out of an unused channel.
        /// </summary>
        public int HeartbeatInterval;

        /// <summary>
        /// WMQ optimisation for non-persistent messages.
        /// </summary>
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;

        /// <summary>
        /// Defines whether data should be collected for online monitoring of a channel.
        /// </summary>
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;

        /// <summary>
        /// Defines whether statistics data should be collected for a channel.
        /// </summary>
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;

        /// <summary>
        /// Each string attribute is returned as a one-element array, so the template code sends it
        /// as a single value. Ids not listed here are looked up in MQChannel.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
          switch(propertyid) {
            case (MQC.MQCACH_CONNECTION_NAME):
              return(new string[]{ ConnectionName });
            case (MQC.MQCACH_LOCAL_ADDRESS):
              return(new string[]{ LocalAddress });
            case (MQC.MQCACH_MCA_NAME):
              return(new string[]{ MessageChannelAgent });
            case (MQC.MQCACH_MCA_USER_ID):
              return(new string[]{ MCAUserId });
            case (MQC.MQCACH_MODE_NAME):
              return(new string[]{ ModeName });
            case (MQC.MQCACH_PASSWORD):
              return(new string[]{ Password });
            case (MQC.MQCACH_TP_NAME):
              return(new string[]{ TransactionProgramName });
            case (MQC.MQCACH_USER_ID):
              return(new string[]{ UserId });
            case (MQC.MQCACH_XMIT_Q_NAME):
              return(new string[]{ TransmissionQueueName });
            default:
              return(base.GetStrProperties(propertyid));
          }
        }

        /// <summary>
        /// Enum attributes are cast to their integer values. Ids not listed here fall back to the
        /// base class.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
          switch(propertyid) {
            case (MQC.MQIACH_BATCH_HB):
              return(new int[]{ BatchHeartbeat });
            case (MQC.MQIACH_BATCH_INTERVAL):
              return(new int[]{ BatchWaitInterval });
            case (MQC.MQIACH_BATCH_SIZE):
              return(new int[]{ BatchSize });
            case (MQC.MQIA_MONITORING_CHANNEL):
              return(new int[]{ (int)OnlineMonitoringDataCollection });
            case (MQC.MQIA_STATISTICS_CHANNEL):
              return(new int[]{ (int)OnlineStatisticsChannel });
            case (MQC.MQIACH_DATA_CONVERSION):
              return(new int[]{ (int)DataConversion });
            case (MQC.MQIACH_DISC_INTERVAL):
              return(new int[]{ DisconnectInterval });
            case (MQC.MQIACH_HB_INTERVAL):
              return(new int[]{ HeartbeatInterval });
            case (MQC.MQIACH_LONG_RETRY):
              return(new int[]{ LongRetryCount });
            case (MQC.MQIACH_LONG_TIMER):
              return(new int[]{ LongRetryInterval });
            case (MQC.MQIACH_MCA_TYPE):
              return(new int[]{ (int)MCAType });
            case (MQC.MQIACH_NPM_SPEED):
              return(new int[]{ (int)NonPersistentMessageSpeed });
            case (MQC.MQIACH_SEQUENCE_NUMBER_WRAP):
              return(new int[]{ SequenceNumberWrap });
            case (MQC.MQIACH_SHORT_RETRY):
              return(new int[]{ ShortRetryCount });
            case (MQC.MQIACH_SHORT_TIMER):
              return(new int[]{ ShortRetryInterval });
            default:
              return(base.GetIntProperties(propertyid));
          }
        }
    }

    #endregion WMQObj
}
