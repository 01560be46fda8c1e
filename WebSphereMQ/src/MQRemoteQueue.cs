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
        case 61 :
			return new int[1] {(int)this.DefaultBind};
        case 45 :
			return new int[1] {(int)this.Scope};
        case 95 :
			return new int[1] {this.ClusterWorkLoadRank};
        case 96 :
			return new int[1] {this.ClusterWorkLoadPriority};
        case 188 :
			return new int[1] {(int)this.DefaultReadAhead};
        case 184 :
            return new int[1] { (int)this.DefaultPutResponseType };
        case 190 :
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
        case 2018 :
            return new string[1] { this.RemoteQueueName };
        case 2017 :
            return new string[1] { this.RemoteQueueManagerName };
        case 2024 :
            return new string[1] { this.TransmissionQueueName };
        case 2029 :
            return new string[1] { this.ClusterName };
        case 2030 :
            return new string[1] { this.ClusterNamelist };
        default :
            return base.GetStrProperties(propertyid);
        }
    }
}
}
