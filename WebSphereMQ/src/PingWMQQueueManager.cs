/*
 * Pings each given or piped queue manager with a PCF ping command, asking for confirmation through
 * ShouldProcess unless Forced reports true for the Force switch. Each queue manager gets its own
 * agent connection. A PCF failure on one is written as a non-terminating error, so the loop goes
 * on to the next.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	/// <summary>
	/// <para type="description">The Ping Queue Manager cmdlet</para>
	/// </summary>
	[Cmdlet(VerbsDiagnostic.Ping, "WMQQueueManager", SupportsShouldProcess = true)]
	public class PingWMQQueueManager : PSCmdlet
	{

		private MQQueueManager[] queuemanagerObjects = new MQQueueManager[0];
	    
		private SwitchParameter force = new SwitchParameter(false);
		private SwitchParameter passThru = new SwitchParameter(false);

        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
		public MQQueueManager[] QueueManager
		{
			get { return queuemanagerObjects;}
			set { queuemanagerObjects = value;}
		}

		[Parameter]
		public SwitchParameter Force
		{
			get { return force; }
			set { force = value; }
		}

		[Parameter]
		public SwitchParameter PassThru
		{
			get { return passThru; }
			set { passThru = value; }
		}

		protected override void ProcessRecord()
		{
			foreach (MQQueueManager mqmgr in queuemanagerObjects)
			{
				WriteDebug("Pinging " + mqmgr.Name.Trim()); // Trim off the padded white space

				// Because of the short-circuit, ShouldProcess is not called and no prompt appears
				// when Forced returns true.
				if (this.Forced(Force) || ShouldProcess("Ping " + mqmgr.Name.Trim(), "Pinging " + mqmgr.Name.Trim(), "Confirm pinging of WebSphere MQ object"))
				{
				    PCFMessageAgent agent = new PCFMessageAgent();
				    try
				    {
				        agent.Connect(mqmgr.GetConnection(this));

				        PCFMessage request = new PCFMessage(IBM.WMQ.MQC.MQCMD_PING_Q_MGR);
				        PCFMessage[] pcfResponse = agent.Send(request, true);
				        pcfResponse[0].GetParameters();

				        // The completion text is written before the optional pass-through, so with
				        // PassThru each queue manager yields a string and then the object.
				        WriteObject("Ping WebSphere MQ Queue Manager command complete");
				        agent.Disconnect();

				        if (passThru.ToBool()) WriteObject(mqmgr);
				    }
				    catch (PCFException ex)
				    {
				        ErrorRecord errorRecord = new ErrorRecord(
				            new RuntimeException("Failed (" + ex.CompCode + ") pinging " + mqmgr.Name +
				                                    " due to reason code: " + ex.ReasonCode, ex),
				            "Error pinging queue managers", ErrorCategory.NotSpecified, null);
				        WriteError(errorRecord);
				    }
				    finally
				    {
				        // Runs on success and on failure, so the agent is released even when Send
				        // throws.
				        agent.Disconnect();
				    }
				}
			}
		}
	}
}
