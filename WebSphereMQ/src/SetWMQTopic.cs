namespace WebSphereMQ {
	using System;
	using System.Management.Automation;
	using IBM.WMQ;
	using IBM.WMQ.PCF;
	using System.Collections;
	
	/// <summary>
	/// Changes properties of a topic
	/// </summary>
	[System.Management.Automation.Cmdlet("Set", "WMQTopic", SupportsShouldProcess=true)]
	public class SetWMQTopic : PSCmdlet	{

		#region Parameters
		/// <summary>
		/// <para type="description">The topic objects to modify</para>
		/// </summary>
		[ValidateNotNullOrEmpty]
		[Parameter (Position=0, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)]
		[Alias("Topic", "Name")]
		public MQTopic[] TopicName {
			get {return (this.topicObjects); }
			set {this.topicObjects = value; }
		}
		private MQTopic[] topicObjects =  new MQTopic[0];
		/// <summary>
		/// <para type="description">Topic string</para>
		/// </summary>
		[Parameter (Position=1, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true)]
		[ValidateNotNullOrEmpty]
		[Alias("TOPICSTR")]
		public string[] TopicString {
			get{ return(this.topicpropTopicString); }
			set { this.topicpropTopicString = value;}
		}
		private string[] topicpropTopicString = new string[0];
		/// <summary>
		/// <para type="description">Indicates whether topic object should be passed on the pipeline after modification</para>
		/// </summary>
		[Parameter]
		public SwitchParameter PassThru {
			get {return(this.passThru) ;}
			set {this.passThru = value; }
		}
		private SwitchParameter passThru = new SwitchParameter(false) ;
		/// <summary>
		/// <para type="description">Execute command without prompting</para>
		/// </summary>
		[Parameter]
		public SwitchParameter Force {
			get {return(this.force) ;}
			set {this.force = value; }
		}
		private SwitchParameter force = new SwitchParameter(false) ;

		/// <summary>
		/// <para type="description">Description of the object.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("DESCR", "TopicDescription")]
		public string[] TopicDesc
		{
			get { return(this.topicpropDescription); }
			set { this.topicpropDescription = value; }
		}
		private string[] topicpropDescription = new string[0];
		/// <summary>
		/// <para type="description">Controls whether publications for the topic object are allowed.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("PUB")]
		public MQC.InhibitPubTypes[] InhibitPublications
		{
			get { return(this.topicpropInhibitPub); }
			set { this.topicpropInhibitPub = value; }
		}
		private MQC.InhibitPubTypes[] topicpropInhibitPub = new MQC.InhibitPubTypes[0];
		/// <summary>
		/// <para type="description">Controls whether subscriptions to the topic object are allowed.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("SUB")]
		public MQC.InhibitSubTypes[] InhibitSubscriptions
		{
			get { return(this.topicpropInhibitSub); }
			set { this.topicpropInhibitSub = value; }
		}
		private MQC.InhibitSubTypes[] topicpropInhibitSub = new MQC.InhibitSubTypes[0];
		/// <summary>
		/// <para type="description">Determines whether the namespace publication applies to publications in this queue manager only, or to publications in the queue manager and propagated to all queue managers directly connected via a publish/subscribe hierarchy.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("PUBSCOPE")]
		public MQC.PubSubScopeTypes[] PublicationScope
		{
			get { return(this.topicpropPubScope); }
			set { this.topicpropPubScope = value; }
		}
		private MQC.PubSubScopeTypes[] topicpropPubScope = new MQC.PubSubScopeTypes[0];
		/// <summary>
		/// <para type="description">Determines whether the namespace subscription applies to subscriptions in this queue manager only, or to subscriptions in the queue manager and propagated to all queue managers directly connected via a publish/subscribe hierarchy.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("SUBSCOPE")]
		public MQC.PubSubScopeTypes[] SubscriptionScope
		{
			get { return(this.topicpropSubScope); }
			set { this.topicpropSubScope = value; }
		}
		private MQC.PubSubScopeTypes[] topicpropSubScope = new MQC.PubSubScopeTypes[0];
		/// <summary>
		/// <para type="description">Name of cluster to which this topic belongs.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("CLUSTER")]
		public string[] ClusterName
		{
			get { return(this.topicpropClusterName); }
			set { this.topicpropClusterName = value; }
		}
		private string[] topicpropClusterName = new string[0];
		/// <summary>
		/// <para type="description">Default persistence of messages published to the topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("DEFPSIST", "TopicDefaultPersistence", "DefaultPersistence")]
		public MQC.TopicDefaultPersistentTypes[] DefPersistence
		{
			get { return(this.topicpropTopicDefaultPersistence); }
			set { this.topicpropTopicDefaultPersistence= value; }
		}
		private MQC.TopicDefaultPersistentTypes[] topicpropTopicDefaultPersistence = new MQC.TopicDefaultPersistentTypes[0];
		/// <summary>
		/// <para type="description">Default priority of messages published to the topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("DEFPRTY", "TopicDefaultPriority", "DefaultPriority")]
		public int[] DefPriority
		{
			get { return(this.topicpropTopicDefaultPriority); }
			set 
			{
				// Only the first element is checked: -2 or 0 to 9 is kept, and any other first
				// value is refused with an error.
				if (value[0]==-2)
					this.topicpropTopicDefaultPriority = value;
				else if ((value[0] >= 0) && (value[0] <= 9))
					this.topicpropTopicDefaultPriority = value;
				else throw new ArgumentOutOfRangeException("DefPriority", value[0], "The priority is -2 or 0 to 9.");
				
			}
		}
		private int[] topicpropTopicDefaultPriority = new int[0];
		/// <summary>
		/// <para type="description">Name of the model queue for all durable subscriptions that use this matching topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("MDURMDL")]
		public string[] DurableModelQName
		{
			get { return(this.topicpropDurableModelQName); }
			set { this.topicpropDurableModelQName = value; }
		}
		private string[] topicpropDurableModelQName = new string[0];
		/// <summary>
		/// <para type="description">Name of the model queue for all non-durable subscriptions that use this matching topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("MNDURMDL")]
		public string[] NonDurableModelQName
		{
			get { return(this.topicpropNonDurableModelQName); }
			set { this.topicpropNonDurableModelQName = value; }
		}
		private string[] topicpropNonDurableModelQName = new string[0];
		/// <summary>
		/// <para type="description">Types of topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("TYPE")]
		public MQC.TopicTypes[] TopicType
		{
			get { return(this.topicpropTopicType); }
			set { this.topicpropTopicType = value; }
		}
		private MQC.TopicTypes[] topicpropTopicType = new MQC.TopicTypes[0];
		/// <summary>
		/// <para type="description">Type of put response that applies when an application issues a put message and omits the response options field.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("DEFPRESP", "DefaultPutResponse")]
		public MQC.DefPutResponseTypes[] DefPutResponse
		{
			get { return(this.topicpropDefPutResponse); }
			set { this.topicpropDefPutResponse= value; }
		}
		private MQC.DefPutResponseTypes[] topicpropDefPutResponse = new MQC.DefPutResponseTypes[0];
		/// <summary>
		/// <para type="description">Controls whether applications are to be allowed register durable subscriptions, and whether those applications are to be allowed close or alter those subscriptions.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("DURSUB")]
		public MQC.DurableSubscriptionTypes[] DurableSubscriptions
		{
			get { return(this.topicpropDurableSubscriptions); }
			set { this.topicpropDurableSubscriptions= value; }
		}
		private MQC.DurableSubscriptionTypes[] topicpropDurableSubscriptions = new MQC.DurableSubscriptionTypes[0];
		/// <summary>
		/// <para type="description">Delivery mechanism for non-persistent messages published to this topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("NPMSGDLV")]
		public MQC.MsgDeliveryTypes[] NonPersistentMsgDelivery
		{
			get { return(this.topicpropNonPersistentMsgDelivery); }
			set { this.topicpropNonPersistentMsgDelivery= value; }
		}
		private MQC.MsgDeliveryTypes[] topicpropNonPersistentMsgDelivery = new MQC.MsgDeliveryTypes[0];
		/// <summary>
		/// <para type="description">Delivery mechanism for persistent messages published to this topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("PMSGDLV")]
		public MQC.MsgDeliveryTypes[] PersistentMsgDelivery
		{
			get { return(this.topicpropPersistentMsgDelivery); }
			set { this.topicpropPersistentMsgDelivery= value; }
		}
		private MQC.MsgDeliveryTypes[] topicpropPersistentMsgDelivery = new MQC.MsgDeliveryTypes[0];
		/// <summary>
		/// <para type="description">Controls when subscriptions are to be proxied to a queue manager.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("PROXYSUB")]
		public MQC.ProxySubscriptionsTypes[] ProxySubscriptions
		{
			get { return(this.topicpropProxySubscriptions); }
			set { this.topicpropProxySubscriptions= value; }
		}
		private MQC.ProxySubscriptionsTypes[] topicpropProxySubscriptions = new MQC.ProxySubscriptionsTypes[0];
		/// <summary>
		/// <para type="description">Controls the treatment of wildcard subscriptions that match this topic.</para>
		/// </summary>
		[Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
		[Alias("WILDCARD")]
		public MQC.WildcardOperationTypes[] WildcardOperation
		{
			get { return(this.topicpropWildcardOperation); }
			set { this.topicpropWildcardOperation = value; }
		}
		private MQC.WildcardOperationTypes[] topicpropWildcardOperation = new MQC.WildcardOperationTypes[0];

		#endregion
		
		#region Internal Methods
		/// <summary>
		/// The main processing loop for the Cmdlet
		/// </summary>
		protected override void ProcessRecord() {
			// Each property is sent as its own PCF command, so a topic can end up with some
			// changes applied and others not if one is declined or fails.
			foreach (MQTopic topicobject in topicObjects) {
				WriteDebug ("Modifying " + topicobject.TopicName  +
					" on " + topicobject.QueueManager.Name.Trim());
				// The CLR lets an enum array whose underlying type is int be viewed as int[]
				// through an object cast, so one integer overload serves all enum-typed settings
				// without copying.
				if (this.ModifyTopicField((int[])(object)this.topicpropTopicDefaultPersistence, topicobject, MQC.MQIA_TOPIC_DEF_PERSISTENCE))
					topicobject.DefPersistence = this.topicpropTopicDefaultPersistence[0];
				if (this.ModifyTopicField(this.topicpropTopicDefaultPriority, topicobject, MQC.MQIA_DEF_PRIORITY))
					topicobject.DefPriority = this.topicpropTopicDefaultPriority[0];
				if (this.ModifyTopicField(this.topicpropDescription, topicobject, MQC.MQCA_TOPIC_DESC))
					topicobject.TopicDesc = this.topicpropDescription[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropInhibitPub, topicobject, MQC.MQIA_INHIBIT_PUB))
					topicobject.InhibitPublications = this.topicpropInhibitPub[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropInhibitSub, topicobject, MQC.MQIA_INHIBIT_SUB))
					topicobject.InhibitSubscriptions = this.topicpropInhibitSub[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropPubScope, topicobject, MQC.MQIA_PUB_SCOPE))
					topicobject.PublicationScope = this.topicpropPubScope[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropSubScope, topicobject, MQC.MQIA_SUB_SCOPE))
					topicobject.SubscriptionScope = this.topicpropSubScope[0];
				if (this.ModifyTopicField(this.topicpropClusterName, topicobject, MQC.MQCA_CLUSTER_NAME))
					topicobject.ClusterName = this.topicpropClusterName[0];
				if (this.ModifyTopicField(this.topicpropDurableModelQName, topicobject, MQC.MQCA_MODEL_DURABLE_Q))
					topicobject.DurableModelQName = this.topicpropDurableModelQName[0];
				if (this.ModifyTopicField(this.topicpropNonDurableModelQName, topicobject, MQC.MQCA_MODEL_NON_DURABLE_Q))
					topicobject.NonDurableModelQName = this.topicpropNonDurableModelQName[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropTopicType, topicobject, MQC.MQIA_TOPIC_TYPE))
					topicobject.TopicType = this.topicpropTopicType[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropDefPutResponse, topicobject, MQC.MQIA_DEF_PUT_RESPONSE_TYPE))
					topicobject.DefPutResponse = this.topicpropDefPutResponse[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropDurableSubscriptions, topicobject, MQC.MQIA_DURABLE_SUB))
					topicobject.DurableSubscriptions = this.topicpropDurableSubscriptions[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropNonPersistentMsgDelivery, topicobject, MQC.MQIA_NPM_DELIVERY))
					topicobject.NonPersistentMsgDelivery = this.topicpropNonPersistentMsgDelivery[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropPersistentMsgDelivery, topicobject, MQC.MQIA_PM_DELIVERY))
					topicobject.PersistentMsgDelivery = this.topicpropPersistentMsgDelivery[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropProxySubscriptions, topicobject, MQC.MQIA_PROXY_SUB))
					topicobject.ProxySubscriptions = this.topicpropProxySubscriptions[0];
				if (this.ModifyTopicField((int[])(object)this.topicpropWildcardOperation, topicobject, MQC.MQIA_WILDCARD_OPERATION))
					topicobject.WildcardOperation = this.topicpropWildcardOperation[0];
				
				// The topic is written once, after all of its requested changes, not once per
				// property.
				if (this.passThru.ToBool()) {
					WriteObject(topicobject);
				}

			}
		}
		
		/// <summary>
		/// Send a PCF command to modify a datastring property 
		/// </summary>
		/// <param name="id">The PCF ID of the property to modify</param>
		/// <param name="newval">The new value of the property</param>
		/// <param name="objname">The name of the object to modify</param>
		/// <param name="hostqmgr">The queue manager to host the PCF commands</param>
		private bool SendPCFModifyCommand (int id, string newval, string objname, MQQueueManager hostqmgr) { 
			
			// Build a PCF request
			PCFMessage requestPCF = BuildPCFRequest(id, newval, objname);
			
			//Send the request
			return SendPCFRequest(requestPCF, hostqmgr);
			
		}
		
		/// <summary>
		/// Send a PCF command to modify an integer property
		/// </summary>
		/// <param name="id">The PCF ID of the property to modify</param>
		/// <param name="newval">The new value of the property</param>
		/// <param name="objname">The name of the object to modify</param>
		/// <param name="hostqmgr">The queue manager to host the PCF commands</param>
		private bool SendPCFModifyCommand (int id, int newval, string objname, MQQueueManager hostqmgr ) {
			
			// Build a PCF request
			PCFMessage requestPCF = BuildPCFRequest(id, newval, objname);
			
			//Send the request
			return SendPCFRequest(requestPCF, hostqmgr);
			
		}
		
		/// <summary>
		/// Send a PCF request to the queue manager
		/// </summary>
		/// <param name="pcfRequest">The PCFMessage to send to the Queue Manager</param>
		/// <param name="hostqmgr">The queue manager to host the PCF commands</param>
		private bool SendPCFRequest (PCFMessage pcfRequest, MQQueueManager hostqmgr) {
			// A new agent per request means one connect and disconnect for every changed property.
			PCFMessageAgent AdminAgent = new PCFMessageAgent();
			try {
				AdminAgent.Connect(hostqmgr.GetConnection(this));
				PCFMessage[] responsePCF = AdminAgent.Send(pcfRequest, true);
				// Reading the first response's parameters makes a failure reported by the queue
				// manager surface as a PCFException here.
				responsePCF[0].GetParameters();
				return true;
			}
			catch (PCFException e) {
				// The error is written rather than thrown, so the cmdlet goes on with the
				// remaining properties and topics.
				ErrorRecord er = new ErrorRecord (new RuntimeException
				                                  ("Failed (" + e.CompCode + ") due to reason code: "+ e.ReasonCode, e), 
				                                  "Error accessing topics", ErrorCategory.NotSpecified, null);
				WriteError(er);
				return false;
				
			} finally {
				// Disconnect runs on success and on failure alike, so no agent connection stays
				// open.
				AdminAgent.Disconnect();
			}
		}
		
		/// <summary>
		/// Prepare a PCF request to modify an integer property
		/// </summary>
		/// <param name="id">The PCF ID of the property to modify</param>
		/// <param name="newval">The new value of the property</param>
		/// <param name="objname">The name of the object to modify</param>		
		private PCFMessage BuildPCFRequest (int id, int newval, string objname) {
			// Both builders use the same command code and put the topic name first, then the
			// single property being changed.
			PCFMessage requestPCF = new PCFMessage(MQC.MQCMD_CHANGE_TOPIC);
			requestPCF.AddParameter(MQC.MQCA_TOPIC_NAME, objname);
			requestPCF.AddParameter(id, newval);
			return requestPCF;
		}
		
		/// <summary>
		/// Prepare a PCF request to modify a datastring property
		/// </summary>
		/// <param name="id">The PCF ID of the property to modify</param>
		/// <param name="newval">The new value of the property</param>
		/// <param name="objname">The name of the object to modify</param>		
		private PCFMessage BuildPCFRequest (int id, string newval, string objname) {
			PCFMessage requestPCF = new PCFMessage(MQC.MQCMD_CHANGE_TOPIC);
			requestPCF.AddParameter(MQC.MQCA_TOPIC_NAME, objname);
			requestPCF.AddParameter(id, newval);
			return requestPCF;
		}
		
		/// <summary>
		/// Modify an integer property of a topic, after confirmation unless forced
		/// </summary>
		/// <param name="topicproperty">The requested values; only the first is used</param>
		/// <param name="topicobject">The topic to modify</param>
		/// <param name="fieldid">The PCF ID of the property to modify</param>
		/// <returns>True if the queue manager took the modify command</returns>
		private bool ModifyTopicField (int[] topicproperty, MQTopic topicobject, int fieldid) {
			// An empty array means the parameter was not given; nothing is sent and false is
			// returned, so the caller leaves the local object alone.
			if (topicproperty.Length > 0) {
				// The text shows the first value only, which is also the only value sent.
				string change = MQTopic.GetPropertyDescription(fieldid) + " of " + topicobject.TopicName +
					" on " + topicobject.QueueManager.Name.Trim() + " to " + topicproperty[0];
				// Force skips the -Confirm prompt; -WhatIf still only previews.
				if (this.Forced(this.Force) ||
				    ShouldProcess("Modify " + change, "Modifying " + change, "Confirm change to WebSphere MQ object")) {
					return SendPCFModifyCommand(fieldid, topicproperty[0], topicobject.TopicName, topicobject.QueueManager);
				}
			}
			return false;
		}
		
		/// <summary>
		/// Modify a datastring property of a topic, after confirmation unless forced
		/// </summary>
		/// <param name="topicproperty">The requested values; only the first is used</param>
		/// <param name="topicobject">The topic to modify</param>
		/// <param name="fieldid">The PCF ID of the property to modify</param>
		/// <returns>True if the queue manager took the modify command</returns>
		private bool ModifyTopicField (string[] topicproperty, MQTopic topicobject, int fieldid) {
			// Same rules as the integer overload: empty means unchanged, only the first value is
			// used.
			if (topicproperty.Length > 0) {
				string change = MQTopic.GetPropertyDescription(fieldid) + " of " + topicobject.TopicName +
					" on " + topicobject.QueueManager.Name.Trim() + " to " + topicproperty[0];
				if (this.Forced(this.Force) ||
				    ShouldProcess("Modify " + change, "Modifying " + change, "Confirm change to WebSphere MQ object")) {
					return SendPCFModifyCommand(fieldid, topicproperty[0], topicobject.TopicName, topicobject.QueueManager);
				}
			}
			return false;
		}
		#endregion
	}
}
