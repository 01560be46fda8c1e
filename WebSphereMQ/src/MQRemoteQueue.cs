using IBM.WMQ;

// -------------------------------------------
// MQRemoteQueue.cs - WebSphere MQ Remote Queue
// -------------------------------------------

namespace WebSphereMQ
{
/// <summary>
/// <para type="description">Wrapper class around an MQSeries Remote queue</para>
/// </summary>
public class MQRemoteQueue : MQQueue
{

    // Public Property: RemoteQueueName
    public string RemoteQueueName;

    // Public Property: RemoteQueueManagerName
    public string RemoteQueueManagerName;

    // Public Property: TransmissionQueueName
    public string TransmissionQueueName;

    // Public Property: Scope
    public MQC.ScopeTypes Scope;

    // Public Property: ClusterName
    public string ClusterName;

    // Public Property: ClusterNamelist
    public string ClusterNamelist;

    // Public Property: DefaultBind
    public MQC.DefaultBindTypes DefaultBind;

    // Public Property: ClusterWorkLoadRank
    public int ClusterWorkLoadRank;

    // Public Property: ClusterWorkLoadPriority
    public int ClusterWorkLoadPriority;

    // Public Property: DefaultReadAhead
    public MQC.ReadAheadTypes DefaultReadAhead;

    // Public Property: PropertyControl
    public MQC.PropertyControlTypes PropertyControl;

    // Public Property: DefaultPutResponseType
    public MQC.DefPutResponseTypes DefaultPutResponseType;

    // METHODS

    // Extract integer properties
    public override int[] GetIntProperties(int propertyid)
    {
        // IDs not handled here fall through to the base queue class, so only remote-queue
        // attributes belong in this switch.
        switch(propertyid)
        {
        case MQC.MQIA_DEF_BIND :
			return new int[1] {(int)this.DefaultBind};
        case MQC.MQIA_SCOPE :
			return new int[1] {(int)this.Scope};
        case MQC.MQIA_CLWL_Q_RANK :
			return new int[1] {this.ClusterWorkLoadRank};
        case MQC.MQIA_CLWL_Q_PRIORITY :
			return new int[1] {this.ClusterWorkLoadPriority};
        case MQC.MQIA_DEF_READ_AHEAD :
			return new int[1] {(int)this.DefaultReadAhead};
        case MQC.MQIA_DEF_PUT_RESPONSE_TYPE :
            return new int[1] { (int)this.DefaultPutResponseType };
        case MQC.MQIA_PROPERTY_CONTROL :
            return new int[1] { (int)this.PropertyControl };
        default: return base.GetIntProperties(propertyid);
        }
    }

    // Extract string properties
    public override string[] GetStrProperties(int propertyid)
    {
        // String attributes for remote queues; unknown IDs go to the base queue class.
        switch (propertyid)
        {
        case MQC.MQCA_REMOTE_Q_NAME :
            return new string[1] { this.RemoteQueueName };
        case MQC.MQCA_REMOTE_Q_MGR_NAME :
            return new string[1] { this.RemoteQueueManagerName };
        case MQC.MQCA_XMIT_Q_NAME :
            return new string[1] { this.TransmissionQueueName };
        case MQC.MQCA_CLUSTER_NAME :
            return new string[1] { this.ClusterName };
        case MQC.MQCA_CLUSTER_NAMELIST :
            return new string[1] { this.ClusterNamelist };
        default :
            return base.GetStrProperties(propertyid);
        }
    }
}
}
