/*
 * Reads one listener's definition from a queue manager through a PCF inquiry and turns it into a
 * listener object whose subtype matches its transport. CreateListener connects an agent on the
 * host's connection, asks for all attributes of the named listener, and disconnects before
 * decoding the reply. Each returned parameter overwrites a local that starts at a default, so any
 * attribute missing from the reply keeps its default. The transport type then picks the subtype
 * and which protocol fields are copied, and the common fields are set last on whichever object was
 * made.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;
using CMQC = IBM.WMQ.MQC;
using System.Threading;

namespace WebSphereMQ
{
  public class MQListenerBuilder
  {
    /// <summary>
    /// A single MQIACF_ALL entry in the attribute list asks for every listener attribute instead of
    /// naming each one.
    /// </summary>
    static int[] ALL_ATTRS = {
                      CMQCFC.MQIACF_ALL
                    };

    /// <summary>
    /// Exceptions from Connect or Send are not caught here and reach the caller. The name is sent
    /// as the inquiry's listener name and copied unchanged onto the result.
    /// </summary>
    public static MQListener CreateListener(Cmdlet parent, string name, MQQueueManager host)
    {
      // These defaults stay on the result for any attribute absent from the reply. When no
      // transport type comes back, the TCP default also decides that a TCP listener is built.
      MQC.TransmissionProtocolTypes xmitProtocol = MQC.TransmissionProtocolTypes.TCP;
      string description = "";
      // MinValue marks that neither the alteration date nor the alteration time has been seen yet.
      // The two alteration cases test it to choose between setting the whole value and merging
      // into it.
      DateTime alterationDateTime = DateTime.MinValue;
      MQC.StartModeTypes startMode = MQC.StartModeTypes.Manual;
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
      qmgrAgent.Connect(host.GetConnection(parent));
      PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_INQUIRE_LISTENER);
      pcfRequest.AddParameter(CMQC.MQCACH_LISTENER_NAME, name);
      pcfRequest.AddParameter(CMQCFC.MQIACF_LISTENER_ATTRS, ALL_ATTRS);

      // Execute the MQAI command
      PCFMessage[] response;
      try { response = qmgrAgent.Send(pcfRequest); }
      finally { qmgrAgent.Disconnect(); }
      // Only the first reply message is decoded.
      PCFParameter[] p = response[0].GetParameters();

      foreach (PCFParameter param in p)
      {
        switch (param.Parameter)
        {
	  case CMQC.MQCACH_LISTENER_DESC:
            description = ((string)param.GetValue()).Trim();
            break;
          case CMQC.MQIACH_XMIT_PROTOCOL_TYPE:
            xmitProtocol = (MQC.TransmissionProtocolTypes)param.GetValue();
            break;
          // Date and time arrive as separate parameters, in either order. Whichever comes first
          // sets the whole value, and the later one replaces only its own half. For example, a
          // date that comes first gives that day at 00:00:00, and a later time of 10.15.30 keeps
          // the day and sets 10:15:30.
          case CMQC.MQCA_ALTERATION_DATE:
            DateTime myAltDateTime = DateTime.Parse(((string)param.GetValue()).Trim());
            if (alterationDateTime == DateTime.MinValue)
            {
              alterationDateTime = myAltDateTime;
            } 
            else
            {
              alterationDateTime = new DateTime(
                                      myAltDateTime.Year,
                                      myAltDateTime.Month,
                                      myAltDateTime.Day,
                                      alterationDateTime.Hour,
                                      alterationDateTime.Minute,
                                      alterationDateTime.Second,
                                      alterationDateTime.Millisecond);
            }
            break;
          case CMQC.MQCA_ALTERATION_TIME:
            // The time is parsed alone with the HH.mm.ss pattern, so the parsed value carries the
            // current date. If the time comes first, that date stands until an alteration date
            // replaces year, month and day.
            DateTime myAltTime = DateTime.ParseExact(((string)param.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (alterationDateTime == DateTime.MinValue)
            {
              alterationDateTime = myAltTime;
            }
            else
            {
              alterationDateTime = new DateTime(
                                      alterationDateTime.Year,
                                      alterationDateTime.Month,
                                      alterationDateTime.Day,
                                      myAltTime.Hour,
                                      myAltTime.Minute,
                                      myAltTime.Second,
                                      myAltTime.Millisecond);
            }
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
          case CMQCFC.MQIACH_LISTENER_CONTROL:
            startMode = (MQC.StartModeTypes)param.GetValue();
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

      MQListener mylistener;

      // Only the chosen protocol's fields are copied, so a TCP listener drops any socket, adapter
      // or TP name values. Any other transport value yields a plain MQListener with just the
      // common fields.
      switch (xmitProtocol)
      {
        case MQC.TransmissionProtocolTypes.TCP:
          mylistener = new MQTCPListener();
          ((MQTCPListener)mylistener).Backlog = backlog;
          ((MQTCPListener)mylistener).IPAddress = ipAddress;
          ((MQTCPListener)mylistener).Port = port;
          break;
        case MQC.TransmissionProtocolTypes.SPX:
          mylistener = new MQSPXListener();
          ((MQSPXListener)mylistener).Socket = socket;
          ((MQSPXListener)mylistener).Backlog = backlog;
          break;
        case MQC.TransmissionProtocolTypes.NetBIOS:
          mylistener = new MQNetBIOSListener();
          ((MQNetBIOSListener)mylistener).Adapter = adapter;
          ((MQNetBIOSListener)mylistener).Commands = commands;
          ((MQNetBIOSListener)mylistener).LocalName = localName;
          ((MQNetBIOSListener)mylistener).NetBIOSNames = netbiosNames;
          ((MQNetBIOSListener)mylistener).Sessions = sessions;
          break;
        case MQC.TransmissionProtocolTypes.LU62:
          mylistener = new MQLU62Listener();
          ((MQLU62Listener)mylistener).TPName = tpName;
          break;
        default:
          mylistener = new MQListener();
          break;
      }
      mylistener.QueueManager = host;
      mylistener.Name = name;
      mylistener.Description = description;
      mylistener.TransportType = xmitProtocol;
      mylistener.AlterationDateTime = alterationDateTime;
      mylistener.StartMode = startMode;
      
      return mylistener;
    }
  }
}
