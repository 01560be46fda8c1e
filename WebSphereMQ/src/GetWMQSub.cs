namespace WebSphereMQ
{
    using IBM.WMQ;
    using IBM.WMQ.PCF;
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;

    /// <summary>
    /// Lists subscriptions whose names match wildcard patterns, either on the given queue managers
    /// or on those whose names match QmgrName.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Get, "WMQSub", DefaultParameterSetName="GetQmgr")]
    public class GetWMQSub : PSCmdlet
    {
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
        /// The default pattern "*" makes the GetQmgr set cover every queue manager that
        /// GetMatchingQmgrsByName can find.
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
            // Every parameter set the attribute declares has to be handled here; any other name
            // stops the pipeline with a terminating error.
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
                    base.ThrowTerminatingError(new ErrorRecord(exception, "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }
            foreach (MQQueueManager manager in list)
            {
                List<MQSub> matchingSubsByName = this.GetmatchingSubsByName(manager);
                foreach (MQSub sub in matchingSubsByName)
                {
                    base.WriteObject(sub);
                }
            }
        }

        /// <summary>
        /// The result holds one entry per pattern and name match, so two patterns that both match a
        /// name add that subscription twice.
        /// </summary>
        private List<MQSub> GetmatchingSubsByName(MQQueueManager qmgr)
        {
            List<MQSub> list = new List<MQSub>();
            string[] subNames = this.GetSubNames(qmgr);
            string[] strArray2 = this.subNames;
            for (int i = 0; i < strArray2.Length; i++)
            {
                string name = strArray2[i];
                WildcardOptions cultureInvariant = WildcardOptions.CultureInvariant;
                // Patterns and names are both trimmed before matching, because the queue manager
                // returns names padded with blanks.
                WildcardPattern pattern = new WildcardPattern(name.Trim(), cultureInvariant);
                foreach (string str2 in subNames)
                {
                    if (pattern.IsMatch(str2.Trim()))
                    {
                        try
                        {
                            // If one subscription fails to build, the error is written and
                            // matching carries on with the remaining names.
                            MQSub matchingMQObject = MQSubBuilder.CreateSub(this, str2.Trim(), qmgr);
                            list.Add(matchingMQObject);
                        }
                        catch (MQException exception)
                        {
                            ErrorRecord errorRecord = new ErrorRecord(new RuntimeException(string.Concat(new object[] { "WMQ Error ", exception.ReasonCode, " accessing ", str2.Trim(), " on ", qmgr.Name.Trim() }), exception), "Error accessing subs", ErrorCategory.ResourceExists, null);
                            base.WriteError(errorRecord);
                        }
                        continue;
                    }
                    this.WriteDebug("WILDCARD (for " + name.Trim() + ") DOES NOT MATCH SUB (" + str2.Trim() + ")");
                }
            }
            return list;
        }

        /// <summary>
        /// Sends an inquire-subscription request for names only and flattens every reply into a
        /// single array.
        /// </summary>
        private string[] GetSubNames(MQQueueManager qmgr)
        {
            string[] strArray;
            try
            {
                // Asks for just one attribute, so the name should arrive as the first parameter of
                // each reply.
                int[] parameterValues = new int[] { 0x3f1 };
                PCFMessageAgent agent = new PCFMessageAgent();
                IBM.WMQ.MQQueueManager connection = qmgr.GetConnection(this);
                agent.Connect(connection);
                PCFMessage message = new PCFMessage(0xb0);
                message.AddParameter(0x507, parameterValues);
                PCFMessage[] messageArray;
                try { messageArray = agent.Send(message, true); }
                finally { agent.Disconnect(); }
                if (messageArray.Length == 1)
                {
                    PCFParameter[] parameters = messageArray[0].GetParameters();
                    this.WriteDebug("INQUIRE_SUBSCRIPTION return 1 item, and " + parameters.Length + " params");
                    // Both a string array and a single string are accepted, since a reply can hold
                    // either.
                    if (parameters.Length > 0)
                    {
                        object obj2 = parameters[0].GetValue();
                        if (obj2 is string[])
                        {
                            return (string[]) obj2;
                        }
                        if (obj2 is string)
                        {
                            return new string[] { (string) obj2 };
                        }
                        this.WriteDebug("Unexpected PCF response type: " + parameters[0].GetValue().GetType().FullName);
                        this.WriteDebug("PCF response : " + obj2.ToString());
                    }
                    // An unexpected value type or zero parameters give no names.
                    return new string[0];
                }
                List<string> list = new List<string>(messageArray.Length);
                this.WriteDebug("INQUIRE_SUBSCRIPTION returned " + messageArray.Length + " items");
                foreach (PCFMessage message2 in messageArray)
                {
                    PCFParameter[] parameterArray2 = message2.GetParameters();
                    this.WriteDebug("INQUIRE_SUBSCRIPTION    params " + parameterArray2.Length + " items");
                    // Replies that carry no parameters are skipped, so zero subscriptions produce
                    // an empty array.
                    if (parameterArray2.Length <= 0)
                    {
                        continue;
                    }
                    object obj3 = parameterArray2[0].GetValue();
                    if (obj3 is string[])
                    {
                        list.AddRange((string[]) obj3);
                        continue;
                    }
                    if (obj3 is string)
                    {
                        list.Add((string) obj3);
                        continue;
                    }
                    this.WriteDebug("Unexpected PCF response type: " + parameterArray2[0].GetValue().GetType().FullName);
                    this.WriteDebug("PCF response : " + obj3.ToString());
                }
                strArray = list.ToArray();
            }
            catch (PCFException exception)
            {
                // On a PCF failure the error is written and an empty array is returned, so that
                // queue manager simply contributes no matches.
                ErrorRecord errorRecord = new ErrorRecord(new RuntimeException("Failed (" + exception.CompCode + ") due to reason code: " + exception.ReasonCode, exception), "Error accessing subs on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                base.WriteError(errorRecord);
                strArray = new string[0];
            }
            return strArray;
        }
    }
}
