/*
 * A PowerShell cmdlet that deletes each subscription object passed to it by sending one PCF
 * delete-subscription command to that subscription's own queue manager. Each deletion asks for
 * confirmation through ShouldProcess unless Forced accepts Force. A PCFException is reported as a
 * non-terminating error, so the loop goes on to the remaining subscriptions.
 */
namespace WebSphereMQ {
	using System;
	using System.Management.Automation;
	using IBM.WMQ;
	using IBM.WMQ.PCF;
	
	/// <summary>
	/// Deletes subscriptions
	/// </summary>
	[System.Management.Automation.Cmdlet("Remove", "WMQSub", SupportsShouldProcess=true)]
	public class RemoveWMQSub : PSCmdlet	{

		#region Parameters
		/// <summary>
		/// <para type="description">The subscription objects to delete</para>
		/// </summary>
		[Parameter (Position=0, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)]
		[ValidateNotNullOrEmpty]
		public MQSub[] Sub {
			get {return (this.subObjects); }
			set {this.subObjects = value; }
		}
		private MQSub[] subObjects = new MQSub[0];
		/// <summary>
		/// <para type="description">Execute command without prompting</para>
		/// </summary>
		[Parameter]
		public SwitchParameter Force {
			get {return(this.force) ;}
			set {this.force = value; }
		}
		private SwitchParameter force = new SwitchParameter(false) ;
		#endregion
		
		#region Internal Methods
		/// <summary>
		/// The main processing loop for the Cmdlet
		/// </summary>
		protected override void ProcessRecord() {
			foreach (MQSub subobject in subObjects) {
				string qmgrName = subobject.QueueManager.Name.Trim();
				WriteDebug ("Deleting " + subobject.SubName + " from " + qmgrName);
				// Because of the short-circuit ||, ShouldProcess is not called at all when Forced
				// returns true.
				if (this.Forced(this.Force) ||
				    ShouldProcess("Delete " + subobject.SubName + " from " + qmgrName,
				                  "Deleting " + subobject.SubName + " from " + qmgrName,
				                  "Confirm deletion of WebSphere MQ object")) {
					// A new agent is created for each subscription, and the finally block
					// disconnects it whether the command succeeds or throws.
					PCFMessageAgent AdminAgent = new PCFMessageAgent();
					try {
						AdminAgent.Connect(subobject.QueueManager.GetConnection(this));
						PCFMessage requestPCF = new PCFMessage(MQC.MQCMD_DELETE_SUBSCRIPTION);
						requestPCF.AddParameter(MQC.MQCACF_SUB_NAME, subobject.SubName);
						PCFMessage[] responsePCF = AdminAgent.Send(requestPCF, true);
						responsePCF[0].GetParameters();
					}
					catch (PCFException e) {
						// The error text carries the completion and reason codes; WriteError
						// leaves the cmdlet running so later subscriptions are still tried.
						ErrorRecord er = new ErrorRecord (new RuntimeException
						                                  ("Failed (" + e.CompCode + ") deleting " + subobject.SubName +
						                                   " from " + subobject.QueueManager.Name.Trim() +
						                                   " due to reason code: " + e.ReasonCode, e),
						                                  "Error deleting subscription", ErrorCategory.NotSpecified, null);
						WriteError(er);
					} finally {
						AdminAgent.Disconnect();
					}
				}
			}
		}
		#endregion
	}
}
