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
        case 3527 :
            return new string[1] {this.MCAUserId};
        case 3534 :
            return new string[1] {this.MessageRetryExitName};
        case 3535 :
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
        case 1502 :
            return new int[1] {this.BatchSize};
        case 1509 :
            return new int[1] {this.SequenceNumberWrap};
        case 122 :
            return new int[1] {(int)this.OnlineMonitoringDataCollection};
        case 129 :
            return new int[1] {(int)this.OnlineStatisticsChannel};
        case 1508 :
            return new int[1] {(int)this.PutAuthority};
        case 1545 :
            return new int[1] {this.MessageRetryInterval};
        case 1544 :
            return new int[1] {this.MessageRetryCount};
        case 1562 :
            return new int[1] {(int)this.NonPersistentMessageSpeed};
        case 1563 :
            return new int[1] {this.HeartbeatInterval};
        case 1568 :
            return new int[1] {(int)this.SSLClientAuthentication};
        default: return base.GetIntProperties(propertyid);
        }
    }

}
}
