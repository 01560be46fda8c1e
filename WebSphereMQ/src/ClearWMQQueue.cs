/*
 * PowerShell cmdlet that empties each queue passed in, by sending a clear-queue PCF command to
 * that queue's queue manager. For each queue, ProcessRecord first gets a go-ahead from Forced or
 * ShouldProcess. It then opens a PCF agent on the queue manager's connection, sends the command
 * and disconnects. An MQException on one queue is written as a non-terminating error, and the loop
 * goes on with the next queue.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <exclude/>
  [Cmdlet(VerbsCommon.Clear, "WMQQueue", SupportsShouldProcess = true)]
  public class ClearWMQQueue : PSCmdlet
  {
    /// <exclude/>
    [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
    [ValidateNotNullOrEmpty()]
    public MQQueue[] Queue
    {
      get { return this.queueObjects; }
      set { this.queueObjects = value; }
    }

    /// <exclude/>
    [Parameter()]
    public SwitchParameter Force
    {
      get { return this.force; }
      set { this.force = value; }
    }

    /// <exclude/>
    protected override void ProcessRecord()
    {
      // ProcessRecord runs once per pipeline record, so this array holds only the queues bound for
      // the current record; with nothing bound it is the empty default and nothing happens.
      foreach (MQQueue queue in this.queueObjects)
      {
        this.WriteDebug("Clearing " + queue.Name + " on " + queue.QueueManager.Name.Trim());
        if (this.Forced(this.force) || this.ShouldProcess(
          "Clear " + queue.Name + " on " + queue.QueueManager.Name.Trim(),
          "Clearing " + queue.Name + " on " + queue.QueueManager.Name.Trim(),
          "Confirm clearing of messages from WebSphere MQ object"))
        {
          // A fresh agent per queue means each clear has its own connection, so a failure on one
          // queue does not affect the next.
          PCFMessageAgent pcfAgent = new PCFMessageAgent();
          try
          {
            // A messaging or PCF exception thrown here or by Send becomes a non-terminating error;
            // the finally block still calls Disconnect.
            pcfAgent.Connect(queue.QueueManager.GetConnection(this));

            PCFMessage request = new PCFMessage(CommandConstants.MQCMD_CLEAR_Q);
            request.AddParameter(CommandConstants.MQCA_Q_NAME, queue.Name);

            PCFMessage[] response = pcfAgent.Send(request, true);
            // The parameters are read but not used; reaching this line without an exception is
            // what counts as success.
            response[0].GetParameters(); //response[0] is the 1st (and presumably only) PCFMessage
          }
          catch (MQException pcfex)
          {
            // The message carries the completion and reason codes from the exception, and the
            // exception is kept as the inner exception; the target object is left null.
            ErrorRecord er = new ErrorRecord(
              new RuntimeException("Failed (" + pcfex.CompCode + ") clearing messages from " + queue.Name + " on " + queue.QueueManager.Name.Trim() + " due to reason code: " + pcfex.ReasonCode, pcfex),
              "Error clearing queues",
              ErrorCategory.NotSpecified,
              null);
            this.WriteError(er);
          }
          finally
          {
            pcfAgent.Disconnect();
          }
        }
      }
    }

    /// <exclude/>
    private MQQueue[] queueObjects = new MQQueue[0];

    private SwitchParameter force = new SwitchParameter(false);
  }
}
