/*
 * Stops each MQ service passed in by sending a PCF stop-service command to that service's own
 * queue manager. Each service needs confirmation through ShouldProcess unless Forced(Force)
 * returns true. A failure is written as a non-terminating error, so the later services are still
 * tried. With PassThru, each service stopped without error is written back to the pipeline.
 */
using System;
using System.Collections;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <summary>
  /// This class implements a cmdlet to stop WebSphere MQ services
  /// defined on a Queue Manager.
  /// </summary>
  [Cmdlet(VerbsLifecycle.Stop, "WMQService", SupportsShouldProcess=true)]
  public class StopWMQService : PSCmdlet
  {
    // Define cmdlet specific parameters.
    // These are accessed through the public properties

    private MQService[] serviceObjects = new MQService[] { };
    private SwitchParameter force = new SwitchParameter(false);
    private SwitchParameter passThru = new SwitchParameter(false);

    [Parameter(
        Position = 0,
        Mandatory = true,
        ValueFromPipelineByPropertyName = true,
        ValueFromPipeline = true)]
    [ValidateNotNullOrEmpty()]
    public MQService[] Service
    {
      get { return serviceObjects; }
      set { serviceObjects = value; }
    }//Service

    [Parameter()]
    public SwitchParameter Force
    {
      get { return force; }
      set { force = value; }
    }
    [Parameter()]
    public SwitchParameter PassThru
    {
      get { return passThru; }
      set { passThru = value; }
    }

    protected override void ProcessRecord()
    {
      foreach (MQService s in serviceObjects)
      {
        WriteDebug("Stopping " + s.Name + " on " + s.QueueManager.Name.Trim());
        // The || short-circuits, so ShouldProcess and its prompt run only when Forced(Force)
        // returns false.
        if (this.Forced(Force) ||
            ShouldProcess(
              "Stop " + s.Name + " on " + s.QueueManager.Name.Trim(),
              "Stopping " + s.Name + " on " + s.QueueManager.Name.Trim(),
              "Confirm stopping of WebSphere MQ object"))
        {
          PCFMessageAgent agent = new PCFMessageAgent();
          try
          {
            // A new agent connects for each service, because each service carries its own queue
            // manager. Disconnect in finally releases it both on success and after a PCFException.
            agent.Connect(s.QueueManager.GetConnection(this));
            PCFMessage request = new PCFMessage(CMQCFC.MQCMD_STOP_SERVICE);
            request.AddParameter(CMQC.MQCA_SERVICE_NAME, s.Name);
            PCFMessage[] responses = agent.Send(request, true);
            responses[0].GetParameters();
            // The service is written only after Send has returned, so a failed stop never passes
            // the object on.
            if (passThru.ToBool())
              WriteObject(s);
          }
          catch (PCFException ex)
          {
            // Only PCFException is caught, and the message includes its completion and reason
            // codes. Other exception types leave ProcessRecord after the disconnect.
            ErrorRecord errRecord = new ErrorRecord(new RuntimeException("Failed (" + ex.CompCode + ") stopping " + s.Name + " on " + s.QueueManager.Name.Trim() + " due to reason code: " + ex.ReasonCode, ex), "Error stopping services", ErrorCategory.NotSpecified, null);
            WriteError(errRecord);
          }
          finally
          {
            agent.Disconnect();
          }
        }
      }
    }//ProcessRecord
  }//StopWMQService
}//WebSphereMQ
