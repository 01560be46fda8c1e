/*
 * Implements the Get-WMQProcess cmdlet, which writes an MQProcess object for each process
 * definition whose name matches a wildcard pattern in Name. ProcessRecord takes its queue managers
 * either from the Qmgr objects passed in or from GetWMQQueueManager.GetMatchingQmgrsByName applied
 * to QmgrName. For each queue manager, GetProcessNames lists the names over PCF and
 * GetMatchingProcessesByName filters them and builds the objects through MQProcessBuilder.
 * Failures are written as non-terminating errors, so the rest of the objects are still output.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet("Get", "WMQProcess", DefaultParameterSetName="GetQmgr")]
    public class GetWMQProcess : PSCmdlet
    {
		#region Command Line Parameters

		[Parameter(ParameterSetName="GetQmgr")] 
		[Parameter(Position = 0, Mandatory=false,  ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)] 
		[Parameter(ParameterSetName="Default")] 
		[ValidateNotNullOrEmpty()]
		[Alias("ProcessName")] 
		public string[] Name
		{
			get {return processNames;}
			set {processNames = value;}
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
		/// Runs once per pipeline input; with nothing bound, the "*" field defaults select every
		/// process on the queue managers matched by "*".
		/// </summary>
		protected override void ProcessRecord()
        {
			List<MQQueueManager> qmgrs;
			switch (ParameterSetName){
			  case "Default":
				// In the Default set with no Qmgr bound, queueManagers stays an empty array, so
				// nothing is written.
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
				List<MQProcess> processes = GetMatchingProcessesByName(qmgr);
				foreach (MQProcess process in processes){
					WriteObject(process);
				}
			}
        }

        #region Private Methods

        private List<MQProcess> GetMatchingProcessesByName(MQQueueManager qmgr){
            List<MQProcess> matchingProcesses = new List<MQProcess>();
			MQProcess aProcess;
			// The full name list is fetched once per queue manager and reused for every pattern.
			string[] processNamesOnQmgr = GetProcessNames(qmgr);

			// A name matched by several patterns is built and added once per pattern, so Name =
			// "SYSTEM.*","*" returns a process named SYSTEM.A twice.
			foreach (string pNamePattern in processNames){
				// Without IgnoreCase the match is case-sensitive; trimming both pattern and name
				// keeps blank padding from blocking a match.
				WildcardOptions WildcardProcessNameOptions = WildcardOptions.Compiled;
				WildcardPattern WildcardProcessName = new WildcardPattern(pNamePattern.Trim(), WildcardProcessNameOptions);

				foreach (string pName in processNamesOnQmgr)
				{
					if (!WildcardProcessName.IsMatch(pName.Trim()))
					{
						WriteDebug("WILDCARD (for " + pNamePattern.Trim() + ") DOES NOT MATCH PROCESS (" + pName.Trim() + ")");
						continue;
					}

					try{
						aProcess = MQProcessBuilder.CreateProcess(this, pName.Trim(), qmgr);
						matchingProcesses.Add(aProcess);
					}
					catch (MQException mqe){
						WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqe.ReasonCode + " accessing " + pName.Trim() + " on " + qmgr.Name.Trim(), mqe), "Error accessing processes", ErrorCategory.ObjectNotFound, null));
					}
				}
			}
            return matchingProcesses;
        }

        private string[] GetProcessNames(MQQueueManager qmgr)
        {
			try
			{
				PCFMessageAgent agent = new PCFMessageAgent();
				agent.Connect(qmgr.GetConnection(this));
				PCFMessage request = new PCFMessage(CMQCFC.MQCMD_INQUIRE_PROCESS_NAMES);
				request.AddParameter(CMQC.MQCA_PROCESS_NAME, "*");
				PCFMessage[] response;
				// The finally disconnects the agent even when Send throws.
				try { response = agent.Send(request, true); }
				finally { agent.Disconnect(); }
				// Only the first parameter of the first response message is read, as the array of
				// every process name.
				PCFParameter[] responseItems = response[0].GetParameters(); 
				return (string[])responseItems[0].GetValue();
			}
            catch (PCFException pcfe){
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe), "Error accessing processes on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                WriteError(er);
				// The empty array makes this queue manager yield no processes instead of stopping
				// the cmdlet; exceptions other than PCFException still propagate.
				return new string[] { }; 
            }
		}
        #endregion
		#region Private Member Vars

		private string[] processNames = new string[] { "*" };
		private MQQueueManager[] queueManagers = new MQQueueManager[] { };
		private string[] queueManagerNames = new string[] {"*"};
		#endregion

	}
}
