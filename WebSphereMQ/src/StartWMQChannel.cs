/*
 * Cmdlet that starts each channel passed in, by sending a start-channel PCF command to the
 * channel's queue manager. With -PassThru it writes the channel back to the pipeline. Each channel
 * gets its own PCF agent, which is connected, used and disconnected around a single request. A
 * PCFException becomes a non-terminating error, so the channels after it are still tried.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <exclude/>
  [Cmdlet(VerbsLifecycle.Start, "WMQChannel", SupportsShouldProcess = true)]
  public class StartWMQChannel : PSCmdlet
  {
    /// <exclude/>
    [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
    [ValidateNotNullOrEmpty()]
    public MQChannel[] Channel
    {
      get { return this.channelObjects; }
      set { this.channelObjects = value; }
    }

    /// <exclude/>
    [Parameter()]
    public SwitchParameter Force
    {
      get { return this.force; }
      set { this.force = value; }
    }

    /// <exclude/>
    [Parameter()]
    public SwitchParameter PassThru
    {
      get { return this.passThru; }
      set { this.passThru = value; }
    }

    /// <exclude/>
    protected override void ProcessRecord()
    {
      // The array holds the channels bound for the current pipeline record; the empty default
      // means no work when nothing is bound.
      foreach (MQChannel channel in this.channelObjects)
      {
        this.WriteDebug("Starting " + channel.Name + " on " + channel.QueueManager.Name.Trim());
        // With -Force the prompt is skipped and the start command is sent straight away, unless
        // -WhatIf asks only for a preview.
        if (this.Forced(this.force) || this.ShouldProcess(
          "Start " + channel.Name + " on " + channel.QueueManager.Name.Trim(),
          "Starting " + channel.Name + " on " + channel.QueueManager.Name.Trim(),
          "Confirm starting of WebSphere MQ object"))
        {
          // A new agent per channel keeps one failed connection from affecting the rest.
          PCFMessageAgent pcfAgent = new PCFMessageAgent();
          try
          {
            pcfAgent.Connect(channel.QueueManager.GetConnection(this));

            PCFMessage request = new PCFMessage(CommandConstants.MQCMD_START_CHANNEL);
            request.AddParameter(CommandConstants.MQCACH_CHANNEL_NAME, channel.Name);

            PCFMessage[] response = pcfAgent.Send(request, true);
            response[0].GetParameters(); //response[0] is the 1st (and presumably only) PCFMessage

            // The channel is written only after Send returned without throwing, so a channel whose
            // start failed is never passed down the pipeline.
            if (this.passThru)
              this.WriteObject(channel);
          }
          catch (PCFException pcfex)
          {
            // The message carries the completion and reason codes, and the exception is kept as
            // the inner exception; the error has no target object.
            ErrorRecord er = new ErrorRecord(
              new RuntimeException("Failed (" + pcfex.CompCode + ") starting " + channel.Name + " on " + channel.QueueManager.Name.Trim() + " due to reason code: " + pcfex.ReasonCode, pcfex),
              "Error starting channels",
              ErrorCategory.NotSpecified,
              null);
            this.WriteError(er);
          }
          finally
          {
            // Runs on success and after a caught PCFException alike, so each agent is closed
            // before the next channel.
            pcfAgent.Disconnect();
          }
        }
      }
    }

    /// <exclude/>
    private MQChannel[] channelObjects = new MQChannel[0];

    /// <summary>
    /// Off unless -Force is given.
    /// </summary>
    private SwitchParameter force = new SwitchParameter(false);

    /// <summary>
    /// Off by default, so the cmdlet writes nothing to the pipeline unless -PassThru is given.
    /// </summary>
    private SwitchParameter passThru = new SwitchParameter(false);
  }
}
