/*
 * Builds status snapshots of one queue by sending an inquire-queue-status PCF command to its queue
 * manager. Both static methods follow the same path. They seed locals with defaults, connect a PCF
 * agent through the host's connection, and ask for every attribute of one status type. After
 * disconnecting, they copy each known parameter of the first response message into a local, then
 * into a new status object. CreateQueueHandleStatus asks for handle status and CreateQueueStatus
 * for queue-level status; unknown parameters are skipped, and missing ones keep their defaults.
 */
using System;
using System.Management.Automation;
using System.Threading;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <exclude/>
  public class MQQueueStatusBuilder
  {
    /// <exclude/>
    public static MQQueueHandleStatus CreateQueueHandleStatus(Cmdlet parent, string name, MQQueueManager host)
    {
      // Initialize the local properties
      string applicationTag = "";
      // Enum fields without a named member start from the numeric value 0, which is what the
      // status keeps when the response lacks that parameter.
      MQC.ApplicationTypeTypes applicationType = (MQC.ApplicationTypeTypes)0;
      string channelName = "";
      string connectionName = "";
      // These named defaults reach the status object only if the response omits the matching
      // parameter.
      MQC.HandleStateTypes handleState = MQC.HandleStateTypes.Inactive;
      MQC.OpenBrowseTypes openBrowse = MQC.OpenBrowseTypes.No;
      MQC.OpenInputTypes openInput = MQC.OpenInputTypes.No;
      MQC.OpenInquireTypes openInquire = MQC.OpenInquireTypes.No;
      int openOptions = 0;
      MQC.OpenOutputTypes openOutput = MQC.OpenOutputTypes.No;
      MQC.OpenSetTypes openSet = MQC.OpenSetTypes.No;
      int processId = 0;
      string queueManagerUnitOfWorkIdentifier = "";
      MQC.QueueStatusTypes statusType = (MQC.QueueStatusTypes)0;
      int threadId = 0;
      string unitOfWorkIdentifier = "";
      MQC.UnitOfWorkTypes unitOfWorkType = MQC.UnitOfWorkTypes.QueueManager;
      string userIdentifier = "";

      //use PCF api to inquire the handle status of the queue
      PCFMessageAgent pcfAgent = new PCFMessageAgent();
      // Nothing here catches errors, so a PCFException from Connect or Send reaches the caller;
      // the agent is disconnected once the request was sent.
      pcfAgent.Connect(host.GetConnection(parent));

      PCFMessage request = new PCFMessage(CommandConstants.MQCMD_INQUIRE_Q_STATUS);
      request.AddParameter(CommandConstants.MQCA_Q_NAME, name);
      // Asking for the handle status type, rather than the queue status type, is the one
      // difference from the request built in CreateQueueStatus; the name and attribute list are
      // the same.
      request.AddParameter(CommandConstants.MQIACF_Q_STATUS_TYPE, CommandConstants.MQIACF_Q_HANDLE);
      //request attrs
      request.AddParameter(CommandConstants.MQIACF_Q_STATUS_ATTRS, ALL_ATTRS);

      PCFMessage[] response;
      // Disconnect is in a finally block so the agent is released whether Send returns or throws;
      // if Send throws, the method leaves here and response is never read.
      try { response = pcfAgent.Send(request, true); }
      finally { pcfAgent.Disconnect(); }
      // Only the first message of the array is parsed; any further messages are ignored, and an
      // empty array would throw IndexOutOfRangeException.
      PCFParameter[] parms = response[0].GetParameters(); //response[0] is the 1st (and presumably only) PCFMessage

      //strip out the data into the local properties
      foreach (PCFParameter param in parms)
      {
        // Parameters are matched by identifier with no default case; a repeated identifier
        // overwrites the earlier value.
        switch (param.Parameter)
        {
          case CommandConstants.MQCACF_APPL_TAG:
            applicationTag = (string)param.GetValue();
            break;
          case CommandConstants.MQIA_APPL_TYPE:
            applicationType = (MQC.ApplicationTypeTypes)param.GetValue();
            break;
          case CommandConstants.MQCACH_CHANNEL_NAME:
            channelName = (string)param.GetValue();
            break;
          case CommandConstants.MQCACH_CONNECTION_NAME:
            connectionName = (string)param.GetValue();
            break;
          case CommandConstants.MQIACF_HANDLE_STATE:
            handleState = (MQC.HandleStateTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_BROWSE:
            openBrowse = (MQC.OpenBrowseTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_INPUT_TYPE:
            openInput = (MQC.OpenInputTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_INQUIRE:
            openInquire = (MQC.OpenInquireTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_OPTIONS:
            // Open options are kept as the raw integer rather than an enum, so every bit reported
            // by the queue manager is kept.
            openOptions = (int)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_OUTPUT:
            openOutput = (MQC.OpenOutputTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_OPEN_SET:
            openSet = (MQC.OpenSetTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_PROCESS_ID:
            processId = (int)param.GetValue();
            break;
          case CommandConstants.MQBACF_Q_MGR_UOW_ID:
            // Unit-of-work identifiers are byte strings, shown in hex.
            queueManagerUnitOfWorkIdentifier = Convert.ToHexString((byte[])param.GetValue());
            break;
          case CommandConstants.MQIACF_Q_STATUS_TYPE:
            statusType = (MQC.QueueStatusTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_THREAD_ID:
            threadId = (int)param.GetValue();
            break;
          case CommandConstants.MQBACF_EXTERNAL_UOW_ID:
            // The external unit-of-work id is hex-encoded the same way, two characters per byte;
            // an empty byte array gives an empty string.
            unitOfWorkIdentifier = Convert.ToHexString((byte[])param.GetValue());
            break;
          case CommandConstants.MQIACF_UOW_TYPE:
            unitOfWorkType = (MQC.UnitOfWorkTypes)param.GetValue();
            break;
          case CommandConstants.MQCACF_USER_IDENTIFIER:
            userIdentifier = (string)param.GetValue();
            break;
        }
      }

      //package into an object
      MQQueueHandleStatus status = new MQQueueHandleStatus();
      //inherited properties
      status.Name = name;
      // The host passed in is stored as is, so the status refers back to the same queue manager
      // object used for the connection.
      status.QueueManager = host;
      //class properties
      status.ApplicationTag = applicationTag;
      status.ApplicationType = applicationType;
      status.ChannelName = channelName;
      status.ConnectionName = connectionName;
      status.HandleState = handleState;
      status.OpenBrowse = openBrowse;
      status.OpenInput = openInput;
      status.OpenInquire = openInquire;
      status.OpenOptions = openOptions;
      status.OpenOutput = openOutput;
      status.OpenSet = openSet;
      status.ProcessId = processId;
      status.QueueManagerUnitOfWorkIdentifier = queueManagerUnitOfWorkIdentifier;
      status.StatusType = statusType;
      status.ThreadId = threadId;
      status.UnitOfWorkIdentifier = unitOfWorkIdentifier;
      status.UnitOfWorkType = unitOfWorkType;
      status.UserIdentifier = userIdentifier;
      //send it back
      return status;
    }

    /// <exclude/>
    public static MQQueueStatus CreateQueueStatus(Cmdlet parent, string name, MQQueueManager host)
    {
      // Initialize the local properties
      int currentQDepth = 0;
      // MinValue marks that no timestamp has been built yet. The date and time cases test it to
      // decide whether to start a value or merge into one. It stays in the status when neither
      // parameter arrives or both are blank.
      DateTime lastGetDateTime = DateTime.MinValue;
      DateTime lastPutDateTime = DateTime.MinValue;
      string mediaRecoveryLogExtent = "";
      int oldestMsgAge = 0;
      int onQTimeRecent = 0, onQTime = 0;
      int openInputCount = 0;
      int openOutputCount = 0;
      MQC.QueueMonitoringTypes queueMonitoring = MQC.QueueMonitoringTypes.Off;
      MQC.QueueStatusTypes statusType = (MQC.QueueStatusTypes)0;
      int uncommittedMsgs = 0;

      //use PCF api to inquire the status of the queue
      PCFMessageAgent pcfAgent = new PCFMessageAgent();
      // Unlike the cmdlets, this method catches nothing, so a failed connection surfaces to the
      // caller.
      pcfAgent.Connect(host.GetConnection(parent));

      PCFMessage request = new PCFMessage(CommandConstants.MQCMD_INQUIRE_Q_STATUS);
      request.AddParameter(CommandConstants.MQCA_Q_NAME, name);
      // Queue-level status is requested here, which yields depth, counts and timing values instead
      // of per-handle details.
      request.AddParameter(CommandConstants.MQIACF_Q_STATUS_TYPE, CommandConstants.MQIACF_Q_STATUS);
      //request attrs
      request.AddParameter(CommandConstants.MQIACF_Q_STATUS_ATTRS, ALL_ATTRS);

      PCFMessage[] response;
      try { response = pcfAgent.Send(request, true); }
      finally { pcfAgent.Disconnect(); }
      // As above, only the first response message is parsed.
      PCFParameter[] parms = response[0].GetParameters(); //response[0] is the 1st (and presumably only) PCFMessage

      //strip out the data into the local properties
      foreach (PCFParameter param in parms)
      {
        // Each case overwrites its local, so the last occurrence of an identifier wins.
        switch (param.Parameter)
        {
          case CommandConstants.MQIA_CURRENT_Q_DEPTH:
            currentQDepth = (int)param.GetValue();
            break;
          case CommandConstants.MQCACF_LAST_GET_DATE:
            // Blank when there was no get since the queue manager started.
            if (((string)param.GetValue()).Trim() == "") break;
            DateTime tempGetDate = DateTime.Parse(((string)param.GetValue()).Trim());
            // Date and time come as separate parameters in either order, so each case merges into
            // the one DateTime. If the time 14.30.05 came first, lastGetDateTime holds the current
            // day at 14:30:05, and the date then replaces only year, month and day. If the date
            // came first, it holds that day at midnight, and the time case replaces hour, minute
            // and second.
            if (lastGetDateTime == DateTime.MinValue)
              lastGetDateTime = tempGetDate;
            else
              lastGetDateTime = new DateTime(tempGetDate.Year, tempGetDate.Month, tempGetDate.Day, lastGetDateTime.Hour, lastGetDateTime.Minute, lastGetDateTime.Second, lastGetDateTime.Millisecond);
            break;
          case CommandConstants.MQCACF_LAST_GET_TIME:
            if (((string)param.GetValue()).Trim() == "") break;
            // ParseExact needs two-digit fields split by dots and throws FormatException
            // otherwise; parsing only a time gives today's date with zero milliseconds, which a
            // later date parameter overwrites.
            DateTime tempGetTime = DateTime.ParseExact(((string)param.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (lastGetDateTime == DateTime.MinValue)
              lastGetDateTime = tempGetTime;
            else
              lastGetDateTime = new DateTime(lastGetDateTime.Year, lastGetDateTime.Month, lastGetDateTime.Day, tempGetTime.Hour, tempGetTime.Minute, tempGetTime.Second, tempGetTime.Millisecond);
            break;
          case CommandConstants.MQCACF_LAST_PUT_DATE:
            // Blank when there was no put since the queue manager started.
            if (((string)param.GetValue()).Trim() == "") break;
            // The last put timestamp is merged the same way as the last get one, in its own
            // variable.
            DateTime tempPutDate = DateTime.Parse(((string)param.GetValue()).Trim());
            if (lastPutDateTime == DateTime.MinValue)
              lastPutDateTime = tempPutDate;
            else
              lastPutDateTime = new DateTime(tempPutDate.Year, tempPutDate.Month, tempPutDate.Day, lastPutDateTime.Hour, lastPutDateTime.Minute, lastPutDateTime.Second, lastPutDateTime.Millisecond);
            break;
          case CommandConstants.MQCACF_LAST_PUT_TIME:
            if (((string)param.GetValue()).Trim() == "") break;
            // The time-first and date-first cases work as for the get time: whichever part comes
            // second replaces only its own fields.
            DateTime tempPutTime = DateTime.ParseExact(((string)param.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (lastPutDateTime == DateTime.MinValue)
              lastPutDateTime = tempPutTime;
            else
              lastPutDateTime = new DateTime(lastPutDateTime.Year, lastPutDateTime.Month, lastPutDateTime.Day, tempPutTime.Hour, tempPutTime.Minute, tempPutTime.Second, tempPutTime.Millisecond);
            break;
          // This parameter is matched by a literal identifier instead of a named constant, and its
          // string is stored untrimmed.
          case 3073:
            mediaRecoveryLogExtent = (string)param.GetValue();
            break;
          case CommandConstants.MQIACF_OLDEST_MSG_AGE:
            oldestMsgAge = (int)param.GetValue();
            break;
          case CommandConstants.MQIACF_Q_TIME_INDICATOR:
            // The value is an int array: element 0 goes to onQTimeRecent and element 1 to onQTime;
            // an array with fewer than two elements throws IndexOutOfRangeException.
            int[] intValues = (int[])param.GetValue();
            onQTimeRecent = intValues[0];
            onQTime = intValues[1];
            break;
          case CommandConstants.MQIA_OPEN_INPUT_COUNT:
            openInputCount = (int)param.GetValue();
            break;
          case CommandConstants.MQIA_OPEN_OUTPUT_COUNT:
            openOutputCount = (int)param.GetValue();
            break;
          case CommandConstants.MQIA_MONITORING_Q:
            queueMonitoring = (MQC.QueueMonitoringTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_Q_STATUS_TYPE:
            statusType = (MQC.QueueStatusTypes)param.GetValue();
            break;
          case CommandConstants.MQIACF_UNCOMMITTED_MSGS:
            uncommittedMsgs = (int)param.GetValue();
            break;
        }
      }

      //package into an object
      MQQueueStatus status = new MQQueueStatus();
      //inherited properties
      status.Name = name;
      status.QueueManager = host;
      //class properties
      status.CurrentQDepth = currentQDepth;
      // MinValue here means no usable get date or time was in the response.
      status.LastGetDateTime = lastGetDateTime;
      status.LastPutDateTime = lastPutDateTime;
      status.MediaRecoveryLogExtent = mediaRecoveryLogExtent;
      status.OldestMsgAge = oldestMsgAge;
      status.OnQTimeRecent = onQTimeRecent;
      status.OnQTime = onQTime;
      status.OpenInputCount = openInputCount;
      status.OpenOutputCount = openOutputCount;
      status.QueueMonitoring = queueMonitoring;
      status.StatusType = statusType;
      status.UncommittedMsgs = uncommittedMsgs;
      //send it back
      return status;
    }

    /// <summary>
    /// A single entry asking for all attributes; both methods send this same static array, so
    /// changing it alters both requests.
    /// </summary>
    private static int[] ALL_ATTRS = new int[] {
			CommandConstants.MQIACF_ALL
		};
  }
}
