/// Subclass of Cmdlet to support the start WMQListener command

using System;
using System.Data.Common;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// This class implements the start WMQListener command. It sends a PCF start listener
  /// command to the target queue manager.
  [Cmdlet(VerbsLifecycle.Start, "WMQListener", SupportsShouldProcess=true)]
  public class StartWMQListener : PSCmdlet
  {
    /// This property returns and sets the listener names
    [Parameter(Position=0, Mandatory=true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
    [ValidateNotNullOrEmpty()]
    public MQListener[] Listener
    {
      get { return listenerObjects; }
      set { listenerObjects = value; }
    }
    private MQListener[] listenerObjects = new MQListener[0];

    /// This property determines weather confirmation should be sought before this
    /// cmdlet executes. If true, the cmdlet acts without seeking confirmation.
    [Parameter]
    public SwitchParameter Force
    {
      get { return force; }
      set { force = value; }
    }
    private SwitchParameter force = false;

    /// Gets and sets whether the cmdlet passes an object down the pipeline after its execution
    [Parameter]
    public SwitchParameter PassThru
    {
      get { return passThru; }
      set { passThru = value; }
    }
    private SwitchParameter passThru = false;

    /// The main body of the cmdlet.
    protected override void ProcessRecord()
    {
      // Each listener gets its own confirmation, connection and error, so one failure does not
      // stop the others.
      foreach (MQListener listenerObject in listenerObjects)
      {
        WriteDebug("Starting " + listenerObject.Name + " on " + listenerObject.QueueManager.Name.Trim());
        // Force skips the prompt but not -WhatIf; declining skips only this listener.
        if (this.Forced(Force) || ShouldProcess("Start " + listenerObject.Name + " on " + listenerObject.QueueManager.Name.Trim(), "Starting " + listenerObject.Name + " on " + listenerObject.QueueManager.Name.Trim(), "Confirm starting of WebSphere MQ object"))
        {
          // Created outside the try so that the finally block can always disconnect it.
          PCFMessageAgent agent = new PCFMessageAgent();
          try
          {
            agent.Connect(listenerObject.QueueManager.GetConnection(this));
            PCFMessage request = new PCFMessage(MQC.MQCMD_START_CHANNEL_LISTENER);
            request.AddParameter(MQC.MQCACH_LISTENER_NAME, listenerObject.Name);
            PCFMessage[] responses = agent.Send(request, true);
            // The response is read only so a failing reply surfaces here; success is judged by the
            // absence of a PCFException.
            responses[0].GetParameters();
            // The listener is passed on only after the start command succeeds; on failure the
            // catch runs and nothing is written.
            if (passThru.ToBool()) WriteObject(listenerObject);
          }
          catch (PCFException pcfe)
          {
            // The failure is reported as a non-terminating error carrying the completion and
            // reason codes, and the loop goes on to the next listener.
            ErrorRecord err = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") starting " + listenerObject.Name + " on " + listenerObject.QueueManager.Name.Trim() + " due to reason code: " + pcfe.ReasonCode, pcfe), "Error starting listeners", ErrorCategory.NotSpecified, null);
            WriteError(err);
          }
          finally
          {
            // Disconnect also runs when Connect itself failed, and an exception from it is not
            // caught here.
            agent.Disconnect();
          }
        }
      }
    }

  }
}
