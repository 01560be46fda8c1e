using IBM.WMQ;

// ----------------------------------------------------------------
// MQServerConnectionChannel.cs - WebSphere MQ Server-connection Channel
// ----------------------------------------------------------------

namespace WebSphereMQ
{
/// <summary>
/// <para type="description">Wrapper class around an MQSeries server-connection channel</para>
/// </summary>
public class MQServerConnectionChannel : MQChannel
{
    // Public Property: MCAUserId
    public string MCAUserId;

    // Public Property: SSLClientAuthentication
    public MQC.SSLClientAuthTypes SSLClientAuthentication;

    // Public Property: OnlineMonitoringDataCollection
    public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;

    // METHODS

    // Extract string properties
    public override string[] GetStrProperties(int propertyid)
    {
        switch (propertyid)
        {
        case MQC.MQCACH_MCA_USER_ID :
            return new string[1] {this.MCAUserId};
        default :
            return base.GetStrProperties(propertyid);
        }
    }

    // Extract integer properties
    public override int[] GetIntProperties(int propertyid)
    {
        switch(propertyid)
        {
        case MQC.MQIA_MONITORING_CHANNEL :
            return new int[1] {(int)this.OnlineMonitoringDataCollection};
        case MQC.MQIACH_SSL_CLIENT_AUTH :
            return new int[1] {(int)this.SSLClientAuthentication};
        default: return base.GetIntProperties(propertyid);
        }
    }

}
}
