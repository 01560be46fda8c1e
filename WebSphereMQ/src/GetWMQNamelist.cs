/*
 * Implements Get-WMQNamelist, which lists namelist definitions from one or more queue managers and
 * writes them to the pipeline. ProcessRecord first gets the queue managers: either the objects
 * passed in directly, or those matched by name through GetWMQQueueManager.GetMatchingQmgrsByName.
 * For each queue manager, GetNamelistNames sends a PCF inquiry for all namelist names.
 * GetMatchingNamelistsByName then filters those names against the Name wildcard patterns.
 * MQNamelistBuilder.CreateNamelist builds one object for each matching name.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  // A WMQ Namelist Class
  [Cmdlet("Get", "WMQNamelist", DefaultParameterSetName = "GetQmgr")]
  public class GetWMQNamelist : PSCmdlet
  {
    /// <summary>
    /// Both name arrays start as a single "*" pattern, so omitting -Name returns every namelist and
    /// omitting -QmgrName matches every queue manager name.
    /// </summary>
    private String[] namelistNames = new String[] {  "*"  };
    private MQQueueManager[] queueManagers = new MQQueueManager[0];
    private String[] queueManagerNames = new String[] { "*" };

    // Namelist Names parameter
    [Parameter(ParameterSetName = "Default")]
    [Parameter(ParameterSetName = "GetQmgr")]
    [Parameter(Position = 0,
      Mandatory = false, //Default to *
      ValueFromPipelineByPropertyName = true,
      ValueFromPipeline = true)]
    [Alias("NamelistName")]
    [ValidateNotNullOrEmpty()]
    public string[] Name
    {
      get { return namelistNames; }
      set { namelistNames = value; }
    }

    // Queue Manager Object as parameter set
    [Parameter(Position = 1,
                Mandatory = false, //Defaults to local connection
                ValueFromPipelineByPropertyName = true,
                ValueFromPipeline = true,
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
                ValueFromPipelineByPropertyName = true,
                ValueFromPipeline = true,
                ParameterSetName = "GetQmgr")]
    [Alias("QueueManagerName")]
    [ValidateNotNullOrEmpty()]
    public string[] QmgrName
    {
      get { return queueManagerNames; }
      set { queueManagerNames = value; }
    }


    protected override void ProcessRecord()
    {
      List<MQNamelist> sl;

      List<MQQueueManager> ql = new List<MQQueueManager>();
      switch (this.ParameterSetName)
      {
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
              ErrorCategory.InvalidOperation,
              null));
          return;
      }

      foreach (MQQueueManager qmgr in ql)
      {
        sl = GetMatchingNamelistsByName(qmgr);
        foreach (MQNamelist n in sl)
        {
          WriteObject(n);
        }
      }
    }
    // Method to get the list of namelist objects which
    // match the specified Namelist name
    private List<MQNamelist> GetMatchingNamelistsByName(MQQueueManager qmgr)
    {
      List<MQNamelist> matchingnamelists = new List<MQNamelist>();
      MQNamelist n;
      // The full name list is fetched once per queue manager and reused for every pattern. An
      // empty result, as returned after a PCF failure, simply matches nothing.
      String[] names = GetNamelistNames(qmgr);


      // Each pattern is tested against every name, so a namelist matched by two patterns, such as
      // "*" and "SYSTEM.*", is built and returned twice.
      foreach (String l in namelistNames)
      {
        WriteDebug(l);
        // Setup a wildcard pattern for the query
        WildcardOptions myOptions = WildcardOptions.IgnoreCase |
          WildcardOptions.CultureInvariant;
        // Matching ignores case and culture. Both the pattern and each returned name are trimmed,
        // so trailing spaces on either side do not block a match.
        WildcardPattern pattern = new WildcardPattern(l.Trim(), myOptions);

        // To ensure there are no supprises, we are forcing an exact match against the strings we retrieve. 
        foreach (String ns in names)
        {
          if (pattern.IsMatch(ns.Trim()) == false)
          {
            WriteDebug("WILDCARD (for "+l.Trim()+") DOES NOT MATCH NAMELIST (" +ns.Trim()+")");
          }
          else
          {
            try
            {
              n = MQNamelistBuilder.CreateNamelist(this, ns.Trim(), qmgr);
              matchingnamelists.Add(n);
            }
            catch (MQException xmqe)
            {
              // A failure to build one namelist is reported as a non-terminating error carrying
              // the MQ reason code, and the loop goes on with the remaining names.
              WriteError(
                new ErrorRecord(
                  new RuntimeException(
                    "WMQ Error " + xmqe.ReasonCode + " accessing "+ns.Trim()+" on "+qmgr.Name.Trim(),
                    xmqe),
                  "Error accessing namelists",
                  ErrorCategory.ReadError,
                  null));
            }
          }
        }
      }
      return matchingnamelists;
    }

    private String[] GetNamelistNames(MQQueueManager qmgr)
    {
      PCFMessageAgent pcfm;
      PCFMessage request;
      PCFMessage[] responses;
      PCFParameter[] pcfParameter;
      ErrorRecord m;
      try
      {
        pcfm = new PCFMessageAgent();
        pcfm.Connect(qmgr.GetConnection(this));
        request = new PCFMessage(MQC.MQCMD_INQUIRE_NAMELIST_NAMES);
        request.AddParameter(MQC.MQCA_NAMELIST_NAME, "*");
        // Disconnect runs in finally, so the PCF agent is released even when Send throws.
        try { responses = pcfm.Send(request, true); }
        finally { pcfm.Disconnect(); }
        // Only the first parameter of the first response is read, and it is cast to the string
        // array of names.
        pcfParameter = responses[0].GetParameters();
        return (String[])pcfParameter[0].GetValue();
      }
      catch (PCFException pe)
      {
        m = new ErrorRecord(
                new RuntimeException(
                  "Failed (" + pe.CompCode +
                  ") due to reason code: " + pe.ReasonCode, pe),
                  "Error accessing namelists on "+qmgr.Name.Trim(),
    			        ErrorCategory.WriteError,
    			        null);
        WriteError(m);
        // On a PCF failure the error is reported and an empty array is returned. That queue
        // manager then contributes no namelists, while the others are still processed.
        return new string[0];
      }
    }
  }
}
