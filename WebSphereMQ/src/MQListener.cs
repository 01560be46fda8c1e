/*
 * Holds one listener's settings on a queue manager and translates PCF parameter identifiers for
 * it. GetPropertyDescription turns an identifier into a readable label. GetStrProperties and
 * GetIntProperties return the stored field values, wrapped in arrays, for the identifiers they
 * recognise. An unrecognised identifier gets its number as text from the label lookup and an empty
 * array from the value getters.
 */
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  public class MQListener
  {
    protected const string LABEL_ADAPTER = "adapter number";
    protected const string LABEL_BACKLOG = "backlog";
    protected const string LABEL_COMMANDCOUNT = "commands";
    protected const string LABEL_IPADDRESS = "IP address";
    protected const string LABEL_DESCRIPTION = "description";
    protected const string LABEL_NETBIOSNAMES = "number of NetBIOS names";
    protected const string LABEL_LOCALNAME = "NetBIOS local name";
    protected const string LABEL_PORT = "port number";
    protected const string LABEL_SESSIONCOUNT = "number of NetBIOS sessions";
    protected const string LABEL_TPNAME = "transaction program name";
    protected const string LABEL_SOCKET = "SPX socket number";
    protected const string LABEL_CONTROL = "start mode";
    protected const string LABEL_TRANSMISSION_PROTOCOL_TYPE = "transmission protocol type";

    public MQQueueManager QueueManager;
    public string Name;
    /// <summary>
    /// Stays DateTime.MinValue until assigned, so that value marks an alteration time that was
    /// never set.
    /// </summary>
    public System.DateTime AlterationDateTime = System.DateTime.MinValue;
    public string Description;
    public MQC.TransmissionProtocolTypes TransportType;
    public MQC.StartModeTypes StartMode;

    /// <summary>
    /// Labels exist for more identifiers than the value getters answer for, such as port or
    /// backlog, so having a label does not mean a value is available.
    /// </summary>
    public static string GetPropertyDescription(int propertyid)
    {
      switch (propertyid)
      {
        case CMQCFC.MQIACH_ADAPTER:
          return MQListener.LABEL_ADAPTER;
        case CMQCFC.MQIACH_BACKLOG:
          return MQListener.LABEL_BACKLOG;
        case CMQCFC.MQIACH_COMMAND_COUNT:
          return MQListener.LABEL_COMMANDCOUNT;
        case CMQCFC.MQCACH_IP_ADDRESS:
          return MQListener.LABEL_IPADDRESS;
        case CMQCFC.MQCACH_LISTENER_DESC:
          return MQListener.LABEL_DESCRIPTION;
        case CMQCFC.MQIACH_NAME_COUNT:
          return MQListener.LABEL_NETBIOSNAMES;
        case CMQCFC.MQCACH_LOCAL_NAME:
          return MQListener.LABEL_LOCALNAME;
        case CMQCFC.MQIACH_PORT:
          return MQListener.LABEL_PORT;
        case CMQCFC.MQIACH_SESSION_COUNT:
          return MQListener.LABEL_SESSIONCOUNT;
        case CMQCFC.MQIACH_SOCKET:
          return MQListener.LABEL_SOCKET;
        case CMQCFC.MQCACH_TP_NAME:
          return MQListener.LABEL_TPNAME;
        case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE:
          return MQListener.LABEL_TRANSMISSION_PROTOCOL_TYPE;
        case CMQCFC.MQIACH_LISTENER_CONTROL:
          return MQListener.LABEL_CONTROL;
      }

      // Fallback for unmapped identifiers: an id of 1234 comes back as the string "1234" rather
      // than null.
      return propertyid.ToString();
    }

    /// <summary>
    /// A recognised identifier yields a one-element array, whose element is null if that field was
    /// never set; virtual, so a derived class can answer more identifiers.
    /// </summary>
    public virtual string[] GetStrProperties(int propertyid)
    {
      switch (propertyid)
      {
        case CMQCFC.MQCACH_LISTENER_NAME:
        	return new string[] {Name};
        case CMQCFC.MQCACH_LISTENER_DESC:
        	return new string[] {Description};
      }

      return new string[] {};
    }

    public virtual int[] GetIntProperties(int propertyid)
    {
      switch (propertyid)
      {
        case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE:
        	// The cast gives the enum's underlying integer, the form a PCF integer parameter
        	// takes.
        	return new int[] {(int)TransportType};
        case CMQCFC.MQIACH_LISTENER_CONTROL:
        	return new int[] {(int)StartMode};
      }

      return new int[] {};
    }
  }
}
