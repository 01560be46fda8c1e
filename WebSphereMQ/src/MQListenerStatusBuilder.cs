/*
 * Turns one INQUIRE_LISTENER_STATUS reply into a status object. CreateListenerStatus seeds local
 * defaults, sends the PCF request for all status attributes of the named listener, and copies each
 * recognised parameter of the first reply into its local. It then picks a subclass by transmission
 * protocol and fills in the common fields. Attributes missing from the reply keep their defaults,
 * so a missing start date or time leaves StartDateTime unset.
 */
using System;
using System.Globalization;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  public class MQListenerStatusBuilder
  {
    /// <summary>
    /// Requests every status attribute rather than a chosen few; the array is shared by all calls
    /// and only read.
    /// </summary>
    static int[] ALL_ATTRS = {
                      CMQCFC.MQIACF_ALL
                    };

    /// <summary>
    /// Queries the status of one running listener by exact name and builds the protocol-specific
    /// status subclass. A listener that is not running fails with the queue manager's reason code.
    /// </summary>
    public static MQListenerStatus CreateListenerStatus(Cmdlet parent, string name, MQQueueManager host)
    {
      // These starting values are what the object shows for any attribute the reply lacks, e.g.
      // TCP as protocol and Stopped as status; the date and time start as null so StartDateTime is
      // only built when both arrive.
      MQC.TransmissionProtocolTypes xmitProtocol = MQC.TransmissionProtocolTypes.TCP;
      string description = "";
      MQC.StartModeTypes startMode = MQC.StartModeTypes.Manual;
      MQC.ServiceStatusTypes status = (MQC.ServiceStatusTypes)CMQCFC.MQSVC_STATUS_STOPPED;
      int processId = 0;
      string startDate = null;
      string startTime = null;
      string tpName = "";
      int backlog = 0;
      string ipAddress = "";
      int port = 0;
      int adapter = 0;
      int commands = 0;
      string localName = "";
      int netbiosNames = 0;
      int sessions = 0;
      int socket = 0;

      PCFMessageAgent qmgrAgent = new PCFMessageAgent();
      // There is no catch in this method, so a failure in Connect or Send goes straight to the
      // caller; the finally below only makes sure the agent is disconnected once Send has been
      // tried.
      qmgrAgent.Connect(host.GetConnection(parent));
      PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_INQUIRE_LISTENER_STATUS);
      pcfRequest.AddParameter(CMQCFC.MQCACH_LISTENER_NAME, name);
      pcfRequest.AddParameter(CMQCFC.MQIACF_LISTENER_STATUS_ATTRS, ALL_ATTRS);

      PCFMessage[] response;
      try { response = qmgrAgent.Send(pcfRequest, true); }
      finally { qmgrAgent.Disconnect(); }
      // Only the first reply message is read, which fits a request for one exact listener name.
      PCFParameter[] p = response[0].GetParameters();

      foreach (PCFParameter param in p)
      {
        // Parameter ids not listed here are skipped and leave their locals as they were; string
        // values are trimmed of their padding blanks.
        switch (param.Parameter)
        {
          case CMQCFC.MQCACH_LISTENER_DESC:
            description = ((string)param.GetValue()).Trim();
            break;
          case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE:
            xmitProtocol = (MQC.TransmissionProtocolTypes)param.GetValue();
            break;
          case CMQCFC.MQIACH_LISTENER_CONTROL:
            startMode = (MQC.StartModeTypes)param.GetValue();
            break;
          case CMQCFC.MQIACH_LISTENER_STATUS:
            status = (MQC.ServiceStatusTypes)param.GetValue();
            break;
          case CMQCFC.MQIACF_PROCESS_ID:
            processId = (int)param.GetValue();
            break;
          case CMQCFC.MQCACH_LISTENER_START_DATE:
            startDate = ((string)param.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_LISTENER_START_TIME:
            startTime = ((string)param.GetValue()).Trim();
            break;
          case CMQCFC.MQIACH_ADAPTER:
            adapter = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_BACKLOG:
            backlog = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_COMMAND_COUNT:
            commands = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_NAME_COUNT:
            netbiosNames = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_PORT:
            port = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_SESSION_COUNT:
            sessions = (int)param.GetValue();
            break;
          case CMQCFC.MQIACH_SOCKET:
            socket = (int)param.GetValue();
            break;
          case CMQCFC.MQCACH_IP_ADDRESS:
            ipAddress = ((string)param.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_LOCAL_NAME:
            localName = ((string)param.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_TP_NAME:
            tpName = ((string)param.GetValue()).Trim();
            break;
        }
      }

      MQListenerStatus mystatus;

      // Only the chosen protocol's fields are copied: a TCP listener gets Backlog, IPAddress and
      // Port, while values such as Socket or TPName taken from the reply are dropped. An unknown
      // protocol gets the plain base class with the common fields only.
      switch (xmitProtocol)
      {
        case MQC.TransmissionProtocolTypes.TCP:
          mystatus = new MQTCPListenerStatus();
          ((MQTCPListenerStatus)mystatus).Backlog = backlog;
          ((MQTCPListenerStatus)mystatus).IPAddress = ipAddress;
          ((MQTCPListenerStatus)mystatus).Port = port;
          break;
        case MQC.TransmissionProtocolTypes.SPX:
          mystatus = new MQSPXListenerStatus();
          ((MQSPXListenerStatus)mystatus).Backlog = backlog;
          ((MQSPXListenerStatus)mystatus).Socket = socket;
          break;
        case MQC.TransmissionProtocolTypes.NetBIOS:
          mystatus = new MQNetBIOSListenerStatus();
          ((MQNetBIOSListenerStatus)mystatus).Adapter = adapter;
          ((MQNetBIOSListenerStatus)mystatus).Commands = commands;
          ((MQNetBIOSListenerStatus)mystatus).LocalName = localName;
          ((MQNetBIOSListenerStatus)mystatus).NetBIOSNames = netbiosNames;
          ((MQNetBIOSListenerStatus)mystatus).Sessions = sessions;
          break;
        case MQC.TransmissionProtocolTypes.LU62:
          mystatus = new MQLU62ListenerStatus();
          ((MQLU62ListenerStatus)mystatus).TPName = tpName;
          break;
        default:
          mystatus = new MQListenerStatus();
          break;
      }
      // The common fields are set after the switch so that every subclass gets them; Name is the
      // argument passed in, not a name read from the reply.
      mystatus.QueueManager = host;
      mystatus.Name = name;
      mystatus.Description = description;
      mystatus.TransportType = xmitProtocol;
      mystatus.StartMode = startMode;
      mystatus.Status = status;
      mystatus.ProcessId = processId;
      // Date "yyyy-MM-dd" and time "HH.mm.ss" arrive as two parameters.
      if (startDate != null && startTime != null)
      {
        // ParseExact throws FormatException if the joined text does not fit the pattern, and that
        // exception is not caught here.
        mystatus.StartDateTime = DateTime.ParseExact(startDate + " " + startTime, "yyyy-MM-dd HH.mm.ss", CultureInfo.InvariantCulture);
      }

      return mystatus;
    }
  }
}
