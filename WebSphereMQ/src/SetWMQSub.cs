/*
 * Implements a PowerShell cmdlet that changes attributes of existing MQ subscriptions and copies
 * each accepted change onto the subscription object it was given. ProcessRecord goes through the
 * given subscriptions and, for every supplied attribute parameter, calls ModifySubField. That
 * confirms unless forced, builds a PCF change-subscription request carrying the subscription name
 * and that one attribute, and sends it to the subscription's queue manager. Of the two topic
 * parameters, only the one recorded in the topic field is applied. A PCFException becomes a
 * non-terminating error, so the remaining attributes and subscriptions are still tried.
 */
using System;

using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// <para>The Set-WMQSub cmdlet sets the attributes and properties
    /// </para>
    /// <para>
    /// The Set-WMQSub cmdlet sets the attributes and properties of subscriptions on a queue manager
    /// </para>
    /// </summary>

    [Cmdlet(VerbsCommon.Set, "WMQSub", SupportsShouldProcess = true)]
    public class SetWMQSub : PSCmdlet
    {
        /// <summary>
        /// Records which topic parameter was bound first, so the matching topic attribute is applied:
        /// one typed on the command line wins over the piped subscription's own topic.
        /// </summary>
        enum topic_set { unset, topicStr, topicObj };
        /// <summary>
        /// Set by whichever topic setter runs first and never reset, so the choice stays fixed for
        /// every later input record this cmdlet instance processes.
        /// </summary>
        private topic_set topic = topic_set.unset;

        
        private MQSub subTemplate = null;
        /// <summary>
        /// Subscriptions to change; each must carry SubName and QueueManager, which identify it in
        /// every request and in the prompt text.
        /// </summary>
        private MQSub[] subObjects = new MQSub[0];

        [Alias("Sub", "Name")]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public MQSub[] SubName
        {
            get { return subObjects; }
            set { subObjects = value; }
        }
        /// <summary>
        /// Like every attribute array here, it starts empty, meaning the attribute is left alone,
        /// and only element 0 is ever sent.
        /// </summary>
        private string[] subpropTopicString = new string[0];
        [Alias("TOPICSTR")]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = false)]
        [ValidateNotNullOrEmpty]
        public string[] TopicString
        {
            get { return subpropTopicString; }
            // Assigning also claims the topic choice if neither topic parameter has claimed it
            // yet. For example, binding TopicString and then TopicObject leaves topic at topicStr,
            // so the TopicObject value is never sent.
            set { subpropTopicString = value; if (topic == topic_set.unset) topic = topic_set.topicStr; }
        }
        private string[] subpropTopicObject = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = false)]
        [Alias("TOPIC")]
        [ValidateNotNullOrEmpty]
        public string[] TopicObject
        {
            get { return subpropTopicObject; }
            // Mirror of the TopicString setter: this value is applied only when it is the first of
            // the two to be bound.
            set { subpropTopicObject = value; if (topic == topic_set.unset) topic = topic_set.topicObj; }
        }
        /// <summary>
        /// Changed independently of the topic; ValidateNotNullOrEmpty rejects a null or empty array
        /// before the setter runs.
        /// </summary>
        private string[] subpropDestination = new string[0];
        [Parameter(Position = 2, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = false)]
        [ValidateNotNullOrEmpty]
        [Alias("DEST")]
        public string[] Destination
        {
            get { return subpropDestination; }
            set { subpropDestination = value; }
        }
        private MQQueueManager[] queueManagers = new MQQueueManager[0];
        private string[] queueManagerNames = new string[] {"*"};
        [Parameter(Position = 3, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = false, ParameterSetName="Default")]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }
        [Parameter(Position = 3, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName="GetQmgr")]
        [ValidateNotNullOrEmpty]
        public string[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(Mandatory = false)]
        [Parameter(ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        public MQSub Like {
            get { return subTemplate; }
            set { subTemplate = value; }
        }
        private SwitchParameter passThru = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }
        private SwitchParameter force = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }
        private string[] subpropDestQmgr = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] DestQmgr
        {
            get { return subpropDestQmgr; }
            set { subpropDestQmgr = value; }
        }
        private string[] subpropDestCorrelId = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DESTCORL")]
        public string[] DestCorrelId
        {
            get { return subpropDestCorrelId; }
            set { subpropDestCorrelId = value; }
        }
        /// <summary>
        /// Expiry, PubPriority and SubLevel are plain integers and go straight to the int[]
        /// overload of ModifySubField.
        /// </summary>
        private int[] subpropExpiry = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Expiry
        {
            get { return subpropExpiry; }
            set { subpropExpiry = value; }
        }
        private int[] subpropPubPriority = new int[0];
        [Alias("PUBPRTY")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] PubPriority
        {
            get { return subpropPubPriority; }
            set { subpropPubPriority = value; }
        }
        private string[] subpropPubAccountingToken = new string[0];
        [Alias("PUBACCT")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] PubAccountingToken
        {
            get { return subpropPubAccountingToken; }
            set { subpropPubAccountingToken = value; }
        }
        private string[] subpropPubApplicationId  = new string[0];
        [Alias("PUBAPPID")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] PubApplicationId
        {
            get { return subpropPubApplicationId ; }
            set { subpropPubApplicationId  = value; }
        }
        private string[] subpropSelector = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Selector
        {
            get { return subpropSelector; }
            set { subpropSelector = value; }
        }
        private string[] subpropUserData = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] UserData
        {
            get { return subpropUserData; }
            set { subpropUserData = value; }
        }
        /// <summary>
        /// Enum-typed attributes such as this one are handed to the int[] overload by a cast
        /// through object in ProcessRecord. The runtime allows that for an enum backed by int, and
        /// the numeric value is what reaches the queue manager.
        /// </summary>
        private MQC.SubDestClass[] subpropDestClass = new MQC.SubDestClass[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.SubDestClass[] DestClass
        {
            get { return subpropDestClass; }
            set { subpropDestClass = value; }
        }
        private MQC.PubSubProp[] subpropPubSubProp = new MQC.PubSubProp[0];
        [Alias("PSPROP")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.PubSubProp[] PubSubProp
        {
            get { return subpropPubSubProp; }
            set { subpropPubSubProp = value; }
        }
        private MQC.PubOnReq[] subpropPublicationOnRequest = new MQC.PubOnReq[0];
        [Alias("REQONLY")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.PubOnReq[] PublicationOnRequest
        {
            get { return subpropPublicationOnRequest; }
            set { subpropPublicationOnRequest = value; }
        }
        private int[] subpropSubLevel = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] SubLevel
        {
            get { return subpropSubLevel; }
            set { subpropSubLevel = value; }
        }
        private string[] subpropSubUser = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] SubUser
        {
            get { return subpropSubUser; }
            set { subpropSubUser = value; }
        }
        private MQC.SubScope[] subpropSubScope = new MQC.SubScope[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.SubScope[] SubScope
        {
            get { return subpropSubScope; }
            set { subpropSubScope = value; }
        }
        private MQC.VariUser[] subpropVarUser = new MQC.VariUser[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.VariUser[] VarUser
        {
            get { return subpropVarUser; }
            set { subpropVarUser = value; }
        }
        private MQC.WildcardSchema[] subpropWildcardSchema = new MQC.WildcardSchema[0];
        [Alias("WSCHEMA")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.WildcardSchema[] WildcardSchema
        {
            get { return subpropWildcardSchema; }
            set { subpropWildcardSchema = value; }
        }



        /// <summary>
        /// Attributes are applied in this fixed order, topic first, each as a separate request. A
        /// subscription with five supplied attributes gets five requests and, without Force, up to
        /// five prompts.
        /// </summary>
        protected override void ProcessRecord()
        {

            foreach (MQSub acsub in subObjects)
            {

                // Trim strips leading and trailing whitespace from the queue manager name before
                // it is used in the message.
                WriteDebug("Modifying " + acsub.SubName + " on " + acsub.QueueManager.Name.Trim());
                // handle topics
                if (topic == topic_set.topicStr)
                {
                    if (ModifySubField(TopicString, acsub, MQC.MQCA_TOPIC_STRING))
                        acsub.TopicString = TopicString[0];
                }
                else if (topic == topic_set.topicObj)
                {
                    if (ModifySubField(TopicObject, acsub, MQC.MQCA_TOPIC_NAME))
                        acsub.TopicObject = TopicObject[0];
                }
                
                // The local copy is updated only when the request succeeded, which keeps the
                // object in line with what the queue manager holds.
                if (ModifySubField(Destination, acsub, MQC.MQCACF_DESTINATION))
                    acsub.Destination = Destination[0];

                // QMgr
                if (ModifySubField(DestQmgr, acsub, MQC.MQCACF_DESTINATION_Q_MGR))
                    acsub.DestQmgr = DestQmgr[0];

                // DestCorrelId
                if (ModifySubField(DestCorrelId, acsub, MQC.MQBACF_DESTINATION_CORREL_ID))
                    acsub.DestCorrelId = DestCorrelId[0];

                // PubAccountingToken
                if (ModifySubField(PubAccountingToken, acsub, MQC.MQBACF_ACCOUNTING_TOKEN))
                    acsub.PubAccountingToken = PubAccountingToken[0];

                // PubAPPID
                if (ModifySubField(PubApplicationId, acsub, MQC.MQCACF_APPL_IDENTITY_DATA))
                    acsub.PubApplicationId = PubApplicationId[0];

                // Selector
                if (ModifySubField(Selector, acsub, MQC.MQCACF_SUB_SELECTOR))
                    acsub.Selector = Selector[0];

                // UserData
                if (ModifySubField(UserData, acsub, MQC.MQCACF_SUB_USER_DATA))
                    acsub.UserData = UserData[0];

                // SubUser
                if (ModifySubField(SubUser, acsub, MQC.MQCACF_SUB_USER_ID))
                    acsub.SubUser = SubUser[0];

                // expiry
                if (ModifySubField(Expiry, acsub, MQC.MQIACF_EXPIRY))
                    acsub.Expiry = Expiry[0];

                // pubprty
                if (ModifySubField(PubPriority, acsub, MQC.MQIACF_PUB_PRIORITY))
                    acsub.PubPriority = PubPriority[0];

                //DestClass
                if (ModifySubField((int[])(object)DestClass, acsub, MQC.MQIACF_DESTINATION_CLASS))
                    acsub.DestClass = DestClass[0];

                // PubSubProp
                if (ModifySubField((int[])(object)PubSubProp, acsub, MQC.MQIACF_PUBSUB_PROPERTIES))
                    acsub.PubSubProp = PubSubProp[0];

                // SubLevel
                if (ModifySubField(SubLevel, acsub, MQC.MQIACF_SUB_LEVEL))
                    acsub.SubLevel = SubLevel[0];

                // SubScope
                if (ModifySubField((int[])(object)SubScope, acsub, MQC.MQIACF_SUB_SCOPE))
                    acsub.SubScope = SubScope[0];

                // VarUser
                if (ModifySubField((int[])(object)VarUser, acsub, MQC.MQIACF_VARIABLE_USER_ID))
                    acsub.VarUser = VarUser[0];

                // WildcardSchema
                if (ModifySubField((int[])(object)WildcardSchema, acsub, MQC.MQIACF_WILDCARD_SCHEMA))
                    acsub.WildcardSchema = WildcardSchema[0];

                // Written after every attribute attempt, so the output carries only the changes
                // the queue manager accepted, even when some failed.
                if (passThru.ToBool())
                    WriteObject(acsub);
            }
        }

        /// <summary>
        /// The two overloads differ only in value type, so the matching BuildPCFRequest overload
        /// adds a string or an integer parameter.
        /// </summary>
        private bool SendPCFModifyCommand(int id, string newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        private bool SendPCFModifyCommand(int id, int newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            // A new agent is made per request, giving one connect, send and disconnect round for
            // each changed attribute.
            PCFMessageAgent agent = new PCFMessageAgent();
            try
            {
                agent.Connect(hostqmgr.GetConnection(this));
                PCFMessage[] responses = agent.Send(pcfRequest, true);
                // Reads the first response after a successful send. Only PCFException is caught,
                // so any other exception propagates out of ProcessRecord after the finally block
                // runs.
                responses[0].GetParameters();
                return true;
            }
            catch (PCFException pcfex)
            {
                // The error is non-terminating: ModifySubField returns false, the local field
                // stays as it was, and the loop moves on to the next attribute.
                System.Management.Automation.ErrorRecord errRecord =
                    new System.Management.Automation.ErrorRecord(
                            new RuntimeException("Failed (" + pcfex.CompCode + ") due to reason code: " + pcfex.ReasonCode, pcfex), "Error accessing subscriptions", ErrorCategory.NotSpecified, null);
                WriteError(errRecord);
                return false;
            }
            finally
            {
                // Runs whether the send succeeded or threw, so no request leaves its agent
                // connected.
                agent.Disconnect();
            }
        }

        /// <summary>
        /// The subscription is identified by its name under MQCACF_SUB_NAME, and the single
        /// attribute follows as the only other parameter.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, int newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CHANGE_SUBSCRIPTION);
            pcfRequest.AddParameter(MQC.MQCACF_SUB_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        private PCFMessage BuildPCFRequest(int id, string newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CHANGE_SUBSCRIPTION);
            pcfRequest.AddParameter(MQC.MQCACF_SUB_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }
        /// <summary>
        /// Returns true only when a value was given, confirmation passed or was skipped through
        /// Force, and the queue manager took the request.
        /// </summary>
        private bool ModifySubField(int[] subproperty, MQSub subobject, int fieldid)
        {
            // An empty array means the parameter was not supplied; false is returned without any
            // prompt or request, and the caller leaves the local field alone.
            if (subproperty.Length > 0)
            {
                // Force skips the confirmation; -WhatIf still only previews forced changes.
                if (!this.Forced(Force))
                {
                    // ShouldProcess also returns false under -WhatIf, after printing the first
                    // text, which quotes element 0 as the new value; no request is built then.
                    if (!ShouldProcess("Modify " + MQSub.GetPropertyDescription(fieldid) + " of " + subobject.SubName + " on " + subobject.QueueManager.Name.Trim() + " to " + subproperty[0], "Modifying " + MQSub.GetPropertyDescription(fieldid) + " of " + subobject.SubName + " on " + subobject.QueueManager.Name.Trim() + " to " + subproperty[0], "Confirm change to WebSphere MQ object"))
                        return false;
                }
                // Only element 0 is sent; for example, -Expiry 100,200 changes the expiry to 100,
                // and the later elements are ignored.
                return SendPCFModifyCommand(fieldid, subproperty[0], subobject.SubName, subobject.QueueManager);
            }
            return false;
        }
        /// <summary>
        /// Same flow as the int[] overload, for text attributes, including the topic string and
        /// topic object name.
        /// </summary>
        private bool ModifySubField(string[] subproperty, MQSub subobject, int fieldid)
        {
            if (subproperty.Length > 0)
            {
                if (!this.Forced(Force))
                {
                    if (!ShouldProcess("Modify " + MQSub.GetPropertyDescription(fieldid) + " of " + subobject.SubName + " on " + subobject.QueueManager.Name.Trim() + " to " + subproperty[0], "Modifying " + MQSub.GetPropertyDescription(fieldid) + " of " + subobject.SubName + " on " + subobject.QueueManager.Name.Trim() + " to " + subproperty[0], "Confirm change to WebSphere MQ object"))
                        return false;
                }
                // The value is passed to the request exactly as given, with no trimming or length
                // check here.
                return SendPCFModifyCommand(fieldid, subproperty[0], subobject.SubName, subobject.QueueManager);
            }
            return false;
        }
    }
}
