/*
 * Deletes each namelist passed in or piped in from the queue manager that owns it, sending one PCF
 * delete-namelist command per namelist over a fresh agent connection. Confirmation goes through
 * ShouldProcess, so -WhatIf and -Confirm apply. A PCF failure on one namelist is written as a
 * non-terminating error, and processing moves on to the next namelist.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  [Cmdlet (VerbsCommon.Remove, "WMQNamelist", SupportsShouldProcess = true)]
  public class RemoveWMQNamelist : PSCmdlet
  {
    private MQNamelist[] namelistObjects = new MQNamelist[0];

    [Parameter (Position = 0, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, Mandatory = true)]
    [ValidateNotNullOrEmpty]
    public MQNamelist[] Namelist
    {
      get { return namelistObjects; }
      set { namelistObjects = value; }
    }

    private SwitchParameter force = new SwitchParameter(false);

    [Parameter]
    public SwitchParameter Force
    {
      get { return force; }
      set { force = value; }
    }

    /// <summary>
    /// Runs once per pipeline input, with Namelist bound to that input's value.
    /// </summary>
    protected override void ProcessRecord()
    {
      foreach (MQNamelist namelist in namelistObjects)
      {
        WriteDebug("Deleting " + namelist.Name + " from " + namelist.QueueManager.Name.Trim());
        // Force skips the confirmation prompt; -WhatIf still only previews.
        if (this.Forced(Force) || ShouldProcess("Delete " + namelist.Name + " from "  + namelist.QueueManager.Name.Trim(), "Deleting " + namelist.Name + " from "  + namelist.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
        {
          PCFMessageAgent pcfAgent = new PCFMessageAgent();
          try
          {
            // The connection comes from the namelist's own queue manager object, which is given
            // this cmdlet as context.
            pcfAgent.Connect(namelist.QueueManager.GetConnection(this));
            PCFMessage pcfCmd = new PCFMessage(CMQCFC.MQCMD_DELETE_NAMELIST);
            pcfCmd.AddParameter(CMQC.MQCA_NAMELIST_NAME, namelist.Name);
            PCFMessage[] pcfResponse = pcfAgent.Send(pcfCmd, true);
            // Reads the parameters of the first reply; the result is not kept.
            pcfResponse[0].GetParameters();
          }
          catch (PCFException pcfE)
          {
            ErrorRecord error = new ErrorRecord(new RuntimeException("Failed (" + pcfE.CompCode + ") deleting " + namelist.Name + " from " + namelist.QueueManager.Name.Trim() + " due to reason code: " + pcfE.ReasonCode, pcfE), "Error deleting namelists", ErrorCategory.NotSpecified, null);
            // WriteError does not stop the cmdlet, so the loop continues with the remaining
            // namelists.
            WriteError(error);
          }
          finally
          {
            // Runs whether the delete succeeded or threw, so each namelist's connection is closed
            // before the next one is opened.
            pcfAgent.Disconnect();
          }
        }
      }
    }
  }
}
