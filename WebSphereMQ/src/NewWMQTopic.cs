/*
 * Creates topic objects on one or more queue managers through PCF. Each pipeline record chooses
 * its target queue managers from the bound parameter set. It then builds one create request per
 * topic name, holding that name, the shared topic string and every optional string and enumerated
 * attribute. Each attribute is added by an AddTopicField overload that falls back to the Like
 * template when the parameter is empty, and enum arrays reach the integer overload as int arrays.
 * Each request is sent on its own agent connection to every queue manager that passes
 * confirmation, and a PCF failure is reported without stopping the rest.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    #region Cmdlet

    /// <summary>
    /// Create a WebSphere MQ topic object.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "WMQTopic", SupportsShouldProcess=true, DefaultParameterSetName="GetQmgr")]
    public class NewWMQTopic : PSCmdlet
    {
        /// <summary>
        /// Each name gets its own request; every request carries the same topic string and
        /// attributes.
        /// </summary>
        private string[] topicNames = new string[0];
        /// <summary>
        /// <para type="description">The name of the topic to create.</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                    ValueFromPipelineByPropertyName=true,
                    Position=0, Mandatory=true)]
        [Parameter(ParameterSetName="Default")]
        [Parameter(ParameterSetName="GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("topic", "name")]
        public string[] TopicName {
            get {
                return topicNames;
            }
            set {
                topicNames = value;
            }
        }

        /// <summary>
        /// Mandatory in every parameter set and shared by all topic names; one value is sent as a
        /// plain string, more than one as a padded string list.
        /// </summary>
        private string[] topicpropTopicString = new string[0];
        /// <summary>
        /// <para type="description">Topic string.</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                   ValueFromPipelineByPropertyName=true,
                   Position=1, Mandatory=true)]
        [ValidateNotNullOrEmpty]
        [Alias("TOPICSTR")]
        public string[] TopicString {
            get {
                return topicpropTopicString;
            }
            set {
                topicpropTopicString = value;
            }
        }

        /// <summary>
        /// Used only in the Default parameter set, where the queue managers are taken as given.
        /// </summary>
        private MQQueueManager[] queueManagers = new MQQueueManager[0];

        /// <summary>
        /// <para type="description">The queue manager to create the topic on.</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                   ParameterSetName="Default",
                   ValueFromPipelineByPropertyName=true,
                   Position=2, Mandatory=false)]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr {
            get {
                return queueManagers;
            }
            set {
                queueManagers = value;
            }
        }

        /// <summary>
        /// Resolved through GetWMQQueueManager in the GetQmgr set, the cmdlet's default; stays "*"
        /// unless QmgrName is bound.
        /// </summary>
        private string[] queueManagerNames = { "*" };
        /// <summary>
        /// <para type="description">The name of the queue manager to create the topic on. Default is "*" (all queue managers)</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                   ParameterSetName="GetQmgr",
                   ValueFromPipelineByPropertyName=true,
                   Position=2, Mandatory=false)]
        [ValidateNotNullOrEmpty]
        public string[] QmgrName {
            get {
                return queueManagerNames;
            }
            set {
                queueManagerNames = value;
            }
        }

        /// <summary>
        /// Fallback source for every attribute left empty, read by PCF field identifier through
        /// GetStrProperties and GetIntProperties.
        /// </summary>
        private MQTopic topicTemplate;
        /// <summary>
        /// <para type="description">The topic to use as a template. Properties that are specified will override properties from the template</para>
        /// </summary>
        [Parameter(ParameterSetName="Default")]
        [Parameter(ParameterSetName="GetQmgr")]
        [Parameter(Mandatory=false)]
        [ValidateNotNullOrEmpty]
        public MQTopic Like {
            get {
                return topicTemplate;
            }
            set {
                topicTemplate = value;
            }
        }

        /// <summary>
        /// Handed to the Forced check before each send; when that check passes, ShouldProcess is
        /// not called at all.
        /// </summary>
        private SwitchParameter force = false;
        /// <summary>
        /// <para type="description">Force the action without asking for confirmation if ShouldProcess is true.</para>
        /// </summary>
        [Parameter()]
        public SwitchParameter Force {
            get {
                return force;
            }
            set {
                force = value;
            }
        }

        /// <summary>
        /// When set, the replace value is added to every request after all topic attributes.
        /// </summary>
        private SwitchParameter replace = false;
        /// <summary>
        /// <para type="description">Replace the topic if it already exists.</para>
        /// </summary>
        [Parameter()]
        public SwitchParameter Replace {
            get {
                return replace;
            }
            set {
                replace = value;
            }
        }

        /// <summary>
        /// Empty means not given; AddTopicField then takes the description from the template, or
        /// sends none.
        /// </summary>
        private string[] topicpropDescription = new string[0];
        /// <summary>
        /// <para type="description">Topic description.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DESCR","TopicDescription","Description")]
        public string[] TopicDesc {
            get {
                return topicpropDescription;
            }
            set {
                topicpropDescription = value;
            }
        }

        /// <summary>
        /// Each element's numeric value is what gets sent; an empty array leaves the field to the
        /// template or omits it.
        /// </summary>
        private MQC.InhibitPubTypes[] topicpropInhibitPub = new MQC.InhibitPubTypes[0];
        /// <summary>
        /// <para type="description">Specifies whether publications are permitted for this topic.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("PUB")]
        public MQC.InhibitPubTypes[] InhibitPublications {
            get {
                return topicpropInhibitPub;
            }
            set {
                topicpropInhibitPub = value;
            }
        }

        /// <summary>
        /// Sent like the publication setting: one value as a single integer, several as an integer
        /// list.
        /// </summary>
        private MQC.InhibitSubTypes[] topicpropInhibitSub = new MQC.InhibitSubTypes[0];
        /// <summary>
        /// <para type="description">Specifies whether subscriptions are permitted for this topic.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("SUB")]
        public MQC.InhibitSubTypes[] InhibitSubscriptions {
            get {
                return topicpropInhibitSub;
            }
            set {
                topicpropInhibitSub = value;
            }
        }

        /// <summary>
        /// Shares its enum type with SubscriptionScope but travels under its own PCF field.
        /// </summary>
        private MQC.PubSubScopeTypes[] topicpropPubScope = new MQC.PubSubScopeTypes[0];
        /// <summary>
        /// <para type="description">Defines whether this queue manager allows publications to be forwarded to queue managers.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("PUBSCOPE")]
        public MQC.PubSubScopeTypes[] PublicationScope {
            get {
                return topicpropPubScope;
            }
            set {
                topicpropPubScope = value;
            }
        }

        /// <summary>
        /// Sent under the subscription scope field, separate from PublicationScope although both
        /// use the same type.
        /// </summary>
        private MQC.PubSubScopeTypes[] topicpropSubScope = new MQC.PubSubScopeTypes[0];
        /// <summary>
        /// <para type="description">Defines whether this queue manager allows subscriptions to be forwarded to queue managers.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("SUBSCOPE")]
        public MQC.PubSubScopeTypes[] SubscriptionScope {
            get {
                return topicpropSubScope;
            }
            set {
                topicpropSubScope = value;
            }
        }

        /// <summary>
        /// A string attribute handled like the description, with the same template fallback.
        /// </summary>
        private string[] topicpropClusterName = new string[0];
        /// <summary>
        /// <para type="description">The name of the cluster to which this topic belongs.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("CLUSTER")]
        public string[] ClusterName {
            get {
                return topicpropClusterName;
            }
            set {
                topicpropClusterName = value;
            }
        }

        /// <summary>
        /// Cast to int[] in ProcessRecord, so the enum's numeric values are what the request
        /// carries.
        /// </summary>
        private MQC.TopicDefaultPersistentTypes[] topicpropTopicDefaultPersistence = new MQC.TopicDefaultPersistentTypes[0];
        /// <summary>
        /// <para type="description">The default message persistence.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DEFPSIST", "TopicDefaultPersistence")]
        public MQC.TopicDefaultPersistentTypes[] DefPersistence {
            get {
                return topicpropTopicDefaultPersistence;
            }
            set {
                topicpropTopicDefaultPersistence = value;
            }
        }

        /// <summary>
        /// Already int, so its cast in ProcessRecord changes nothing; values reach the field only
        /// through the setter check below.
        /// </summary>
        private int[] topicpropTopicDefaultPriority = new int[0];
        /// <summary>
        /// <para type="description">The default message priority.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DEFPRTY", "TopicDefaultPriority")]
        public int[] DefPriority {
            get {
                return topicpropTopicDefaultPriority;
            }
            set {
                // Accepts the array only when its first element is the as-queue-default constant
                // or lies from 0 to 9. For 5 the array is stored. For 12 the assignment is ignored
                // and the previous value stays, which by default is empty, so the template
                // applies. Later elements are not checked.
                if (value[0] == MQC.PRIORITY_AS_Q_DEF ||
                    (value[0] >= 0 && value[0] <= 9)) {
                        topicpropTopicDefaultPriority = value;
                    }
            }
        }

        /// <summary>
        /// Sent as a string, or as a padded string list when several names are given; empty falls
        /// back to the template.
        /// </summary>
        private string[] topicpropDurableModelQName = new string[0];
        /// <summary>
        /// <para type="description">Name of local queue that will be used as a model for dynamically-created durable subscription queues.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("MDURMDL")]
        public string[] DurableModelQName {
            get {
                return topicpropDurableModelQName;
            }
            set {
                topicpropDurableModelQName = value;
            }
        }

        /// <summary>
        /// Handled like DurableModelQName but sent under the non-durable model queue field.
        /// </summary>
        private string[] topicpropNonDurableModelQName = new string[0];
        /// <summary>
        /// <para type="description">Name of local queue that will be used as a model for dynamically-created non-durable subscription queues.
        /// </para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("MNDURMDL")]
        public string[] NonDurableModelQName {
            get {
                return topicpropNonDurableModelQName;
            }
            set {
                topicpropNonDurableModelQName = value;
            }
        }

        /// <summary>
        /// Added as the first of the integer attributes; when empty, the template's value is used
        /// if there is a template.
        /// </summary>
        private MQC.TopicTypes[] topicpropTopicType = new MQC.TopicTypes[0];
        /// <summary>
        /// <para type="description">The type of the topic.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("TYPE")]
        public MQC.TopicTypes[] TopicType {
            get {
                return topicpropTopicType;
            }
            set {
                topicpropTopicType = value;
            }
        }

        /// <summary>
        /// Enum values travel as integers under the default put response field.
        /// </summary>
        private MQC.DefPutResponseTypes[] topicpropDefPutResponse = new MQC.DefPutResponseTypes[0];
        /// <summary>
        /// <para type="description">The default put response type.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DEFPRESP")]
        public MQC.DefPutResponseTypes[] DefPutResponse {
            get {
                return topicpropDefPutResponse;
            }
            set {
                topicpropDefPutResponse = value;
            }
        }

        /// <summary>
        /// Empty unless bound, and then the template decides whether the field is sent.
        /// </summary>
        private MQC.DurableSubscriptionTypes[] topicpropDurableSubscriptions = new MQC.DurableSubscriptionTypes[0];
        /// <summary>
        /// <para type="description">Specifies whether applications are permitted to make durable subscriptions.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DURSUB")]
        public MQC.DurableSubscriptionTypes[] DurableSubscriptions {
            get {
                return topicpropDurableSubscriptions;
            }
            set {
                topicpropDurableSubscriptions = value;
            }
        }

        /// <summary>
        /// Separate from PersistentMsgDelivery although both use the same delivery enum; each goes
        /// under its own field.
        /// </summary>
        private MQC.MsgDeliveryTypes[] topicpropNonPersistentMsgDelivery = new MQC.MsgDeliveryTypes[0];
        /// <summary>
        /// <para type="description">The way in which undelivered, non-persistent messages are handled.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("NPMSGDLV")]
        public MQC.MsgDeliveryTypes[] NonPersistentMsgDelivery {
            get {
                return topicpropNonPersistentMsgDelivery;
            }
            set {
                topicpropNonPersistentMsgDelivery = value;
            }
        }

        /// <summary>
        /// Sent under the persistent delivery field with the same single-or-list rule as the other
        /// enum attributes.
        /// </summary>
        private MQC.MsgDeliveryTypes[] topicpropPersistentMsgDelivery = new MQC.MsgDeliveryTypes[0];
        /// <summary>
        /// <para type="description">The way in which undelivered, persistent messages are handled.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("PMSGDLV")]
        public MQC.MsgDeliveryTypes[] PersistentMsgDelivery {
            get {
                return topicpropPersistentMsgDelivery;
            }
            set {
                topicpropPersistentMsgDelivery = value;
            }
        }

        /// <summary>
        /// Converted and sent as integers like the other enum attributes.
        /// </summary>
        private MQC.ProxySubscriptionsTypes[] topicpropProxySubscriptions = new MQC.ProxySubscriptionsTypes[0];
        /// <summary>
        /// <para type="description">Controls whether proxy subscriptions are sent for this topic to directly connected queue managers.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("PROXYSUB")]
        public MQC.ProxySubscriptionsTypes[] ProxySubscriptions {
            get {
                return topicpropProxySubscriptions;
            }
            set {
                topicpropProxySubscriptions = value;
            }
        }

        /// <summary>
        /// Last of the attributes added to each request, just before the optional replace value.
        /// </summary>
        private MQC.WildcardOperationTypes[] topicpropWildcardOperation = new MQC.WildcardOperationTypes[0];
        /// <summary>
        /// <para type="description">When a subscription is made to a topic, this attribute defines the behaviour with respect to wildcards used in the topic string.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("WILDCARD")]
        public MQC.WildcardOperationTypes[] WildcardOperation {
            get {
                return topicpropWildcardOperation;
            }
            set {
                topicpropWildcardOperation = value;
            }
        }

        /// <summary>
        /// One element, so the integer overload always sends replace as a single value and never
        /// reads the template for it.
        /// </summary>
        private static int[] setreplace = { CMQCFC.MQRP_YES };

        /// <summary>
        /// <para type="description">The main processing method executed for each input queue manager.</para>
        /// </summary>
        protected override void ProcessRecord ()
        {
            // Rebuilt on each call, so every pipeline record resolves its own targets.
            List<MQQueueManager> queueManagers;

            // Default when Qmgr objects are bound, GetQmgr otherwise since it is the default set;
            // any other value ends the pipeline with a terminating error.
            switch (ParameterSetName) {
                case "Default":
                  queueManagers = new List<MQQueueManager>(this.queueManagers);
                  break;
                case "GetQmgr":
                  queueManagers = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                  break;
                default:
                  ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                  // Unreached once ThrowTerminatingError throws, but it lets the compiler see
                  // queueManagers assigned before the loops.
                  return;
            }

            // The request for a topic is built once and reused unchanged for each target queue
            // manager.
            foreach (string topicName in topicNames) {
                /* Create PCF message to send */
                PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CREATE_TOPIC);
                // The topic name goes in first, then the string attributes, then the integer ones.
                pcfRequest.AddParameter(CMQC.MQCA_TOPIC_NAME, topicName);
                // Mandatory, so normally present; with several strings bound it goes as a padded
                // string list rather than a single value.
                AddTopicField(topicpropTopicString, CMQC.MQCA_TOPIC_STRING, pcfRequest);
                AddTopicField(topicpropDescription, CMQC.MQCA_TOPIC_DESC, pcfRequest);
                AddTopicField(topicpropClusterName, CMQC.MQCA_CLUSTER_NAME, pcfRequest);
                AddTopicField(topicpropDurableModelQName, CMQC.MQCA_MODEL_DURABLE_Q, pcfRequest);
                AddTopicField(topicpropNonDurableModelQName, CMQC.MQCA_MODEL_NON_DURABLE_Q, pcfRequest);

                // Casting through Array lets the runtime treat the enum array as int[] without
                // copying, which it permits when the enum's underlying type matches int in size; a
                // direct cast from an enum array to int[] does not compile.
                AddTopicField((int[])(Array)topicpropTopicType, CMQC.MQIA_TOPIC_TYPE, pcfRequest);
                AddTopicField((int[])(Array)topicpropInhibitPub, CMQC.MQIA_INHIBIT_PUB, pcfRequest);
                AddTopicField((int[])(Array)topicpropInhibitSub, CMQC.MQIA_INHIBIT_SUB, pcfRequest);
                AddTopicField((int[])(Array)topicpropTopicDefaultPersistence, CMQC.MQIA_TOPIC_DEF_PERSISTENCE, pcfRequest);
                // Already an int array, so this cast passes it through unchanged.
                AddTopicField((int[])(Array)topicpropTopicDefaultPriority, CMQC.MQIA_DEF_PRIORITY, pcfRequest);
                AddTopicField((int[])(Array)topicpropDefPutResponse, CMQC.MQIA_DEF_PUT_RESPONSE_TYPE, pcfRequest);
                AddTopicField((int[])(Array)topicpropDurableSubscriptions, CMQC.MQIA_DURABLE_SUB, pcfRequest);
                AddTopicField((int[])(Array)topicpropNonPersistentMsgDelivery, CMQC.MQIA_NPM_DELIVERY, pcfRequest);
                AddTopicField((int[])(Array)topicpropPersistentMsgDelivery, CMQC.MQIA_PM_DELIVERY, pcfRequest);
                AddTopicField((int[])(Array)topicpropProxySubscriptions, CMQC.MQIA_PROXY_SUB, pcfRequest);
                AddTopicField((int[])(Array)topicpropPubScope, CMQC.MQIA_PUB_SCOPE, pcfRequest);
                AddTopicField((int[])(Array)topicpropSubScope, CMQC.MQIA_SUB_SCOPE, pcfRequest);
                AddTopicField((int[])(Array)topicpropWildcardOperation, CMQC.MQIA_WILDCARD_OPERATION, pcfRequest);
                // Appended last and only when the switch is set.
                if (replace.ToBool()) {
                  AddTopicField(setreplace, CMQCFC.MQIACF_REPLACE, pcfRequest);
                }

                /* Send to queue manager(s) */
                foreach (MQQueueManager queueManager in queueManagers) {
                    // With -Force no confirmation is asked; -WhatIf still only previews. Without
                    // -Force, each topic and queue manager pair is confirmed separately.
                    if (this.Forced(Force) || this.ShouldProcess("Create " + topicName + " on " + queueManager.Name.Trim(),
                                                "Creating " + topicName + " on " + queueManager.Name.Trim(),
                                                "Confirm creation of WebSphere MQ object")) {
                        /* create the topic */
                        PCFMessageAgent agent = new PCFMessageAgent();
                        // Only set inside the try block; the first response is read for its
                        // parameters and then dropped.
                        PCFMessage[] responses = null;
                        try {
                            // Each topic and queue manager pair gets a new agent and connection.
                            agent.Connect(queueManager.GetConnection(this));
                            responses = agent.Send(pcfRequest, true);
                            responses[0].GetParameters();
                        }
                        catch (IBM.WMQ.PCF.PCFException ex) {
                            // Names the queue manager and gives the completion and reason codes
                            // from the PCF failure, keeping the failure as the inner exception.
                            ErrorRecord errorRecord = new ErrorRecord(
                                new System.Management.Automation.RuntimeException("Failed (" +
                                                                                    ex.CompCode + ") on " +
                                                                                    queueManager.Name.Trim() +
                                                                                    " due to reason code: " +
                                                                                    ex.ReasonCode, ex),
                                                                                    "Error creating queues on " + queueManager.Name.Trim(),
                                                                                    ErrorCategory.InvalidOperation,
                                                                                    null);
                            WriteError(errorRecord);
                            // Goes on to the next queue manager once finally has disconnected;
                            // exceptions other than PCFException are not caught and end
                            // ProcessRecord.
                            continue;
                        }
                        finally {
                            // Runs whether the send succeeded or failed, so no agent stays
                            // connected after its pair.
                            agent.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <para type="description">Utility method to add a string topic property to the PCF request.</para>
        /// </summary>
        private void AddTopicField(string[] topicproperty, int fieldid, PCFMessage pcfRequest)
        {
          // The template is read only when the parameter array is empty; if no template is set,
          // the empty array falls through to the debug branch.
          if (topicproperty.Length == 0 && topicTemplate != null) {
            WriteDebug("using template");
            topicproperty = topicTemplate.GetStrProperties(fieldid);
          }

          // A single value always goes as a plain string, whichever field it is; no field here is
          // forced to a list.
          if (topicproperty.Length == 1) {
            pcfRequest.AddParameter(fieldid, topicproperty[0]);
          } else if (topicproperty.Length > 1) {
            // Pads every entry to one width from the longest value. Lengths 5 and 14 give (14/4 +
            // 1) * 4 = 16, and a longest of 12 also gives 16, since a full 4 is added even on an
            // exact multiple.
            int strlength = 0;
            foreach(string s in topicproperty) {
              if (s.Length > strlength) { strlength = s.Length; }
            }
            // Round up to word boundaries
            strlength = ((strlength/4) + 1) * 4;
            WriteDebug("strlength = " + strlength);
            // A copy is padded, so the caller's parameter array keeps its own strings.
            topicproperty = (string[])topicproperty.Clone();
            for(int i = 0; i < topicproperty.Length; i++) {
              topicproperty[i] = topicproperty[i].PadRight(strlength);
            }
            // The padded copy goes as a string list parameter.
            pcfRequest.AddParameter(fieldid, topicproperty);
          } else {
            // No parameter value and no template value, so the field is left out.
            WriteDebug("no values to modify");
          }
        }

        /// <summary>
        /// Integer overload for every enum attribute, the priority and the replace value, with the
        /// same empty-means-template rule.
        /// </summary>
        private void AddTopicField(int[] topicproperty, int fieldid, PCFMessage pcfRequest)
        {
            if (topicproperty.Length == 0 && topicTemplate != null) {
              WriteDebug("using template");
              topicproperty = topicTemplate.GetIntProperties(fieldid);
            }

            // One value goes as a single integer, several as an integer list.
            if (topicproperty.Length == 1) {
              pcfRequest.AddParameter(fieldid, topicproperty[0]);
            } else if (topicproperty.Length > 1) {
              pcfRequest.AddParameter(fieldid, topicproperty);
            } else {
              // Neither the parameter nor the template supplied a value, so the request omits this
              // field.
              WriteDebug("no values to modify");
            }
        }
    }

    #endregion Cmdlet
}
