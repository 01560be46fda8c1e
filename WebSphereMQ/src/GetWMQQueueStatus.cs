/*
 * Implements Get-WMQQueueStatus, which writes two status objects per queue to the pipeline: the
 * queue status from MQQueueStatusBuilder.CreateQueueStatus and the handle status from
 * CreateQueueHandleStatus. In the Objects parameter set, the queues come directly from the Queue
 * argument, and each carries its own queue manager. In the other sets, ProcessRecord gets queue
 * managers as Get-WMQNamelist does, lists every queue name through a PCF inquiry in GetQueueNames,
 * and keeps the names that match the Name wildcard patterns. Build failures go either to debug
 * output or to non-terminating errors, depending on the IgnoreErrors reason codes.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	// A WMQ Queue Class
	[Cmdlet("Get", "WMQQueueStatus", DefaultParameterSetName = "GetQmgr")]
	public class GetWMQQueueStatus : PSCmdlet
	{
    /// <summary>
    /// Defaults to a single "*" pattern, so omitting -Name reports every queue on each queue
    /// manager.
    /// </summary>
    private String[] queueNames = new String[] {  "*"  };
    private MQQueue[] queueObjects = new MQQueue[0];
    private MQQueueManager[] queueManagers = new MQQueueManager[0];
    private String[] queueManagerNames = new String[] {"*"};
    /// <summary>
    /// Reason codes in this array are written only to debug output, not reported as errors.
    /// Supplying -IgnoreErrors replaces the whole array, so the two default codes are no longer
    /// ignored unless they are listed again.
    /// </summary>
    private Int32[] errorsToIgnore = new Int32[] {MQC.MQRCCF_OBJECT_OPEN, MQC.MQRC_UNKNOWN_OBJECT_NAME};

    // Queue Names parameter set
    [Parameter(ParameterSetName = "GetQmgr")]
    [Parameter(ParameterSetName = "Default")]
    [Parameter(Position = 0,
      Mandatory = false, //Default to all queues on the qmgr
      ValueFromPipelineByPropertyName = false,
      ValueFromPipeline = false)]
    [Alias("QueueName")]
    [ValidateNotNullOrEmpty()]
    public String[] Name
    {
      get { return queueNames; }
      set { queueNames = value; }
    }
    // Queue Objects as parameter set
    [Parameter(Mandatory = false,
      ValueFromPipelineByPropertyName = true,
      ValueFromPipeline = true)]
    [Parameter(ParameterSetName = "Objects")]
    [ValidateNotNullOrEmpty()]
    public MQQueue[] Queue
    {
      get { return queueObjects; }
      set { queueObjects = value; }
    }

    [Parameter(Position = 1,
      Mandatory = false, //Defaults to local connection
      ValueFromPipelineByPropertyName = false,
      ValueFromPipeline = false,
      ParameterSetName = "Default")]
    [Alias("QueueManager")]
    [ValidateNotNullOrEmpty()]
    public MQQueueManager[] Qmgr
    {
      get { return queueManagers; }
      set { queueManagers = value; }
    }
    // Queue Manager Name parameter set
    [Parameter(Position = 1,
      Mandatory = false, //Defaults to local connection
      ValueFromPipelineByPropertyName = false,
      ValueFromPipeline = false,
      ParameterSetName = "GetQmgr")]
    [Alias("QueueManagerName")]
    [ValidateNotNullOrEmpty()]
    public string[] QmgrName
    {
      get { return queueManagerNames; }
      set { queueManagerNames = value; }
    }

    [Parameter(Mandatory = false,
      ValueFromPipelineByPropertyName = false,
      ValueFromPipeline = false)]
    [Parameter(ParameterSetName = "GetQmgr")]
    [Parameter(ParameterSetName = "Default")]
    [Parameter(ParameterSetName = "Objects")]
    [ValidateNotNullOrEmpty()]
    public Int32[] IgnoreErrors
    {
      get { return errorsToIgnore; }
      set { errorsToIgnore = value; }
    }



    protected override void ProcessRecord()
		{
      List<MQQueueManager> ql = new List<MQQueueManager>();
      switch (this.ParameterSetName)
      {
        // ql stays empty here, because the Objects branch below takes the queue manager from each
        // queue object instead.
        case "Objects":
          // do nothing.  This just skips the switch to get the queues to check.
          break;
        case "Default":
          ql = new List<MQQueueManager>(queueManagers);
          break;
        case "GetQmgr":
          ql = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
          break;
        default:
          this.ThrowTerminatingError(
            new ErrorRecord(
              new ArgumentException("Bad ParameterSetName"),
              "UnableToAccessQmgrList",
              ErrorCategory.InvalidArgument,
              null));
          return;
      }

      // Now we've got a queue manager ready, lets do the real work.
      if (this.ParameterSetName.Equals("Objects"))
      {
        // Each queue is handled on its own q.QueueManager, so one call can cover queues from
        // several queue managers.
        foreach (MQQueue q in queueObjects)
        {
          // Queue status and handle status are built in separate try blocks, so if the first
          // fails, the second is still attempted and written.
          try
          {
            MQQueueStatus qs = MQQueueStatusBuilder.CreateQueueStatus(this, q.Name, q.QueueManager);
            WriteObject(qs);
          }
          catch (MQException xmqe)
          {
            // Errors are sorted in this order. A name starting with "AMQ." always goes to debug
            // output, whatever the code. Otherwise, a code missing from errorsToIgnore becomes a
            // non-terminating error. For example, with the defaults, MQRC_UNKNOWN_OBJECT_NAME on a
            // queue named "APP.IN" goes to debug, while any other code is reported as an error.
            if (q.Name.StartsWith("AMQ."))
            {
              WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name+ " on " + q.QueueManager.Name.Trim());
            }
            else if (Array.IndexOf(errorsToIgnore, xmqe.ReasonCode) == -1)
            {
              WriteError(
                new ErrorRecord(
                  new RuntimeException("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name + " on " + q.QueueManager.Name.Trim(), xmqe),
                  "Error accessing queue statuses",
                  ErrorCategory.ReadError,
                  null));
            }
            else
            {
              WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name+ " on "+q.QueueManager.Name);
            }
          }
          try
          {
            MQQueueHandleStatus qs = MQQueueStatusBuilder.CreateQueueHandleStatus(this, q.Name, q.QueueManager);
            WriteObject(qs);
          }
          catch (MQException xmqe)
          {
            // Same sorting as for the queue status above, applied to a handle status failure.
            if (q.Name.StartsWith("AMQ."))
            {
              WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name + " on " + q.QueueManager.Name);
            }
            else if (Array.IndexOf(errorsToIgnore, xmqe.ReasonCode) == -1)
            {
              WriteError(
                new ErrorRecord(
                  new RuntimeException("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name + " on " + q.QueueManager.Name.Trim(), xmqe),
                  "Error accessing queue statuses",
                  ErrorCategory.ReadError,
                  null));
            }
            else
            {
              WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + q.Name + " on " + q.QueueManager.Name);
            }
          }
        }
      }
      else
      {
        // Loop through the collection of queue managers that Powershell gave us.
        foreach (MQQueueManager qmgr in ql)
        {
          // Queue names are fetched once per queue manager and reused for every pattern. After a
          // PCF failure the empty array yields no output for that queue manager.
          String[] qn = GetQueueNames(qmgr);

          // Loop through the collection of queue names that Powershell gave us.
          foreach (String l in queueNames)
          {

            // Setup a wildcard pattern for the query
            WildcardOptions myOptions = WildcardOptions.IgnoreCase |
              WildcardOptions.CultureInvariant;
            // Matching is case-insensitive and culture-invariant on trimmed strings. A queue
            // matched by more than one pattern is reported once per matching pattern.
            WildcardPattern pattern = new WildcardPattern(l.Trim(), myOptions);

            // To ensure there are no supprises, we are forcing an exact match against the strings we retrieve. 
            foreach (String ns in qn)
            {
              if (pattern.IsMatch(ns.Trim()) == false)
              {
                WriteDebug("WILDCARD (for " + l.Trim() + ") DOES NOT MATCH QUEUE (" + ns.Trim() + ")");
              }
              else
              {
                // As in the Objects branch, each of the two builds has its own try, so a queue can
                // yield one object, both, or none.
                try
                {
                  //Build our object from the queue status.
                  MQQueueStatus qs = MQQueueStatusBuilder.CreateQueueStatus(this, ns.Trim(), qmgr);
                  // Send it to the pipeline to print.
                  WriteObject(qs);
                }
                catch (MQException xmqe)
                {
                  // Same error sorting as the Objects branch: "AMQ." names go to debug, unlisted
                  // reason codes become errors, and listed codes go to debug.
                  if (ns.StartsWith("AMQ."))
                  {
                    WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name);
                  }
                  else if (Array.IndexOf(errorsToIgnore, xmqe.ReasonCode) == -1)
                  {
                    WriteError(
                      new ErrorRecord(
                        new RuntimeException("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name.Trim(), xmqe),
                        "Error accessing queue statuses",
                        ErrorCategory.ReadError,
                        null));
                  }
                  else
                  {
                    WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name);
                  }
                }
                try
                {
                  //Build our object from the queue status.
                  MQQueueHandleStatus qs = MQQueueStatusBuilder.CreateQueueHandleStatus(this, ns.Trim(), qmgr);
                  // Send it to the pipeline to print.
                  WriteObject(qs);
                }
                catch (MQException xmqe)
                {
                  if (ns.StartsWith("AMQ."))
                  {
                    WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name);
                  }
                  else if (Array.IndexOf(errorsToIgnore, xmqe.ReasonCode) == -1)
                  {
                    WriteError(
                      new ErrorRecord(
                        new RuntimeException("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name.Trim(), xmqe),
                        "Error accessing queue statuses",
                        ErrorCategory.ReadError,
                        null));
                  }
                  else
                  {
                    WriteDebug("WMQ Error " + xmqe.ReasonCode + " accessing " + ns.Trim() + " on " + qmgr.Name);
                  }
                }
              }
            }
          }
        }
      }
		}
    /// <summary>
    /// Collects the Name of each queue object in order. An empty Queue array yields an empty array.
    /// </summary>
    private String[] GetQueueNames()
    {
      String[] names = new String[queueObjects.Length];
      for (Int32 i = 0; i < queueObjects.Length; i++)
      {
        names[i] = queueObjects[i].Name;
      }
      return names;
    }
    private String[] GetQueueNames(MQQueueManager qmgr)
    {
      PCFMessageAgent pcfm;
      PCFMessage request;
      PCFMessage[] responses;
      PCFParameter[] p;
      ErrorRecord m;
      try
      {
        pcfm = new PCFMessageAgent();
        pcfm.Connect(qmgr.GetConnection(this));
        request = new PCFMessage(MQC.MQCMD_INQUIRE_Q_NAMES);
        request.AddParameter(MQC.MQCA_Q_NAME, "*");
        // Disconnect runs in finally, so the PCF agent is released even when Send throws.
        try { responses = pcfm.Send(request, true); }
        finally { pcfm.Disconnect(); }
        // The names are read from the first parameter of the first response and cast to a string
        // array.
        p = responses[0].GetParameters();
        return (String[])p[0].GetValue();
      }
      catch (PCFException pe)
      {
        m = new ErrorRecord(
                new RuntimeException(
                  "Failed (" + pe.CompCode +
                  ") due to reason code: " + pe.ReasonCode, pe),
                  "Error accessing queues on "+qmgr.Name.Trim(),
    			        ErrorCategory.WriteError,
    			        null);
        WriteError(m);
        // A PCF failure is reported as a non-terminating error and an empty array is returned, so
        // processing moves on to the next queue manager.
        return new String[0];
      }
    }
  }
}
