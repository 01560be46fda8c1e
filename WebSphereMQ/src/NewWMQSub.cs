/*
 * Creates WebSphere MQ subscriptions with a PowerShell cmdlet by sending a create-subscription PCF
 * command to each chosen queue manager. Parameter setters record which topic form and whether a
 * destination was given, and ProcessRecord checks those choices before building anything. For each
 * subscription name one PCF request is assembled through the AddSubField overloads, which add only
 * the fields that have values, taken from the arguments or, when an argument is empty, from the
 * Like template. That same request is then sent once per queue manager after confirmation, and a
 * failure on one queue manager is reported without stopping the others.
 */
namespace WebSphereMQ
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using IBM.WMQ;
    using IBM.WMQ.PCF;

    [Cmdlet(VerbsCommon.New, "WMQSub",
        SupportsShouldProcess = true,
        DefaultParameterSetName = "GetQmgr")]
    public class NewWMQSub : PSCmdlet
    {
        /// <summary>
        /// Starts as unset, its enum default, and only the TopicString or TopicObject setter
        /// changes it; if both are bound, whichever setter runs last decides which topic field is
        /// sent.
        /// </summary>
        private topic_set topic;
        /// <summary>
        /// Marks whether Destination was bound at all, so the destination-class checks in
        /// ProcessRecord can tell an omitted destination from a given one.
        /// </summary>
        private dest_set dest;

        private string[] subNames = new string[] { };
        [ParameterAttribute(
            Position = 0,
            Mandatory = true,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
           )]
        [ParameterAttribute(ParameterSetName = "Default")]
        [ParameterAttribute(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty()]
        [Alias(new string[] { "sub", "name" })]
        public string[] SubName
        {
            get { return subNames; }
            set { subNames = value; }
        }

        string[] subpropTopicString = new string[] { };
        [ParameterAttribute(
            Position = 1,
            Mandatory = false,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
        )]
        [ValidateNotNullOrEmpty()]
        [Alias(new string[] { "TOPICSTR" })]
        public string[] TopicString
        {
            get { return subpropTopicString; }
            // Assigning the value also selects the topic-string form, which is how ProcessRecord
            // knows to send MQCA_TOPIC_STRING instead of a topic name.
            set { subpropTopicString = value; topic = topic_set.topicStr; }
        }

        string[] subpropTopicObject = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
        )]
        [Alias(new string[] { "TOPIC" })]
        [ValidateNotNullOrEmpty()]
        public string[] TopicObject
        {
            get { return subpropTopicObject; }
            set { subpropTopicObject = value; topic = topic_set.topicObj; }
        }

        MQQueueManager[] queueManagers = new MQQueueManager[] { };
        [Alias(new string[] { "QueueManager" })]
        [ParameterAttribute(
           ParameterSetName = "Default",
            Position = 2,
            Mandatory = false,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
           )]
        [ValidateNotNullOrEmpty()]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }

        /// <summary>
        /// Used only in the GetQmgr parameter set, where the "*" pattern is passed to
        /// GetMatchingQmgrsByName when no name is given.
        /// </summary>
        string[] queueManagerNames = new string[] { "*" };
        [ParameterAttribute(
           ParameterSetName = "GetQmgr",
            Position = 2,
            Mandatory = false,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
           )]
        [ValidateNotNullOrEmpty()]
        public string[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }

        /// <summary>
        /// When set, the AddSubField overloads fill any field left empty by the caller from this
        /// subscription's own property lookups; explicitly given values always take priority over
        /// it.
        /// </summary>
        MQSub subTemplate = null;
        [ParameterAttribute(ParameterSetName = "GetQmgr")]
        [ParameterAttribute(ParameterSetName = "Default")]
        [ParameterAttribute(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        public MQSub Like
        {
            get { return subTemplate; }
            set { subTemplate = value; }
        }

        private SwitchParameter force = new SwitchParameter(false);
        [Parameter()]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        enum dest_set
        {
            unset,
            set
        }

        private SwitchParameter replace = new SwitchParameter(false);
        /// <summary>
        /// A one-element array so it can go through the int[] AddSubField overload; it is added
        /// only when the Replace switch is on, otherwise no replace field is sent at all.
        /// </summary>
        static private int[] setreplace = new int[] { MQC.MQRP_YES };
        [Parameter()]
        public SwitchParameter Replace
        {
            get { return replace; }
            set { replace = value; }
        }

        string[] subpropDestination = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false
        )]
        [Alias(new string[] { "DEST" })]
        public string[] Destination
        {
            get { return subpropDestination; }
            set { subpropDestination = value; dest = dest_set.set; }
        }



        string[] subpropDestQmgr = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false
        )]
        public string[] DestQmgr
        {
            get { return subpropDestQmgr; }
            set { subpropDestQmgr = value; }
        }

        /// <summary>
        /// Defaults to Managed rather than to an empty array, so the destination-class field is
        /// always sent and the template is never consulted for it unless the caller binds an empty
        /// array.
        /// </summary>
        MQC.SubDestClass[] subpropDestClass = new MQC.SubDestClass[] { MQC.SubDestClass.Managed };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public MQC.SubDestClass[] DestClass
        {
            get { return subpropDestClass; }
            set { subpropDestClass = value; }
        }

        string[] subpropDestCorrelId = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "DESTCORL" })]
        public string[] DestCorrelId
        {
            get { return subpropDestCorrelId; }
            set { subpropDestCorrelId = value; }
        }

        int[] subpropExpiry = new int[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public int[] Expiry
        {
            get { return subpropExpiry; }
            set { subpropExpiry = value; }
        }

        int[] subpropPubPriority = new int[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "PUBPRTY" })]
        public int[] PubPriority
        {
            get { return subpropPubPriority; }
            set { subpropPubPriority = value; }
        }

        string[] subpropPubAccountingToken = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "PUBACCT" })]
        public string[] PubAccountingToken
        {
            get { return subpropPubAccountingToken; }
            set { subpropPubAccountingToken = value; }
        }

        string[] subpropPubApplicationId = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "PUBAPPID" })]
        public string[] PubApplicationId
        {
            get { return subpropPubApplicationId; }
            set { subpropPubApplicationId = value; }
        }

        string[] subpropSelector = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public string[] Selector
        {
            get { return subpropSelector; }
            set { subpropSelector = value; }
        }


        string[] subpropUserData = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public string[] UserData
        {
            get { return subpropUserData; }
            set { subpropUserData = value; }
        }

        MQC.PubSubProp[] subpropPubSubProp = new MQC.PubSubProp[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "PSPROP" })]
        public MQC.PubSubProp[] PubSubProp
        {
            get { return subpropPubSubProp; }
            set { subpropPubSubProp = value; }
        }

        MQC.PubOnReq[] subpropPublicationOnRequest = new MQC.PubOnReq[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "REQONLY" })]
        public MQC.PubOnReq[] PublicationOnRequest
        {
            get { return subpropPublicationOnRequest; }
            set { subpropPublicationOnRequest = value; }
        }

        int[] subpropSubLevel = new int[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public int[] SubLevel
        {
            get { return subpropSubLevel; }
            set { subpropSubLevel = value; }
        }

        string[] subpropSubUser = new string[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public string[] SubUser
        {
            get { return subpropSubUser; }
            set { subpropSubUser = value; }
        }

        MQC.SubScope[] subpropSubScope = new MQC.SubScope[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public MQC.SubScope[] SubScope
        {
            get { return subpropSubScope; }
            set { subpropSubScope = value; }
        }

        MQC.VariUser[] subpropVarUser = new MQC.VariUser[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        public MQC.VariUser[] VarUser
        {
            get { return subpropVarUser; }
            set { subpropVarUser = value; }
        }

        MQC.WildcardSchema[] subpropWildcardSchema = new MQC.WildcardSchema[] { };
        [ParameterAttribute(
            Mandatory = false,
            ValueFromPipelineByPropertyName = false,
            ValueFromPipeline = false)]
        [Alias(new string[] { "WSCHEMA" })]
        public MQC.WildcardSchema[] WildcardSchema
        {
            get { return subpropWildcardSchema; }
            set { subpropWildcardSchema = value; }
        }


        enum topic_set
        {
            unset,
            topicStr,
            topicObj
        }

        /// <summary>
        /// Picks the queue managers from the bound parameter set, rejects inconsistent topic and
        /// destination combinations with terminating errors, and only then loops over subscription
        /// names and queue managers.
        /// </summary>
        protected override void ProcessRecord()
        {
            List<MQQueueManager> qmgrs;
            switch (ParameterSetName)
            {
                case "Default":
                    // get list of queue managers from Qmgr
                    qmgrs = new List<MQQueueManager>(queueManagers);
                    break;

                case "GetQmgr":
                    // get list of queue managers from QmgrName
                    qmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                    break;

                default:
                    ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }
            // A topic is required, but it may come from either of two optional parameters, so the
            // check is done here rather than by marking one of them as mandatory.
            if (topic == topic_set.unset)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad Parameters"), "Mandatory TopicStr Or TopicObject name", ErrorCategory.InvalidOperation, null));
                return;
            }
            // Only the first destination class is checked. With the default Managed class a
            // Destination is refused, and with Provided one is required, so both rules are
            // enforced before any request is sent.
            if (DestClass[0] == MQC.SubDestClass.Managed && dest == dest_set.set)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad Parameters"), "Cannot specify Destination when DESTCLAS is MANAGED.", ErrorCategory.InvalidOperation, null));
                return;
            }
            if (DestClass[0] == MQC.SubDestClass.Provided && dest == dest_set.unset)
            {
                ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad Parameters"), "Must specify Destination when DESTCLAS is PROVIDED.", ErrorCategory.InvalidOperation, null));
                return;
            }
            // The request is built once per name and reused for every queue manager. For example,
            // two names and three queue managers give two requests and six sends.
            foreach (string name in subNames)
            {
                PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CREATE_SUBSCRIPTION);
                // add parameters
                pcfRequest.AddParameter(MQC.MQCACF_SUB_NAME, name);
                if (topic == topic_set.topicStr)
                    AddSubField(TopicString, MQC.MQCA_TOPIC_STRING, pcfRequest);
                if (topic == topic_set.topicObj)
                    AddSubField(TopicObject, MQC.MQCA_TOPIC_NAME, pcfRequest);

                // optional parameters

                AddSubField(Destination, MQC.MQCACF_DESTINATION, pcfRequest);
                AddSubField(DestQmgr, MQC.MQCACF_DESTINATION_Q_MGR, pcfRequest);
                AddSubField(DestCorrelId, MQC.MQBACF_DESTINATION_CORREL_ID, pcfRequest);
                AddSubField(PubAccountingToken, MQC.MQBACF_ACCOUNTING_TOKEN, pcfRequest);
                AddSubField(PubApplicationId, MQC.MQCACF_APPL_IDENTITY_DATA, pcfRequest);
                AddSubField(Selector, MQC.MQCACF_SUB_SELECTOR, pcfRequest);
                AddSubField(UserData, MQC.MQCACF_SUB_USER_DATA, pcfRequest);
                AddSubField(SubUser, MQC.MQCACF_SUB_USER_ID, pcfRequest);
                AddSubField(Expiry, MQC.MQIACF_EXPIRY, pcfRequest);
                AddSubField(PubPriority, MQC.MQIACF_PUB_PRIORITY, pcfRequest);
                // Enum parameters are converted to their integer values so they can use the int[]
                // overload; an empty enum array converts to an empty int array and so falls back
                // to the template or is skipped.
                AddSubField(Array.ConvertAll(DestClass, v => (int)v), MQC.MQIACF_DESTINATION_CLASS, pcfRequest);
                AddSubField(Array.ConvertAll(PubSubProp, v => (int)v), MQC.MQIACF_PUBSUB_PROPERTIES, pcfRequest);
                AddSubField(SubLevel, MQC.MQIACF_SUB_LEVEL, pcfRequest);
                AddSubField(Array.ConvertAll(SubScope, v => (int)v), MQC.MQIACF_SUB_SCOPE, pcfRequest);
                AddSubField(Array.ConvertAll(VarUser, v => (int)v), MQC.MQIACF_VARIABLE_USER_ID, pcfRequest);
                AddSubField(Array.ConvertAll(WildcardSchema, v => (int)v), MQC.MQIACF_WILDCARD_SCHEMA, pcfRequest);
                // The switch is checked here, so without it MQIACF_REPLACE is absent rather than
                // sent with a "no" value.
                if (replace.ToBool())
                    AddSubField(setreplace, MQC.MQIACF_REPLACE, pcfRequest);

                foreach (MQQueueManager qmr in qmgrs)
                {
                    // Force bypasses the confirmation prompt; otherwise ShouldProcess decides,
                    // which also covers the WhatIf case where nothing is sent.
                    if (this.Forced(Force) || ShouldProcess("Create " + name + " on " + qmr.Name.Trim(),
                        "Creating " + name + " on " + qmr.Name.Trim(),
                        "Confirm creation of WebSphere MQ object"))
                    {
                        // A new agent is created and connected for every send, and the finally
                        // block disconnects it even when the send fails.
                        PCFMessageAgent pcfMessageAgent = new PCFMessageAgent();
                        try
                        {
                            pcfMessageAgent.Connect(qmr.GetConnection(this));
                            PCFMessage[] responses = pcfMessageAgent.Send(pcfRequest, true);
                            responses[0].GetParameters();
                        }
                        catch (PCFException pcfex)
                        {
                            // Only PCF failures are caught and written as non-terminating errors
                            // naming the completion and reason codes and the queue manager, so the
                            // loop continues with the next queue manager; any other exception
                            // propagates after the disconnect.
                            ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfex.CompCode + ") on " + qmr.Name.Trim() + " due to reason code: " + pcfex.ReasonCode, pcfex), "Error creating SUB on " + qmr.Name.Trim(), ErrorCategory.WriteError, null);
                            WriteError(er);
                        }
                        finally
                        {
                            pcfMessageAgent.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one string field to the request. An empty argument falls back to the template's
        /// values for the same field id. One value is added as a single string, several values are
        /// added as a list padded to a common length, and no values add nothing.
        /// </summary>
        private void AddSubField(string[] subproperty, int fieldid, PCFMessage pcfRequest)
        {
            // The template is read only when the caller supplied nothing, so an explicitly given
            // field is never merged with or replaced by template values.
            if (subproperty.Length == 0 && subTemplate != null)
            {
                WriteDebug("using template");
                subproperty = subTemplate.GetStrProperties(fieldid);
            }

            if (subproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, subproperty[0]);
            }
            else if (subproperty.Length > 1)
            {
                // parameters must be padded to a length of a multiple of 4
                int len = 0;
                foreach (string val in subproperty)
                {
                    if (val.Length > len) len = val.Length;
                }
                // Rounds the longest value up to the next multiple of 4 and always adds room: a
                // longest value of 5 gives (1+1)*4 = 8, and a longest value of exactly 8 gives
                // (2+1)*4 = 12.
                len = (len / 4 + 1) * 4;
                WriteDebug("strlength = " + len);
                // Values are padded in a copy, so the caller's array, including a bound
                // parameter, is left as given.
                subproperty = (string[])subproperty.Clone();
                for (int i = 0; i < subproperty.Length; i++)
                {
                    // Every value is right-padded with spaces to that common length, so all
                    // entries in the list field have the same size.
                    subproperty[i] = subproperty[i].PadRight(len);
                }
                pcfRequest.AddParameter(fieldid, subproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }

        /// <summary>
        /// Behaves like the string overload, with the same template fallback and one-versus-many
        /// handling, except that integer lists are added as they are, with no padding.
        /// </summary>
        private void AddSubField(int[] subproperty, int fieldid, PCFMessage pcfRequest)
        {
            if (subproperty.Length == 0 && subTemplate != null)
            {
                WriteDebug("using template");
                subproperty = subTemplate.GetIntProperties(fieldid);
            }

            if (subproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, subproperty[0]);
            }
            else if (subproperty.Length > 1)
            {
                pcfRequest.AddParameter(fieldid, subproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }
    }
}
