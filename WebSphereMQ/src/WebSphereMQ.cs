/*
 * Three PowerShell cmdlets: one creates service definitions on queue managers, one reads client
 * connection definitions out of XML files, and one lists listeners. The two queue-manager cmdlets
 * share a pattern. The parameter set decides whether queue managers are passed in directly as
 * objects or looked up by name patterns through GetWMQQueueManager. Each queue manager is then
 * contacted through a PCFMessageAgent that is connected, sent one PCF request and disconnected.
 * Caught PCF and MQ failures are written as non-terminating errors, so the remaining queue
 * managers or listeners are still processed.
 */
using System;
using System.Collections;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;
using CMQC = IBM.WMQ.MQC;
using System.Collections.Generic;
using Microsoft.PowerShell.Commands;
using System.IO;
using System.Xml;

namespace WebSphereMQ
{
  /* Construction Commands */
  [CmdletAttribute(VerbsCommon.New, "WMQService", DefaultParameterSetName="GetQmgr",
    SupportsShouldProcess=true)]
  public class NewWMQService : PSCmdlet
  {
    /// <summary>
    /// An empty property array means the option was not given. AddServiceField then falls back to
    /// the Like template for that field, or adds nothing for it.
    /// </summary>
    private string[] serviceNames = new string[] {};
    private MQQueueManager[] queueManagers = new MQQueueManager[] {};
    /// <summary>
    /// With the GetQmgr parameter set and no QmgrName, this single "*" pattern is what is passed to
    /// the queue manager lookup.
    /// </summary>
    private string[] queueManagerNames = new string[] { "*" };
    private SwitchParameter force = new SwitchParameter(false);
    private SwitchParameter replace = new SwitchParameter(false);
    private string[] servpropDescription = new string[] {};
    private MQC.ServiceTypeTypes[] servpropServiceType = new MQC.ServiceTypeTypes[] {};
    private string[] servpropStartArguments = new string[] {};
    private string[] servpropStartCommand = new string[] {};
    private MQC.StartModeTypes[] servpropStartMode = new MQC.StartModeTypes[] { };
    private string[] servpropStderrDestination = new string[] {};
    private string[] servpropStdoutDestination = new string[] {};
    private string[] servpropStopArguments = new string[] {};
    private string[] servpropStopCommand = new string[] {};

    private MQService serviceTemplate = null;

