/*
 * Implements the Get-WMQSub PowerShell cmdlet, which writes subscriptions from one or more queue
 * managers to the pipeline as MQSub objects. ProcessRecord first picks the queue managers: the
 * Default parameter set uses the MQQueueManager objects given in Qmgr, while GetQmgr resolves the
 * QmgrName strings through GetWMQQueueManager.GetMatchingQmgrsByName. For each queue manager,
 * GetSubNames asks for every subscription name with a PCF inquire command. GetMatchingSubsByName
 * then tests those names against the SubName wildcard patterns and builds an MQSub for each match.
 * A failure on one queue manager or subscription is written as a non-terminating error, so the
 * remaining ones are still processed.
 */
namespace WebSphereMQ
{
    using IBM.WMQ;
    using IBM.WMQ.PCF;
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    [CmdletAttribute(VerbsCommon.Get, "WMQSub", DefaultParameterSetName="GetQmgr")]
    public class GetWMQSub : PSCmdlet
    {
        /// <summary>
        /// Holds wildcard patterns for subscription names. Each pattern is trimmed before use, and
        /// every pattern is tried against every name returned by the queue manager.
        /// </summary>
        private string[] subNames = new string[0];
        [ValidateNotNullOrEmpty, Parameter(ParameterSetName="Default"), Parameter(Position=0, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true), Parameter(ParameterSetName="GetQmgr"), Alias(new string[] { "sub", "name" })]
        public string[] SubName
        {
            get
            {
                return this.subNames;
            }
            set
            {
                this.subNames = value;
            }
        }
        private string[] subIDs = new string[0];
        [ValidateNotNullOrEmpty, Parameter(ParameterSetName="Default"), Parameter(ParameterSetName="GetQmgr"), Parameter(Mandatory=false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)]
        public string[] SubID
        {
            get
            {
                return this.subIDs;
            }
            set
            {
                this.subIDs = value;
            }
        }
        /// <summary>
        /// Read only in the Default parameter set, where ProcessRecord copies it into a new list.
        /// </summary>
        private MQQueueManager[] queueManagers = new MQQueueManager[0];
        [Parameter(Position=1, Mandatory=false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true, ParameterSetName="Default"), Alias(new string[] { "QueueManager" }), ValidateNotNullOrEmpty]
        public MQQueueManager[] Qmgr
        {
            get
            {
                return this.queueManagers;
            }
            set
            {
                this.queueManagers = value;
            }
        }
        /// <summary>
        /// Defaults to the single pattern "*". In the GetQmgr set with no QmgrName given, "*" is
        /// what GetMatchingQmgrsByName receives.
        /// </summary>
        private string[] queueManagerNames = new string[] { "*" };
        [ValidateNotNullOrEmpty, Parameter(Position=1, Mandatory=false, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true, ParameterSetName="GetQmgr"), Alias(new string[] { "QueueManagerName" })]
        public string[] QmgrName
        {
            get
            {
                return this.queueManagerNames;
            }
            set
            {
                this.queueManagerNames = value;
            }
        }

