/*
 * Emits an MQQueue object for every queue name that fits one of the Name patterns, once per
 * pipeline record. ProcessRecord resolves the queue managers, either the bound -Qmgr objects or a
 * lookup by name through GetWMQQueueManager. GetMatchingQueuesByName then runs one name inquiry
 * per queue manager through GetQueueNames and hands each match to MQQueueBuilder. Errors on a
 * single queue or queue manager are written without stopping the pipeline.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// Lists queue definitions on the chosen queue managers, filtered by wildcard name. Without
    /// -Qmgr the GetQmgr set applies, so a bare call matches every queue on every queue manager
    /// found by name "*".
    /// </summary>
    [Cmdlet("Get", "WMQQueue", DefaultParameterSetName="GetQmgr")]
    public class GetWMQQueue : PSCmdlet
    {
		#region Command Line Parameters

		/// <summary>
		/// Position 0 and pipeline binding come from the attribute with no set name and hold in
		/// both sets; the other two attributes only add Name to each set.
		/// </summary>
		[Parameter(ParameterSetName="GetQmgr")] 
		[Parameter(Position = 0, Mandatory=false,  ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)] 
		[Parameter(ParameterSetName="Default")] 
		[ValidateNotNullOrEmpty()]
		[Alias("QueueName")] 
		public string[] Name
		{
			get {return names;}
			set {names = value;}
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
		protected override void ProcessRecord()
        {
			List<MQQueueManager> qmgrs;
			switch (ParameterSetName){
			  case "Default":
				// Copying into a list gives both branches one type for the loop below.
				qmgrs = new List<MQQueueManager>(queueManagers);
				break;
			  case "GetQmgr":
				qmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
				break;
			  default:
				this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
				// Without this return the compiler would reject qmgrs as possibly unassigned
				// below.
				return; //unreachable piece of code
			}
			
			

			foreach (MQQueueManager qmgr in qmgrs){
				List<MQQueue> queues = GetMatchingQueuesByName(qmgr);
				foreach (MQQueue item in queues){
					WriteObject(item);
				}
			}
        }

        #region Private Methods

        private List<MQQueue> GetMatchingQueuesByName(MQQueueManager qmgr){
            List<MQQueue> matching = new List<MQQueue>();
			// The name list is taken once, before any pattern is tried, so every pattern is
			// checked against the same list.
			string[] namesOnQmgr = GetQueueNames(qmgr, this);

			// The patterns are tried one after another against the whole list, so with "APP.*" and
			// "APP.IN*" the queue APP.IN is built and written twice.
			foreach (string namePattern in names){
				// With only WildcardOptions.Compiled, matching is case-sensitive: "app.*" finds no
				// queue named APP.IN.
				WildcardPattern wildcardName = new WildcardPattern(namePattern.Trim(), WildcardOptions.Compiled);

				foreach (string name in namesOnQmgr)
				{
					if (!wildcardName.IsMatch(name.Trim()))
					{
						WriteDebug("WILDCARD (for " + namePattern.Trim() + ") DOES NOT MATCH QUEUE (" + name.Trim() + ")");
						continue;
					}

					try{
						matching.Add(MQQueueBuilder.CreateQueue(this, name.Trim(), qmgr));
					}
					catch (MQException mqe){
						WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqe.ReasonCode + " accessing " + name.Trim() + " on " + qmgr.Name.Trim(), mqe), "Error accessing queues", ErrorCategory.ObjectNotFound, null));
					}
				}
			}
            return matching;
        }
        #endregion

        /// <summary>
        /// Asks the queue manager for all queue names in a single PCF inquiry. On a PCF failure
        /// it writes an error and returns an empty array, so that queue manager yields nothing.
        /// </summary>
        private static string[] GetQueueNames(MQQueueManager qmgr, Cmdlet parent)
        {
			try
			{
				PCFMessageAgent agent = new PCFMessageAgent();
				agent.Connect(qmgr.GetConnection(parent));
				PCFMessage request = new PCFMessage(CMQCFC.MQCMD_INQUIRE_Q_NAMES);
				// "*" requests every queue name; the narrowing to the caller's patterns happens
				// later.
				request.AddParameter(CMQC.MQCA_Q_NAME, "*");
				PCFMessage[] response;
				// The finally disconnects the agent whether or not Send throws.
				try { response = agent.Send(request, true); }
				finally { agent.Disconnect(); }
				PCFParameter[] responseItems = response[0].GetParameters(); 
				return (string[])responseItems[0].GetValue();
			}
            catch (PCFException pcfe){
                // Only PCFException is turned into an error record and an empty list; other
                // exceptions propagate to the caller.
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe), "Error accessing queues on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                parent.WriteError(er);
				return new string[] { }; 
            }
		}
		#region Private Member Vars

		/// <summary>
		/// When -Name or -QmgrName is left out, the "*" defaults make that part match everything.
		/// </summary>
		private string[] names = new string[] { "*" };
		private MQQueueManager[] queueManagers = new MQQueueManager[] { };
		private string[] queueManagerNames = new string[] {"*"};
		#endregion

	}
}
