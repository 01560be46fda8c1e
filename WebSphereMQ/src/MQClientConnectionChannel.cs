using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <summary> A client-connection channel. </summary>
  /// <exclude/>
  public class MQClientConnectionChannel : MQChannel
  {
    /// <exclude/>
    public string LocalAddress;

    /// <exclude/>
    public string ModeName;

    /// <exclude/>
    public string TransactionProgramName;

    /// <exclude/>
    public string QueueManagerName;

    /// <exclude/>
    public string ConnectionName;

    /// <exclude/>
    public string UserId;

    /// <exclude/>
    public string Password;

    /// <exclude/>
    public override string[] GetStrProperties(int propertyid)
    {
      // Each channel attribute id is answered with a one-element array holding the field, which
      // may be null if it was never set.
      string[] returnvalue;
      switch (propertyid)
      {
        case CommandConstants.MQCACH_CONNECTION_NAME:
          returnvalue = new string[1];
          returnvalue[0] = this.ConnectionName;
          return returnvalue;
        case CommandConstants.MQCACH_LOCAL_ADDRESS:
          returnvalue = new string[1];
          returnvalue[0] = this.LocalAddress;
          return returnvalue;
        case CommandConstants.MQCACH_MODE_NAME:
          returnvalue = new string[1];
          returnvalue[0] = this.ModeName;
          return returnvalue;
        case CommandConstants.MQCACH_PASSWORD:
          returnvalue = new string[1];
          returnvalue[0] = this.Password;
          return returnvalue;
        case CommandConstants.MQCA_Q_MGR_NAME:
          returnvalue = new string[1];
          returnvalue[0] = this.QueueManagerName;
          return returnvalue;
        case CommandConstants.MQCACH_USER_ID:
          returnvalue = new string[1];
          returnvalue[0] = this.UserId;
          return returnvalue;
        case CommandConstants.MQCACH_TP_NAME:
          returnvalue = new string[1];
          returnvalue[0] = this.TransactionProgramName;
          return returnvalue;
        default:
          return base.GetStrProperties(propertyid);
      }
    }
    /// <exclude/>
    public override int[] GetIntProperties(int propertyid)
    {
      // No integer attributes are added for this channel type.
      return base.GetIntProperties(propertyid);
    }
  }
}
