/*
 * Holds client-connection channel attributes and answers property lookups by PCF identifier.
 * GetStrProperties maps seven string identifiers to their fields, each wrapped in a one-element
 * array, and passes any other identifier to MQChannel. GetIntProperties adds no cases of its own.
 */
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
      // A field that was never set yields an array holding one null element, not an empty array.
      switch (propertyid)
      {
        case CommandConstants.MQCACH_CONNECTION_NAME:
          return new string[] { this.ConnectionName };
        case CommandConstants.MQCACH_LOCAL_ADDRESS:
          return new string[] { this.LocalAddress };
        case CommandConstants.MQCACH_MODE_NAME:
          return new string[] { this.ModeName };
        case CommandConstants.MQCACH_PASSWORD:
          return new string[] { this.Password };
        case CommandConstants.MQCA_Q_MGR_NAME:
          return new string[] { this.QueueManagerName };
        case CommandConstants.MQCACH_USER_ID:
          return new string[] { this.UserId };
        case CommandConstants.MQCACH_TP_NAME:
          return new string[] { this.TransactionProgramName };
        default:
          // Any identifier not matched above is resolved by the base class.
          return base.GetStrProperties(propertyid);
      }
    }
    /// <exclude/>
    public override int[] GetIntProperties(int propertyid)
    {
      // No integer attributes are specific to this subclass, so every lookup goes to the base.
      return base.GetIntProperties(propertyid);
    }
  }
}