    // Name
    [Parameter(ParameterSetName="GetQmgr")]
    [Parameter(ParameterSetName="Default")]
    [Parameter(Position=0,
      Mandatory=true,
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [ValidateNotNullOrEmpty]
    [Alias(new string[] { "ServiceName" })]
    public string[] Name
    {
      get { return serviceNames; }
      set { serviceNames = value; }
    }

    // Target Queue Manager
    [Parameter(Position=1,
      Mandatory=false,
      ParameterSetName="Default",
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [Alias(new string[] { "QueueManager" })]
    public MQQueueManager[] Qmgr
    {
      get { return queueManagers; }
      set { queueManagers = value; }
    }

    [Parameter(Position=1,
      Mandatory=false,
      ParameterSetName="GetQmgr",
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [Alias(new string[] { "QueueManagerName" })]
    public string[] QmgrName
    {
      get { return queueManagerNames; }
      set { queueManagerNames = value; }
    }

    // Template
    [Parameter(
      ParameterSetName="Default")]
    [Parameter (
      ParameterSetName="GetQmgr")]
    [Parameter(Mandatory=false)]
    [ValidateNotNullOrEmpty]
    [Alias(new string[] { "ServiceModel", "Model" })]
    public MQService Like
    {
      get { return serviceTemplate; }
      set { serviceTemplate = value; }
    }

    // Force
    [Parameter]
    public SwitchParameter Force
    {
      get { return force; }
      set { force = value; }
    }

    // Replace
    [Parameter]
    public SwitchParameter Replace
    {
      get { return replace; }
      set { replace = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false, 
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "ServiceDescription", "ServiceDesc", "DESCR" })]
    public string[] Description
    {
      get { return servpropDescription; }
      set { servpropDescription = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "Type", "SERVTYPE" })]
    public MQC.ServiceTypeTypes[] ServiceType
    {
      get { return servpropServiceType; }
      set { servpropServiceType = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "StartArgs", "STARTARG" })]
    public string[] StartArguments
    {
      get { return servpropStartArguments; }
      set { servpropStartArguments = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false, 
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "STARTCMD" })]
    public string[] StartCommand
    {
      get { return servpropStartCommand; }
      set { servpropStartCommand = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "CONTROL" })]
    public MQC.StartModeTypes[] StartMode
    {
      get { return servpropStartMode; }
      set { servpropStartMode = value; }
    }

    [Parameter(Mandatory=false,
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "STDERR" })]
    public string[] StderrDestination
    {
      get { return servpropStderrDestination; }
      set { servpropStderrDestination = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "STDOUT" })]
    public string[] StdoutDestination
    {
      get { return servpropStdoutDestination; }
      set { servpropStdoutDestination = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false,
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "STOPARG" })]
    public string[] StopArguments
    {
      get { return servpropStopArguments; }
      set { servpropStopArguments = value; }
    }

    [Parameter(Mandatory=false, 
      ValueFromPipeline=false, 
      ValueFromPipelineByPropertyName=false)]
    [Alias(new string[] { "STOPCMD" })]
    public string[] StopCommand
    {
      get { return servpropStopCommand; }
      set { servpropStopCommand = value; }
    }

    /// <summary>
    /// This is held as a one-element array so that the int overload of AddServiceField sends it as
    /// a single integer. Because it is never empty, it never triggers the template fallback.
    /// </summary>
    static int[] setreplace = { CMQC.MQRP_YES };

    /// <summary>
    /// One create request is built per service name and reused for every selected queue manager, so
    /// each queue manager receives the same properties.
    /// </summary>
    protected override void ProcessRecord()
    {
      List<MQQueueManager> myQmgrs;
      switch (ParameterSetName)
      {
        case "Default":
          WriteDebug("using list of qmgrs");
          myQmgrs = new List<MQQueueManager>(queueManagers);
          break;
        case "GetQmgr":
          WriteDebug("getting list of qmgrs");
          myQmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
          break;
        default:
          ThrowTerminatingError(new ErrorRecord(
                new ArgumentException("Bad ParameterSetName"),
                "UnableToAccessQmgrList",
                ErrorCategory.InvalidOperation,
                null));
          // This line is not reached after ThrowTerminatingError, but it lets the compiler treat
          // myQmgrs as assigned on every path that continues.
          return;
      }

      foreach (string myservice in serviceNames)
      {
        // Create the service on all the queue managers
        PCFMessage pcfRequest =
          new PCFMessage(CMQCFC.MQCMD_CREATE_SERVICE);
        pcfRequest.AddParameter(CMQC.MQCA_SERVICE_NAME, myservice);

        // Add properties to the message
        AddServiceField(servpropDescription, CMQC.MQCA_SERVICE_DESC, pcfRequest);
        // The enum arrays are routed through object because C# rejects a direct cast from an enum
        // array to int[]. The runtime then checks the array conversion.
        AddServiceField((int[])(object)servpropServiceType, CMQC.MQIA_SERVICE_TYPE, pcfRequest);
        AddServiceField(servpropStartArguments, CMQC.MQCA_SERVICE_START_ARGS, pcfRequest);
        AddServiceField(servpropStartCommand, CMQC.MQCA_SERVICE_START_COMMAND, pcfRequest);
        AddServiceField((int[])(object)servpropStartMode, CMQC.MQIA_SERVICE_CONTROL, pcfRequest);
        AddServiceField(servpropStderrDestination, CMQC.MQCA_STDERR_DESTINATION, pcfRequest);
        AddServiceField(servpropStdoutDestination, CMQC.MQCA_STDOUT_DESTINATION, pcfRequest);
        AddServiceField(servpropStopArguments, CMQC.MQCA_SERVICE_STOP_ARGS, pcfRequest);
        AddServiceField(servpropStopCommand, CMQC.MQCA_SERVICE_STOP_COMMAND, pcfRequest);
        
        // With Replace, the request also carries the replace flag, which asks the queue manager to
        // replace an existing service of the same name.
        if (replace.ToBool())
        {
          AddServiceField(setreplace, CMQCFC.MQIACF_REPLACE, pcfRequest);
        }

        WriteDebug("number of qmgrs: " + myQmgrs.Count);
        foreach (MQQueueManager qmgr in myQmgrs)
        {
          // With -Force the confirmation prompt is skipped. A declined or -WhatIf answer skips
          // only this queue manager.
          if ( ! this.Forced(Force)
                && ! this.ShouldProcess("Create "
              + myservice + " on " + qmgr.Name.Trim(),
              "Creating "
              + myservice + " on " + qmgr.Name.Trim(),
              "Confirm creation of WebSphere MQ object"))
          {
            continue;
          }

          // A new agent is created for each queue manager, and the finally block disconnects it
          // whether or not the send succeeded. Only a PCFException is caught and reported against
          // this queue manager before the loop moves on. Any other exception propagates out of
          // ProcessRecord.
          PCFMessageAgent qmgrAgent = new PCFMessageAgent();
          try
          {
            qmgrAgent.Connect(qmgr.GetConnection(this));
            // Execute the MQAI command
            PCFMessage[] response = qmgrAgent.Send(pcfRequest);
            response[0].GetParameters();
          }
          catch (PCFException myex)
          {
            WriteError(new ErrorRecord(
                  new RuntimeException("Failed ("
                    + myex.CompCode + ") due to reason code: "
                    + myex.ReasonCode, myex),
                  "Error creating services on "
                    + qmgr.Name.Trim(),
                  ErrorCategory.WriteError, null));
          }
          finally
          {
            qmgrAgent.Disconnect();
          }
        }
      }
    }

    /// <summary>
    /// Explicit values win. An empty array is replaced by the template's values for the same field
    /// id, if a template was given. One value is added as a single string and several as a string
    /// list. With no values and no template, the field is left out of the request.
    /// </summary>
    private void AddServiceField(string[] serviceproperty, int fieldid, PCFMessage pcfRequest)
    {
      if (serviceproperty.Length == 0 && serviceTemplate != null)
      {
        WriteDebug("using template");
        serviceproperty = serviceTemplate.GetStrProperties(fieldid);
      }

      if (serviceproperty.Length == 1)
      {
        pcfRequest.AddParameter(fieldid, serviceproperty[0]);
      } 
      else if (serviceproperty.Length > 1)
      {
        // The array holds more than one string here, so at least one length replaces this starting
        // value.
        int myMaxLen = Int32.MinValue;
        foreach (string ss in serviceproperty)
        {
          if (ss.Length > myMaxLen)
          {
            myMaxLen = ss.Length;
          }
        }
        // For example, a longest entry of 5 gives (5/4+1)*4 = 8. A longest entry of 8 gives
        // (2+1)*4 = 12, so an exact multiple still grows by 4.
        myMaxLen = (myMaxLen / 4 + 1) * 4; // pad up to the next multiple of 4

        WriteDebug("strlength = " + myMaxLen);
        // Pads a copy, so the caller's array, which may be the bound parameter or the
        // template's returned array, is left as given.
        serviceproperty = (string[])serviceproperty.Clone();
        for (int ii=0; ii < serviceproperty.Length; ii++)
        {
          // Every entry is padded with trailing blanks to the same length before the whole array
          // is added as one parameter.
          serviceproperty[ii] = serviceproperty[ii].PadRight(myMaxLen);
        }

        pcfRequest.AddParameter(fieldid, serviceproperty);
      } 
      else
      {
        WriteDebug("no values to modify");
      }
    }

    /// <summary>
    /// This resolves values the same way as the string overload, but for integer fields and with no
    /// padding.
    /// </summary>
    private void AddServiceField(int[] serviceproperty, int fieldid, PCFMessage pcfRequest)
    {
      if (serviceproperty.Length == 0 && serviceTemplate != null)
      {
        WriteDebug("using template");
        serviceproperty = serviceTemplate.GetIntProperties(fieldid);
      }

      if (serviceproperty.Length == 1)
      {
        pcfRequest.AddParameter(fieldid, serviceproperty[0]);
      } 
      else if (serviceproperty.Length > 1)
      {
        pcfRequest.AddParameter(fieldid, serviceproperty);
      } 
      else
      {
        WriteDebug("no values to modify");
      }
    }
  }

  /* Import Commands */
  [Cmdlet("Import", "WMQQmgrConnDef")]
  public class ImportWMQQmgrConnDef : PSCmdlet
  {
    private string[] filePath = new string[] {};

    // Name of file to import
    [ValidateNotNullOrEmpty]
    [Parameter(Position=0, Mandatory=true,
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    public string[] Path
    {
      get { return filePath; }
      set { filePath = value; }
    }

    /// <summary>
    /// A file that does not exist is skipped without any error. Each matching element becomes one
    /// MQQmgrConnDef, written to the pipeline as soon as it is read.
    /// </summary>
    protected override void ProcessRecord()
    {
      foreach (string myfile in filePath)
      {
        if (File.Exists(myfile))
        {
          using XmlTextReader myreader = new XmlTextReader(myfile);
          // With no resolver, external resources referenced by the document are not fetched while
          // it is read.
          myreader.XmlResolver = null;
          while (myreader.Read())
          {
            // GetAttribute returns null when the attribute is absent, so a QueueManagerHandle
            // element without connnectionType is skipped. The attribute name is matched exactly
            // as spelled.
            if (myreader.NodeType == XmlNodeType.Element
                  && myreader.LocalName.Equals("QueueManagerHandle")
                  && "2".Equals(myreader.GetAttribute("connnectionType")))
            {
              MQQmgrConnDef QmgrDef = new MQQmgrConnDef();
              // 2 = Client Connection
              QmgrDef.Name = myreader.GetAttribute("name");
              QmgrDef.Channel = myreader.GetAttribute("channel");
              // connName is split as host(port). For abc(1414), IndexOf finds 3 and Hostname
              // becomes abc. The remainder (1414) loses its first and last characters, and 1414 is
              // parsed. A value without "(" makes Substring throw, and a non-numeric port makes
              // Int32.Parse throw; neither exception is caught here.
              string mystr = myreader.GetAttribute("connName");
              QmgrDef.Hostname = mystr.Substring(0,mystr.IndexOf("("));
              mystr = mystr.Substring(mystr.IndexOf("("));
              mystr = mystr.Substring(1,mystr.Length - 2);
              QmgrDef.Port = Int32.Parse(mystr);
              WriteObject(QmgrDef);
            }
          }
        }
      }
    }
  }

  /* Display Commands */
  [Cmdlet("Get", "WMQListener", DefaultParameterSetName="GetQmgr")]
  public class GetWMQListener : PSCmdlet
  {
    /// <summary>
    /// The "*" default makes the cmdlet return every listener when no Name is given.
    /// </summary>
    private string[] listenerNames = new string[] {"*"};
    private MQQueueManager[] queueManagers = new MQQueueManager[] {};
    private string[] queueManagerNames = new string[] { "*" };

    [ValidateNotNullOrEmpty]
    [Parameter(ParameterSetName="Default")]
    [Parameter(ParameterSetName="GetQmgr")]
    [Parameter(Position=0, Mandatory=false,
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [Alias(new string[] { "ListenerName" })]
    public string[] Name
    {
      get { return listenerNames; }
      set { listenerNames = value; }
    }

    [ValidateNotNullOrEmpty]
    [Parameter(Position=1, Mandatory=false,
      ParameterSetName="Default",
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [Alias(new string[] { "QueueManager" })]
    public MQQueueManager[] Qmgr
    {
      get { return queueManagers; }
      set { queueManagers = value; }
    }

    [ValidateNotNullOrEmpty]
    [Parameter(Position=1, Mandatory=false,
      ParameterSetName="GetQmgr",
      ValueFromPipeline=true,
      ValueFromPipelineByPropertyName=true)]
    [Alias(new string[] { "QueueManagerName" })]
    public string[] QmgrName
    {
      get { return queueManagerNames; }
      set { queueManagerNames = value; }
    }

    /// <summary>
    /// Queue managers are resolved as in NewWMQService. Then every matching listener of each queue
    /// manager is written to the pipeline in turn.
    /// </summary>
    protected override void ProcessRecord()
    {
      List<MQQueueManager> myQmgrs;

      switch (ParameterSetName)
      {
        case "Default":
          myQmgrs = new List<MQQueueManager>(queueManagers);
          break;
        case "GetQmgr":
          myQmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
          break;
        default:
          ThrowTerminatingError(new ErrorRecord(
                new ArgumentException("Bad ParameterSetName"),
                "UnableToAccessQmgrList",
                ErrorCategory.InvalidOperation,
                null));
          return;
      }
      foreach (MQQueueManager qmgr in myQmgrs)
      {
        List<MQListener> myobjects = GetMatchingListenersByName(qmgr);
        foreach (MQListener listener in myobjects)
        {
          WriteObject(listener);
        }
      }
    }

    /// <summary>
    /// The queue manager's listener names are fetched once, and every name is tested against each
    /// pattern, ignoring case. A name that matches two patterns is built and returned twice. Every
    /// match costs a separate inquiry through MQListenerBuilder. An MQException for one listener is
    /// reported, and the remaining listeners are still processed.
    /// </summary>
    private List<MQListener> GetMatchingListenersByName(MQQueueManager qmgr)
    {
      List<MQListener> returnVal = new List<MQListener>();

      MQListener mylistener;
      string[] qmgrListener = GetListenerNames(qmgr);

      foreach (string ss in listenerNames)
      {
        WildcardOptions noCaseWildCard = WildcardOptions.IgnoreCase
                                        | WildcardOptions.CultureInvariant;
        WildcardPattern wp = new WildcardPattern(ss.Trim(), noCaseWildCard);

        foreach (string s in qmgrListener)
        {
          if ( ! wp.IsMatch(s.Trim()))
          {
            WriteDebug("WILDCARD (for "
                        + ss.Trim()
                        + ") DOES NOT MATCH LISTENER ("
                        + s.Trim()
                        + ")");
            continue;
          }
          
          try
          {
            mylistener = MQListenerBuilder.CreateListener(this, s.Trim(), qmgr);
            returnVal.Add(mylistener);
          }
          catch (MQException myex)
          {
            WriteError(new ErrorRecord(
                new RuntimeException("WMQ Error "
                    + myex.ReasonCode
                    + " accessing " + s.Trim() + " on "
                    + qmgr.Name.Trim(), myex),
                "Error accessing listeners",
                ErrorCategory.ObjectNotFound, null));
          }
        }
      }
      
      return returnVal;
    }

    /// <summary>
    /// A single wildcard inquiry asks only for the name attribute, and each reply message carries
    /// one listener whose name is trimmed. A PCFException while connecting or sending is reported
    /// and yields an empty array, so that queue manager contributes no listeners.
    /// </summary>
    private string[] GetListenerNames(MQQueueManager qmgr)
    {
      List<string> qmgrListeners = new List<string>();

      try
      {
        PCFMessageAgent qmgrAgent = new PCFMessageAgent();
        qmgrAgent.Connect(qmgr.GetConnection(this));
        PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_INQUIRE_LISTENER);
        pcfRequest.AddParameter(CMQC.MQCACH_LISTENER_NAME, "*");
        pcfRequest.AddParameter(CMQCFC.MQIACF_LISTENER_ATTRS,
                                new int[] { CMQC.MQCACH_LISTENER_NAME });

        // Execute the MQAI command
        PCFMessage[] response;
        // Disconnect runs even if Send throws, before the outer catch handles the exception.
        try { response = qmgrAgent.Send(pcfRequest); }
        finally { qmgrAgent.Disconnect(); }

        foreach (PCFMessage msg in response)
        {
          qmgrListeners.Add(msg.GetStringParameterValue(CMQC.MQCACH_LISTENER_NAME).Trim());
        }
      }
      catch (PCFException myex)
      {
        WriteError(new ErrorRecord(
              new RuntimeException("Failed ("
                + myex.CompCode + ") due to reason code: "
                + myex.ReasonCode, myex),
              "Error accessing listeners on "
                + qmgr.Name.Trim(),
              ErrorCategory.WriteError, null));
        return new string[] {};
      }

      return qmgrListeners.ToArray();
    }
  }
}
