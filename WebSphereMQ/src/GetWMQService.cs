/*
 * Implements the Get-WMQService cmdlet, which writes an MQService object for each service
 * definition whose name matches a wildcard pattern in Name. The queue managers come either from
 * the Qmgr objects passed in or from GetWMQQueueManager.GetMatchingQmgrsByName applied to
 * QmgrName. For each one, GetServiceNames collects the service names over a PCF inquiry,
 * GetMatchingServicesByName filters them by pattern and builds the objects through
 * MQServiceBuilder, and ProcessRecord writes them to the pipeline. PCF and per-service MQ failures
 * are written as non-terminating errors.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet("Get", "WMQService", DefaultParameterSetName="GetQmgr")]
    public class GetWMQService : PSCmdlet
    {
		#region Command Line Parameters

		[Parameter(ParameterSetName="GetQmgr")] 
		[Parameter(ParameterSetName="Default")] 
		[Parameter(Position = 0, Mandatory=false,  ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)] 
		[ValidateNotNullOrEmpty()]
		[Alias("ServiceName")] 
		public string[] Name
		{
			get {return serviceNames;}
			set {serviceNames = value;}
		}

		[Parameter(Position = 1, Mandatory=false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true, ParameterSetName="Default")]
		[ValidateNotNullOrEmpty()]
		[Alias("QueueManager")]
		public MQQueueManager[] Qmgr
    	{
        	get {return queueManagers;}
        	set {queueManagers = value;}
    	}

		[Parameter(Position = 1, Mandatory=false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true, ParameterSetName="GetQmgr")]
		[ValidateNotNullOrEmpty()]
		[Alias("QueueManagerName")]
		public string[] QmgrName
        {
                get {return queueManagerNames;}
                set {queueManagerNames = value;}
        }

		#endregion
		/// <summary>
		/// Runs once per pipeline input; with nothing bound, the "*" defaults select every service
		/// on every queue manager matched by "*".
		/// </summary>
		protected override void ProcessRecord()
        {
			List<MQQueueManager> qmgrs;
			switch (ParameterSetName){
			  case "Default":
				// With no Qmgr bound, queueManagers is an empty array and the loop below writes
				// nothing.
				qmgrs = new List<MQQueueManager>(queueManagers);
				break;
			  case "GetQmgr":
				qmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
				break;
			  default:
				this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
				return; //unreachable piece of code
			}


			foreach (MQQueueManager qmgr in qmgrs){
				List<MQService> services = GetMatchingServicesByName(qmgr);
				foreach (MQService service in services){
					WriteObject(service);
				}
			}
        }

        #region Private Methods

        private List<MQService> GetMatchingServicesByName(MQQueueManager qmgr){
            List<MQService> matchingServices = new List<MQService>();
			MQService aService;
			// Names are fetched once per queue manager and reused for every pattern.
			string[] serviceNamesOnQmgr = GetServiceNames(qmgr);

			// A service matched by several patterns is built once per pattern, so Name = "S*","*"
			// outputs a service named S1 twice.
			foreach (string sNamePattern in serviceNames){
				// No IgnoreCase option is set, so matching is case-sensitive; pattern and name are
				// both trimmed first.
				WildcardOptions WildcardServiceNameOptions = WildcardOptions.Compiled;
				WildcardPattern WildcardServiceName = new WildcardPattern(sNamePattern.Trim(), WildcardServiceNameOptions);

				foreach (string sName in serviceNamesOnQmgr)
				{
					if (!WildcardServiceName.IsMatch(sName.Trim()))
					{
						WriteDebug("WILDCARD (for " + sNamePattern.Trim() + ") DOES NOT MATCH SERVICE (" + sName.Trim() + ")");
						continue;
					}

					try{
						aService = MQServiceBuilder.CreateService(this, sName.Trim(), qmgr);
						matchingServices.Add(aService);
					}
					catch (MQException mqe){
						WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqe.ReasonCode + " accessing " + sName.Trim() + " on " + qmgr.Name.Trim(), mqe), "Error accessing services", ErrorCategory.ObjectNotFound, null));
					}
				}
			}
            return matchingServices;
        }

        private string[] GetServiceNames(MQQueueManager qmgr)
        {
			List<string> serviceNamesOnQmgr = new List<string>();
			try
			{
				PCFMessageAgent agent = new PCFMessageAgent();
				agent.Connect(qmgr.GetConnection(this));
				PCFMessage request = new PCFMessage(CMQCFC.MQCMD_INQUIRE_SERVICE);
				request.AddParameter(CMQC.MQCA_SERVICE_NAME, "*");
				// Restricting the returned attributes to the service name keeps each reply to the
				// single value read below.
				request.AddParameter(CMQCFC.MQIACF_SERVICE_ATTRS, new int[] {CMQC.MQCA_SERVICE_NAME});
				PCFMessage[] response;
				// The finally disconnects the agent even if Send throws.
				try { response = agent.Send(request, true); }
				finally { agent.Disconnect(); }

				// Each response message describes one service, so names are gathered one per
				// message and trimmed.
				foreach (PCFMessage r in response){
					serviceNamesOnQmgr.Add(r.GetStringParameterValue(CMQC.MQCA_SERVICE_NAME).Trim());
				}
			}
            catch (PCFException pcfe){
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe), "Error accessing services on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                WriteError(er);
				// Returning an empty array skips this queue manager rather than ending the cmdlet;
				// other exception types still propagate.
				return new string[] { }; 
            }
			return serviceNamesOnQmgr.ToArray();
		}
        #endregion
		#region Private Member Vars

		private string[] serviceNames = new string[] { "*" };
		private MQQueueManager[] queueManagers = new MQQueueManager[] { };
		private string[] queueManagerNames = new string[] {"*"};
		#endregion

	}
}
