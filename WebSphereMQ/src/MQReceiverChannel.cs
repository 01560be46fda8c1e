using IBM.WMQ;

// ----------------------------------------------------
// MQReceiverChannel.cs - WebSphere MQ Receiver Channel
// ----------------------------------------------------

namespace WebSphereMQ
{
/// <summary>
/// <para type="description">Wrapper class around an MQSeries receiver channel</para>
/// </summary>
public class MQReceiverChannel : MQChannel
{

    // Public Property: BatchSize
    public int BatchSize;

    // Public Property: SequenceNumberWrap
    public int SequenceNumberWrap;

    // Public Property: PutAuthority
    public MQC.PutAuthorityTypes PutAuthority;

    // Public Property: MessageRetryExitName
    public string MessageRetryExitName;

    // Public Property: MessageRetryExitUserData
    public string MessageRetryExitUserData;

    // Public Property: MessageRetryCount
    public int MessageRetryCount;

    // Public Property: MessageRetryInterval
    public int MessageRetryInterval;

    // Public Property: MCAUserId
    public string MCAUserId;

    // Public Property: SSLClientAuthentication
    public MQC.SSLClientAuthTypes SSLClientAuthentication;

    // Public Property: HeartbeatInterval
    public int HeartbeatInterval;

    // Public Property: NonPersistentMessageSpeed
    public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;

    // Public Property: OnlineMonitoringDataCollection
    public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;

    // Public Property: OnlineStatisticsChannel
    public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;

    // METHODS

    // Extract string properties
    public override string[] GetStrProperties(int propertyid)
    {
        // The numeric IDs are MQ attribute selectors; any ID not handled here falls through to the
        // base channel class, so only receiver-specific string attributes belong in this switch.
        switch (propertyid)
        {
        // Each value is wrapped in a one-element array because callers expect the array shape used
        // for list-valued attributes.
        case MQC.MQCACH_MCA_USER_ID :
            return new string[1] {this.MCAUserId};
        case MQC.MQCACH_MR_EXIT_NAME :
            return new string[1] {this.MessageRetryExitName};
        case MQC.MQCACH_MR_EXIT_USER_DATA :
            return new string[1] {this.MessageRetryExitUserData};
        default :
            return base.GetStrProperties(propertyid);
        }
    }

    // Extract integer properties
    public override int[] GetIntProperties(int propertyid)
    {
        // Enum-typed fields are cast to int so they come back in the same form as plain integer
        // attributes; unknown IDs fall through to the base class.
        switch(propertyid)
        {
        case MQC.MQIACH_BATCH_SIZE :
            return new int[1] {this.BatchSize};
        case MQC.MQIACH_SEQUENCE_NUMBER_WRAP :
            return new int[1] {this.SequenceNumberWrap};
        case MQC.MQIA_MONITORING_CHANNEL :
            return new int[1] {(int)this.OnlineMonitoringDataCollection};
        case MQC.MQIA_STATISTICS_CHANNEL :
            return new int[1] {(int)this.OnlineStatisticsChannel};
        case MQC.MQIACH_PUT_AUTHORITY :
            return new int[1] {(int)this.PutAuthority};
        case MQC.MQIACH_MR_INTERVAL :
            return new int[1] {this.MessageRetryInterval};
        case MQC.MQIACH_MR_COUNT :
            return new int[1] {this.MessageRetryCount};
        case MQC.MQIACH_NPM_SPEED :
            return new int[1] {(int)this.NonPersistentMessageSpeed};
        case MQC.MQIACH_HB_INTERVAL :
            return new int[1] {this.HeartbeatInterval};
        case MQC.MQIACH_SSL_CLIENT_AUTH :
            return new int[1] {(int)this.SSLClientAuthentication};
        default: return base.GetIntProperties(propertyid);
        }
    }

}
}
