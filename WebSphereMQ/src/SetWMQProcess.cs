/// Subclass of Cmdlet to support the set WMQProcess command

using System;
using System.Data.Common;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// This class implements the set WMQProcess command. It executes a PCF change process command 
  /// against the target queue manager.
  [Cmdlet(VerbsCommon.Set, "WMQProcess", SupportsShouldProcess=true)]
  public class SetWMQProcess : PSCmdlet
  {
    /// This property returns and sets the process names
    [Parameter(Position=0, Mandatory=true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
    [ValidateNotNullOrEmpty()]
    public MQProcess[] Process
    {
      get { return processObjects; }
      set { processObjects = value; }
    }
    /// <summary>
    /// Starts empty; because the parameter is mandatory, binding always replaces it before
    /// ProcessRecord runs.
    /// </summary>
    private MQProcess[] processObjects = new MQProcess[0];

    /// Gets and sets whether the cmdlet passes an object down the pipeline after its execution
    [Parameter]
    public SwitchParameter PassThru
    {
      get { return passThru; }
      set { passThru = value; }
    }
    /// <summary>
    /// PassThru defaults to off, so nothing is written to the pipeline unless it is given.
    /// </summary>
    private SwitchParameter passThru = false;
    
    /// This property determines weather confirmation should be sought before this
    /// cmdlet executes. If true, the cmdlet acts without seeking confirmation.
    [Parameter]
    public SwitchParameter Force
    {
      get { return force; }
      set { force = value; }
    }
    /// <summary>
    /// When set, this.Forced(Force) short-circuits ShouldProcess in ModifyProcessField, so no
    /// confirmation is sought.
    /// </summary>
    private SwitchParameter force = false;

    /// Process: ApplId property
    [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
    [Alias(new string[] { "APPLICID", "ApplicationId" })]
    public string[] ApplId
    {
      get { return procpropApplId; }
      set { procpropApplId = value; }
    }
    /// <summary>
    /// Each attribute parameter defaults to an empty array, which means "not supplied";
    /// ModifyProcessField skips empty arrays, and only element 0 of a supplied array is ever used.
    /// </summary>
    private string[] procpropApplId = new string[0];

    /// Process: ApplicationType property
    [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
    [Alias(new string[] { "ApplType" })]
    public MQC.ApplicationTypeTypes[] ApplicationType
    {
      get { return procpropApplType; }
      set { procpropApplType = value; }
    }
    private MQC.ApplicationTypeTypes[] procpropApplType = new MQC.ApplicationTypeTypes[0];

    /// Process: EnvironmentData property
    [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
    [Alias(new string[] { "ENVRDATA" })]
    public string[] EnvironmentData
    {
      get { return procpropEnvData; }
      set { procpropEnvData = value; }
    }
    private string[] procpropEnvData = new string[0];

    /// Process: Description property
    [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
    [Alias(new string[] { "DESCR", "ProcessDesc", "ProcessDescription" })]
    public string[] Description
    {
      get { return procpropDescription; }
      set { procpropDescription = value; }
    }
    private string[] procpropDescription = new string[0];

    /// Process: UserData property
    [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
    public string[] UserData
    {
      get { return procpropUserData; }
      set { procpropUserData = value; }
    }
    private string[] procpropUserData = new string[0];

    /// The main body of the cmdlet.
    protected override void ProcessRecord()
    {
      // For each process the five attributes are tried in a fixed order, each as its own change
      // command with its own confirmation and connection. For example, -Description "a" -UserData
      // "b" sends two commands and asks twice. The local MQProcess field is updated only when
      // ModifyProcessField returns true, that is, when the change was confirmed and sent without a
      // PCFException.
      foreach (MQProcess processObject in processObjects)
      {
        WriteDebug("Modifying " + processObject.Name + " on " + processObject.QueueManager.Name.Trim());
        if (ModifyProcessField(procpropApplId, processObject, MQC.MQCA_APPL_ID)) processObject.ApplId = procpropApplId[0];    // Process object, ApplId property
        // The enum values are converted to ints so that the int overload of ModifyProcessField,
        // and through it the int PCF parameter, is chosen.
        if (ModifyProcessField(Array.ConvertAll(procpropApplType, t => (int)t), processObject, MQC.MQIA_APPL_TYPE)) processObject.ApplicationType = procpropApplType[0];    // Process object, ApplicationType property
        if (ModifyProcessField(procpropEnvData, processObject, MQC.MQCA_ENV_DATA)) processObject.EnvironmentData = procpropEnvData[0];    // Process object, EnvironmentData property
        if (ModifyProcessField(procpropDescription, processObject, MQC.MQCA_PROCESS_DESC)) processObject.Description = procpropDescription[0];    // Process object, Description property
        if (ModifyProcessField(procpropUserData, processObject, MQC.MQCA_USER_DATA)) processObject.UserData = procpropUserData[0];    // Process object, UserData property
        // The object is passed on even if some of its changes were declined or failed, and it
        // carries only the fields that did change.
        if (passThru.ToBool()) WriteObject(processObject);
      }
    }

    /// <summary>
    /// The two overloads differ only in the value's type, which decides whether AddParameter
    /// receives a string or an int.
    /// </summary>
    private bool SendPCFModifyCommand(int id, string newval, string objname, MQQueueManager hostqmgr)
    {
      PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
      return SendPCFRequest(pcfRequest, hostqmgr);
    }
    private bool SendPCFModifyCommand(int id, int newval, string objname, MQQueueManager hostqmgr)
    {
      PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
      return SendPCFRequest(pcfRequest, hostqmgr);
    }
    /// <summary>
    /// Each call opens a new agent connection, sends one request and disconnects, so a process with
    /// three changed attributes connects three times.
    /// </summary>
    private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
    {
      PCFMessageAgent agent = new PCFMessageAgent();
      try
      {
        agent.Connect(hostqmgr.GetConnection(this));
        PCFMessage[] responses = agent.Send(pcfRequest, true);
        // Reading the first response's parameters is the only check made on the reply; the
        // parameters themselves are discarded.
        responses[0].GetParameters();
        return true;
      }
      catch (PCFException pcfe)
      {
        // A failed change is reported and returned as false, so ModifyProcessField returns false
        // and the local object keeps its value.
        ErrorRecord err = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe), "Error accessing processes", ErrorCategory.NotSpecified, null);
        // WriteError is non-terminating, so processing goes on with the next attribute and the
        // next process.
        WriteError(err);
        return false;
      }
      finally
      {
        agent.Disconnect();
      }
    }
    /// <summary>
    /// The command targets the process by name, and the one attribute id and its new value follow
    /// as the second parameter.
    /// </summary>
    private PCFMessage BuildPCFRequest(int id, int newval, string objname)
    {
      PCFMessage request = new PCFMessage(MQC.MQCMD_CHANGE_PROCESS);
      request.AddParameter(MQC.MQCA_PROCESS_NAME, objname);
      request.AddParameter(id, newval);
      return request;
    }
    /// <summary>
    /// Same request as the int overload; only this string version writes a debug message.
    /// </summary>
    private PCFMessage BuildPCFRequest(int id, string newval, string objname)
    {
      WriteDebug("building PCF request message");
      PCFMessage request = new PCFMessage(MQC.MQCMD_CHANGE_PROCESS);
      request.AddParameter(MQC.MQCA_PROCESS_NAME, objname);
      request.AddParameter(id, newval);
      return request;
    }

    /// <summary>
    /// Returns true only when a value was supplied, the change was forced or confirmed, and the
    /// send succeeded. When ShouldProcess is declined or -WhatIf is in effect, it returns false
    /// with nothing sent.
    /// </summary>
    private bool ModifyProcessField(int[] processproperty, MQProcess processobject, int fieldid)
    {
      if (processproperty.Length > 0)
      {
        if (!this.Forced(Force) && !ShouldProcess("Modify " + MQProcess.GetPropertyDescription(fieldid) + " of " + processobject.Name + " on " + processobject.QueueManager.Name.Trim() + " to " + processproperty[0], "Modifying " + MQProcess.GetPropertyDescription(fieldid) + " of " + processobject.Name + " on " + processobject.QueueManager.Name.Trim() + " to " + processproperty[0], "Confirm change to WebSphere MQ object"))
          return false;
        return SendPCFModifyCommand(fieldid, processproperty[0], processobject.Name, processobject.QueueManager);
      }
      // An empty array is not an error, so the field is left unchanged.
      WriteDebug("no values to modify");
      return false;
    }
    /// <summary>
    /// The string counterpart of the int overload above, with the same confirmation and return
    /// rules and one extra debug message.
    /// </summary>
    private bool ModifyProcessField(string[] processproperty, MQProcess processobject, int fieldid)
    {
      if (processproperty.Length > 0)
      {
        WriteDebug("valid process type for property");
        if (!this.Forced(Force) && !ShouldProcess("Modify " + MQProcess.GetPropertyDescription(fieldid) + " of " + processobject.Name + " on " + processobject.QueueManager.Name.Trim() + " to " + processproperty[0], "Modifying " + MQProcess.GetPropertyDescription(fieldid) + " of " + processobject.Name + " on " + processobject.QueueManager.Name.Trim() + " to " + processproperty[0], "Confirm change to WebSphere MQ object"))
          return false;
        return SendPCFModifyCommand(fieldid, processproperty[0], processobject.Name, processobject.QueueManager);
      }
      WriteDebug("no values to modify");
      return false;
    }

  }
}