        protected override void ProcessRecord()
        {
            List<MQQueueManager> list;
            switch (base.ParameterSetName)
            {
                case "Default":
                    list = new List<MQQueueManager>(this.queueManagers);
                    break;

                case "GetQmgr":
                    list = GetWMQQueueManager.GetMatchingQmgrsByName(this, this.queueManagerNames);
                    break;

                default:
                    Exception exception = new ArgumentException("Bad ParameterSetName");
                    // ThrowTerminatingError always throws. The return after it only satisfies the
                    // compiler, which requires list to be definitely assigned before the loop
                    // below.
                    base.ThrowTerminatingError(new ErrorRecord(exception, "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }
            foreach (MQQueueManager manager in list)
            {
                // All matches for one queue manager are collected first, then written, before the
                // next queue manager is searched.
                List<MQSub> matchingSubsByName = this.GetMatchingSubsByName(manager);
                foreach (MQSub sub in matchingSubsByName)
                {
                    base.WriteObject(sub);
                }
            }
        }

        /// <summary>
        /// Crosses every pattern with every name, so a name matched by two patterns yields two
        /// MQSub objects. For example, patterns "A*" and "*B" against subscription "AB" add it
        /// twice. The order of the patterns decides the order of the output.
        /// </summary>
        private List<MQSub> GetMatchingSubsByName(MQQueueManager qmgr)
        {
            List<MQSub> list = new List<MQSub>();
            // This local holds the queue manager's subscription names and shadows the field of the
            // same name. The loop below reads the field, which holds the caller's patterns,
            // through this.
            string[] subNames = this.GetSubNames(qmgr);
            foreach (string name in this.subNames)
            {
                // Without IgnoreCase the match is case-sensitive, so "SUB*" matches "SUB1" but not
                // "sub1".
                WildcardPattern pattern = new WildcardPattern(name.Trim(), WildcardOptions.CultureInvariant);
                foreach (string subName in subNames)
                {
                    // Both the pattern and the name are trimmed, so padding spaces in a returned
                    // name do not stop a match.
                    if (pattern.IsMatch(subName.Trim()))
                    {
                        try
                        {
                            MQSub matchingMQObject = MQSubBuilder.CreateSub(this, subName.Trim(), qmgr);
                            list.Add(matchingMQObject);
                        }
                        catch (MQException exception)
                        {
                            // A failure on one subscription is reported with its MQ reason code,
                            // and the loop moves on to the next name.
                            ErrorRecord errorRecord = new ErrorRecord(new RuntimeException("WMQ Error " + exception.ReasonCode + " accessing " + subName.Trim() + " on " + qmgr.Name.Trim(), exception), "Error accessing subs", ErrorCategory.ResourceExists, null);
                            base.WriteError(errorRecord);
                        }
                        continue;
                    }
                    // Reached only when the pattern fails to match; a match jumps back to the loop
                    // through the continue above.
                    this.WriteDebug("WILDCARD (for " + name.Trim() + ") DOES NOT MATCH SUB (" + subName.Trim() + ")");
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every subscription name on qmgr. If the inquiry raises PCFException, it writes
        /// an error and returns an empty array instead.
        /// </summary>
        private string[] GetSubNames(MQQueueManager qmgr)
        {
            string[] names;
            try
            {
                // MQIACF_ALL asks for all subscription attributes, but only the first parameter of
                // each response is read below and taken as the name.
                int[] parameterValues = new int[] { MQC.MQIACF_ALL };
                PCFMessageAgent agent = new PCFMessageAgent();
                IBM.WMQ.MQQueueManager connection = qmgr.GetConnection(this);
                agent.Connect(connection);
                PCFMessage message = new PCFMessage(MQC.MQCMD_INQUIRE_SUBSCRIPTION);
                message.AddParameter(MQC.MQIACF_SUB_ATTRS, parameterValues);
                PCFMessage[] messageArray;
                // The finally disconnects the agent whether Send returns or throws, and does so
                // before any response is examined.
                try { messageArray = agent.Send(message, true); }
                finally { agent.Disconnect(); }
                // A single response may carry either an array of names or one name in its first
                // parameter. Any other value type, or no parameters at all, gives an empty result.
                if (messageArray.Length == 1)
                {
                    PCFParameter[] parameters = messageArray[0].GetParameters();
                    this.WriteDebug("INQUIRE_SUBSCRIPTION return 1 item, and " + parameters.Length + " params");
                    if (parameters.Length > 0)
                    {
                        object value = parameters[0].GetValue();
                        if (value is string[])
                        {
                            return (string[]) value;
                        }
                        if (value is string)
                        {
                            return new string[] { (string) value };
                        }
                        this.WriteDebug("Unexpected PCF response type: " + parameters[0].GetValue().GetType().FullName);
                        this.WriteDebug("PCF response : " + value.ToString());
                    }
                    // An unexpected value type or zero parameters give no names.
                    return new string[0];
                }
                // With several responses, each one contributes its first parameter and arrays are
                // flattened in. For example, responses holding ["A","B"] and "C" give A, B, C.
                List<string> list = new List<string>(messageArray.Length);
                this.WriteDebug("INQUIRE_SUBSCRIPTION returned " + messageArray.Length + " items");
                foreach (PCFMessage response in messageArray)
                {
                    PCFParameter[] parameters = response.GetParameters();
                    this.WriteDebug("INQUIRE_SUBSCRIPTION    params " + parameters.Length + " items");
                    // A response with no parameters contributes nothing.
                    if (parameters.Length <= 0)
                    {
                        continue;
                    }
                    object value = parameters[0].GetValue();
                    if (value is string[])
                    {
                        list.AddRange((string[]) value);
                        continue;
                    }
                    if (value is string)
                    {
                        list.Add((string) value);
                        continue;
                    }
                    // A value of any other type is only logged and then left out of the result.
                    this.WriteDebug("Unexpected PCF response type: " + parameters[0].GetValue().GetType().FullName);
                    this.WriteDebug("PCF response : " + value.ToString());
                }
                names = list.ToArray();
            }
            catch (PCFException exception)
            {
                // Only PCFException is caught here. The error record is written, and the empty
                // array lets ProcessRecord carry on with the next queue manager.
                ErrorRecord errorRecord = new ErrorRecord(new RuntimeException("Failed (" + exception.CompCode + ") due to reason code: " + exception.ReasonCode, exception), "Error accessing subs on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                base.WriteError(errorRecord);
                names = new string[0];
            }
            return names;
        }
    }
}
