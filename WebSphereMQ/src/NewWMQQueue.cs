/*
 * Builds a PCF create-queue command as a PowerShell cmdlet and sends it to one or more queue
 * managers. ProcessRecord first resolves the targets, either from queue manager objects passed in
 * or by a name lookup. It then settles the queue type, taking it from the Like template queue when
 * none was given. For each queue name it builds one request from the name, the type and the
 * optional attributes, using the AddQueueField overloads. Each overload takes its values from the
 * parameter array, or from the template when that array is empty. The finished request is sent to
 * every target after a Force or ShouldProcess check, and PCF failures become non-terminating
 * errors for that queue manager.
 */
using IBM.WMQ;
using IBM.WMQ.PCF;
using System;
using System.Security;
using System.Management;
using System.Management.Automation;
using System.Collections.Generic;

namespace WebSphereMQ
{
    /// <summary>
    /// SupportsShouldProcess is what lets the ShouldProcess call in ProcessRecord honour -WhatIf
    /// and -Confirm. GetQmgr is the default set, so a call that names no queue managers resolves
    /// its targets through QmgrName and its default value.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "WMQQueue", SupportsShouldProcess = true, DefaultParameterSetName = "GetQmgr")]
    public class NewWMQQueue : PSCmdlet
    {

        /// <summary>
        /// Each queue name gets its own request in ProcessRecord, and that request goes to every
        /// resolved queue manager. Two names and three queue managers therefore give up to six
        /// create attempts.
        /// </summary>
        private string[] queueNames = new string[0];
        [Alias("QueueName")]
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "Default")]
        [Parameter(ParameterSetName = "GetQmgr")]
        public string[] Name
        {
            get { return queueNames; }
            set { queueNames = value; }
        }


        /// <summary>
        /// These are the targets in the Default parameter set. ProcessRecord copies them into a
        /// list as they are, with no lookup by name.
        /// </summary>
        private MQQueueManager[] queueManagers = new MQQueueManager[0];
        [ValidateNotNullOrEmpty()]
        [Alias("QueueManager")]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = "Default")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }

        /// <summary>
        /// In the GetQmgr set these names are handed to GetWMQQueueManager.GetMatchingQmgrsByName.
        /// When QmgrName is not given, the one-element array holding "*" is what gets passed.
        /// </summary>
        private string[] queueManagerNames = new string[] { "*" };
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = "GetQmgr")]
        public string[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }


        /// <summary>
        /// This is an existing queue used as a template, and it stays null unless Like is given.
        /// Its queue type is used when QueueType is left at Unknown. Each AddQueueField call also
        /// reads the matching attribute from it whenever the cmdlet's own array for that attribute
        /// is empty.
        /// </summary>
        private MQQueue queueTemplate;
        [ValidateNotNullOrEmpty()]
        [Alias("QueueModel", "Model")]
        [Parameter(Mandatory = false)]
        [Parameter(ParameterSetName = "Default")]
        [Parameter(ParameterSetName = "GetQmgr")]
        public MQQueue Like
        {
            get { return queueTemplate; }
            set { queueTemplate = value; }
        }

        /// <summary>
        /// Force is handed to Forced in ProcessRecord. Because the check there uses a short-circuit
        /// ||, ShouldProcess is never called when Forced returns true. In that case neither a
        /// confirmation prompt nor -WhatIf stops the request from being sent.
        /// </summary>
        private SwitchParameter force = new SwitchParameter(false);
        [Parameter()]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// When set, every request also carries MQIACF_REPLACE with the value held in setreplace.
        /// When not set, no replace field is added to the request at all.
        /// </summary>
        private SwitchParameter replace = new SwitchParameter(false);
        [Parameter()]
        public SwitchParameter Replace
        {
            get { return replace; }
            set { replace = value; }
        }


        /// <summary>
        /// This field has no initializer, so it starts at the enum's default value, and
        /// ProcessRecord treats Unknown as "not given". Once the type is copied from the template,
        /// the field keeps it for later pipeline records handled by the same cmdlet instance.
        /// </summary>
        private MQC.QueueTypes quepropQueueType;
        [Alias("Type")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueTypes QueueType
        {
            get { return quepropQueueType; }
            set { quepropQueueType = value; }
        }

        /// <summary>
        /// Like every optional attribute below, an empty array means "not given": AddQueueField
        /// then falls back to the template or leaves the field out. One value is sent as a single
        /// parameter and several as a list. Enum values go through the generic overload and are
        /// sent as their integer values.
        /// </summary>
        private MQC.DefaultMessagePersistenceTypes[] quepropDefaultMessagePersistence = new MQC.DefaultMessagePersistenceTypes[0];
        [Alias("DEFPSIST", "DefaultMsgPersistence")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DefaultMessagePersistenceTypes[] DefaultMessagePersistence
        {
            get { return quepropDefaultMessagePersistence; }
            set { quepropDefaultMessagePersistence = value; }
        }

        /// <summary>
        /// Plain int arrays such as this one bind to the int[] AddQueueField overload directly and
        /// are sent without conversion. For example, -DefaultMessagePriority 5 adds a single
        /// integer 5 under MQIA_DEF_PRIORITY.
        /// </summary>
        private int[] quepropDefaultMessagePriority = new int[0];
        [Alias("DEFPRTY", "DefaultMsgPriority")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DefaultMessagePriority
        {
            get { return quepropDefaultMessagePriority; }
            set { quepropDefaultMessagePriority = value; }
        }

        /// <summary>
        /// When a string attribute has several values, AddQueueField space-pads them to one shared
        /// width before sending. A single value goes out exactly as given.
        /// </summary>
        private string[] quepropDescription = new string[0];
        [Alias("DESCR", "QueueDesc", "QueueDescription")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Description
        {
            get { return quepropDescription; }
            set { quepropDescription = value; }
        }

        private MQC.InhibitPutTypes[] quepropInhibitPut = new MQC.InhibitPutTypes[0];
        [Alias("PUT")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.InhibitPutTypes[] InhibitPut
        {
            get { return quepropInhibitPut; }
            set { quepropInhibitPut = value; }
        }

        private MQC.InhibitGetTypes[] quepropInhibitGet = new MQC.InhibitGetTypes[0];
        [Alias("GET")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.InhibitGetTypes[] InhibitGet
        {
            get { return quepropInhibitGet; }
            set { quepropInhibitGet = value; }
        }

        /// <summary>
        /// ProcessRecord sends this under MQCA_PROCESS_NAME, and the sibling attributes that follow
        /// each map to the like-named CMQC field in the same way.
        /// </summary>
        private string[] quepropProcessName = new string[0];
        [Alias("PROCESS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ProcessName
        {
            get { return quepropProcessName; }
            set { quepropProcessName = value; }
        }

        private int[] quepropMaximumDepth = new int[0];
        [Alias("MAXDEPTH")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MaximumDepth
        {
            get { return quepropMaximumDepth; }
            set { quepropMaximumDepth = value; }
        }

        private int[] quepropMaximumMessageLength = new int[0];
        [Alias("MAXMSGL", "MaxMsgLength")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MaximumMessageLength
        {
            get { return quepropMaximumMessageLength; }
            set { quepropMaximumMessageLength = value; }
        }

        private int[] quepropBackoutThreshold = new int[0];
        [Alias("BOTHRESH")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] BackoutThreshold
        {
            get { return quepropBackoutThreshold; }
            set { quepropBackoutThreshold = value; }
        }

        private string[] quepropBackoutRequeueName = new string[0];
        [Alias("BOQNAME")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] BackoutRequeueName
        {
            get { return quepropBackoutRequeueName; }
            set { quepropBackoutRequeueName = value; }
        }

        private MQC.ShareabilityTypes[] quepropShareability = new MQC.ShareabilityTypes[0];
        [Alias("SHARE")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ShareabilityTypes[] Shareability
        {
            get { return quepropShareability; }
            set { quepropShareability = value; }
        }

        private MQC.DefaultInputOpenOptionTypes[] quepropDefaultInputOpenOption = new MQC.DefaultInputOpenOptionTypes[0];
        [Alias("DEFSOPT")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DefaultInputOpenOptionTypes[] DefaultInputOpenOption
        {
            get { return quepropDefaultInputOpenOption; }
            set { quepropDefaultInputOpenOption = value; }
        }

        private MQC.HardenGetBackoutTypes[] quepropHardenGetBackout = new MQC.HardenGetBackoutTypes[0];
        [Alias("HARDENBO")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.HardenGetBackoutTypes[] HardenGetBackout
        {
            get { return quepropHardenGetBackout; }
            set { quepropHardenGetBackout = value; }
        }

        /// <summary>
        /// This stays an int array rather than an enum, so whatever integers are given are sent
        /// unchanged under MQIA_MSG_DELIVERY_SEQUENCE.
        /// </summary>
        private int[] quepropMessageDeliverySequence = new int[0];
        [Alias("MSGDLVSQ", "MsgDeliverySequence")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MessageDeliverySequence
        {
            get { return quepropMessageDeliverySequence; }
            set { quepropMessageDeliverySequence = value; }
        }

        private int[] quepropRetentionInterval = new int[0];
        [Alias("RETINTVL")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] RetentionInterval
        {
            get { return quepropRetentionInterval; }
            set { quepropRetentionInterval = value; }
        }

        private MQC.UsageTypes[] quepropUsage = new MQC.UsageTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.UsageTypes[] Usage
        {
            get { return quepropUsage; }
            set { quepropUsage = value; }
        }

        /// <summary>
        /// The initiation queue and the trigger attributes through TriggerData map to
        /// MQCA_INITIATION_Q_NAME and the MQIA_TRIGGER_* and MQCA_TRIGGER_DATA fields. Each one is
        /// added only when it is given or found on the template.
        /// </summary>
        private string[] quepropInitiationQueueName = new string[0];
        [Alias("INITQ", "InitiationQName")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] InitiationQueueName
        {
            get { return quepropInitiationQueueName; }
            set { quepropInitiationQueueName = value; }
        }

        private MQC.TriggerControlTypes[] quepropTriggerControl = new MQC.TriggerControlTypes[0];
        [Alias("TRIGGER")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TriggerControlTypes[] TriggerControl
        {
            get { return quepropTriggerControl; }
            set { quepropTriggerControl = value; }
        }

        private MQC.TriggerTypeTypes[] quepropTriggerType = new MQC.TriggerTypeTypes[0];
        [Alias("TRIGTYPE")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TriggerTypeTypes[] TriggerType
        {
            get { return quepropTriggerType; }
            set { quepropTriggerType = value; }
        }

        private int[] quepropTriggerMessagePriority = new int[0];
        [Alias("TRIGMPRI")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] TriggerMessagePriority
        {
            get { return quepropTriggerMessagePriority; }
            set { quepropTriggerMessagePriority = value; }
        }

        private int[] quepropTriggerDepth = new int[0];
        [Alias("TRIGDPTH")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] TriggerDepth
        {
            get { return quepropTriggerDepth; }
            set { quepropTriggerDepth = value; }
        }

        private string[] quepropTriggerData = new string[0];
        [Alias("TRIGDATA")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] TriggerData
        {
            get { return quepropTriggerData; }
            set { quepropTriggerData = value; }
        }

        /// <summary>
        /// This is sent as MQIA_SCOPE. The CommandScope alias only changes how the parameter is
        /// named on the command line, not which field is filled.
        /// </summary>
        private MQC.ScopeTypes[] quepropScope = new MQC.ScopeTypes[0];
        [Alias("CommandScope")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ScopeTypes[] Scope
        {
            get { return quepropScope; }
            set { quepropScope = value; }
        }

        /// <summary>
        /// The depth and service-interval event settings through ServiceIntervalEvent fill the
        /// MQIA_Q_DEPTH_* and MQIA_Q_SERVICE_INTERVAL* fields. The depth event, limit and interval
        /// settings are plain ints, so they are passed through exactly as given.
        /// </summary>
        private int[] quepropDepthHighEvent = new int[0];
        [Alias("QDPHIEV", "QueueDepthHighEvent", "QDepthHighEvent")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DepthHighEvent
        {
            get { return quepropDepthHighEvent; }
            set { quepropDepthHighEvent = value; }
        }

        private int[] quepropDepthHighLimit = new int[0];
        [Alias("QDEPTHHI", "QueueDepthHighLimit", "QDepthHighLimit")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DepthHighLimit
        {
            get { return quepropDepthHighLimit; }
            set { quepropDepthHighLimit = value; }
        }

        private int[] quepropDepthLowEvent = new int[0];
        [Alias("QDPLOEV", "QueueDepthLowEvent", "QDepthLowEvent")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DepthLowEvent
        {
            get { return quepropDepthLowEvent; }
            set { quepropDepthLowEvent = value; }
        }

        private int[] quepropDepthLowLimit = new int[0];
        [Alias("QDEPTHLO", "QueueDepthLowLimit", "QDepthLowLimit")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DepthLowLimit
        {
            get { return quepropDepthLowLimit; }
            set { quepropDepthLowLimit = value; }
        }

        private int[] quepropDepthMaximumEvent = new int[0];
        [Alias("QDPMAXEV", "QueueDepthMaximumEvent", "QDepthMaximumEvent")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] DepthMaximumEvent
        {
            get { return quepropDepthMaximumEvent; }
            set { quepropDepthMaximumEvent = value; }
        }

        private int[] quepropServiceInterval = new int[0];
        [Alias("QSVCINT")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ServiceInterval
        {
            get { return quepropServiceInterval; }
            set { quepropServiceInterval = value; }
        }

        private MQC.ServiceIntervalEventTypes[] quepropServiceIntervalEvent = new MQC.ServiceIntervalEventTypes[0];
        [Alias("QSVCIEV")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ServiceIntervalEventTypes[] ServiceIntervalEvent
        {
            get { return quepropServiceIntervalEvent; }
            set { quepropServiceIntervalEvent = value; }
        }

        /// <summary>
        /// The cluster settings through ClusterWorkLoadUseQ fill MQCA_CLUSTER_NAME,
        /// MQCA_CLUSTER_NAMELIST, MQIA_DEF_BIND and the MQIA_CLWL_* fields.
        /// </summary>
        private string[] quepropClusterName = new string[0];
        [Alias("CLUSTER")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ClusterName
        {
            get { return quepropClusterName; }
            set { quepropClusterName = value; }
        }

        private string[] quepropClusterNamelist = new string[0];
        [Alias("CLUSNL")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ClusterNamelist
        {
            get { return quepropClusterNamelist; }
            set { quepropClusterNamelist = value; }
        }

        private MQC.DefaultBindTypes[] quepropDefaultBind = new MQC.DefaultBindTypes[0];
        [Alias("DEFBIND")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DefaultBindTypes[] DefaultBind
        {
            get { return quepropDefaultBind; }
            set { quepropDefaultBind = value; }
        }

        private int[] quepropClusterWorkLoadRank = new int[0];
        [Alias("CLWLRANK", "CLWLQueueRank", "ClusterWorkloadQueueRank")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ClusterWorkLoadRank
        {
            get { return quepropClusterWorkLoadRank; }
            set { quepropClusterWorkLoadRank = value; }
        }

        private int[] quepropClusterWorkLoadPriority = new int[0];
        [Alias("CLWLPRTY", "CLWLQueuePriority", "ClusterWorkloadQueuePriority")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ClusterWorkLoadPriority
        {
            get { return quepropClusterWorkLoadPriority; }
            set { quepropClusterWorkLoadPriority = value; }
        }

        private MQC.ClusterWorkloadUseQueueTypes[] quepropClusterWorkLoadUseQ = new MQC.ClusterWorkloadUseQueueTypes[0];
        [Alias("CLWLUSEQ", "ClusterWorkloadUseQueue")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ClusterWorkloadUseQueueTypes[] ClusterWorkLoadUseQ
        {
            get { return quepropClusterWorkLoadUseQ; }
            set { quepropClusterWorkLoadUseQ = value; }
        }

        private MQC.QueueAccountingTypes[] quepropQueueAccounting = new MQC.QueueAccountingTypes[0];
        [Alias("ACCTQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueAccountingTypes[] QueueAccounting
        {
            get { return quepropQueueAccounting; }
            set { quepropQueueAccounting = value; }
        }

        private MQC.QueueStatisticsTypes[] quepropQueueStatistics = new MQC.QueueStatisticsTypes[0];
        [Alias("STATQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueStatisticsTypes[] QueueStatistics
        {
            get { return quepropQueueStatistics; }
            set { quepropQueueStatistics = value; }
        }

        private MQC.QueueMonitoringTypes[] quepropQueueMonitoring = new MQC.QueueMonitoringTypes[0];
        [Alias("MONQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueMonitoringTypes[] QueueMonitoring
        {
            get { return quepropQueueMonitoring; }
            set { quepropQueueMonitoring = value; }
        }

        private MQC.NonPersistentMessageClassTypes[] quepropNonPersistentMessageClass = new MQC.NonPersistentMessageClassTypes[0];
        [Alias("NPMCLASS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.NonPersistentMessageClassTypes[] NonPersistentMessageClass
        {
            get { return quepropNonPersistentMessageClass; }
            set { quepropNonPersistentMessageClass = value; }
        }

        /// <summary>
        /// RemoteQueueName, RemoteQueueManagerName, TransmissionQueueName and BaseQueueName fill
        /// MQCA_REMOTE_Q_NAME, MQCA_REMOTE_Q_MGR_NAME, MQCA_XMIT_Q_NAME and MQCA_BASE_Q_NAME. The
        /// request does not depend on QueueType to include them: each one is added whenever it has
        /// a value.
        /// </summary>
        private string[] quepropRemoteQueueName = new string[0];
        [Alias("RNAME")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] RemoteQueueName
        {
            get { return quepropRemoteQueueName; }
            set { quepropRemoteQueueName = value; }
        }

        private string[] quepropRemoteQueueManagerName = new string[0];
        [Alias("RQMNAME")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] RemoteQueueManagerName
        {
            get { return quepropRemoteQueueManagerName; }
            set { quepropRemoteQueueManagerName = value; }
        }

        private string[] quepropTransmissionQueueName = new string[0];
        [Alias("XMITQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] TransmissionQueueName
        {
            get { return quepropTransmissionQueueName; }
            set { quepropTransmissionQueueName = value; }
        }

        private string[] quepropBaseQueueName = new string[0];
        [Alias("TARGQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] BaseQueueName
        {
            get { return quepropBaseQueueName; }
            set { quepropBaseQueueName = value; }
        }

        private MQC.ReadAheadTypes[] quepropDefaultReadAhead = new MQC.ReadAheadTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ReadAheadTypes[] DefaultReadAhead
        {
            get { return quepropDefaultReadAhead; }
            set { quepropDefaultReadAhead = value; }
        }

        private MQC.PropertyControlTypes[] quepropPropertyControl = new MQC.PropertyControlTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.PropertyControlTypes[] PropertyControl
        {
            get { return quepropPropertyControl; }
            set { quepropPropertyControl = value; }
        }

        private MQC.DefPutResponseTypes[] quepropDefaultPutResponseType = new MQC.DefPutResponseTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DefPutResponseTypes[] DefaultPutResponseType
        {
            get { return quepropDefaultPutResponseType; }
            set { quepropDefaultPutResponseType = value; }
        }

        private MQC.DistListsTypes[] quepropDistributionLists = new MQC.DistListsTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DistListsTypes[] DistributionLists
        {
            get { return quepropDistributionLists; }
            set { quepropDistributionLists = value; }
        }

        /// <summary>
        /// StorageClass and CouplingFacilityStructure are string fields sent as MQCA_STORAGE_CLASS
        /// and MQCA_CF_STRUC_NAME. IndexType is a raw int sent as MQIA_INDEX_TYPE.
        /// </summary>
        private string[] quepropStorageClass = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] StorageClass
        {
            get { return quepropStorageClass; }
            set { quepropStorageClass = value; }
        }

        private string[] quepropCouplingFacilityStructure = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] CouplingFacilityStructure
        {
            get { return quepropCouplingFacilityStructure; }
            set { quepropCouplingFacilityStructure = value; }
        }

        private int[] quepropIndexType = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] IndexType
        {
            get { return quepropIndexType; }
            set { quepropIndexType = value; }
        }

        /// <summary>
        /// This is sent as MQIA_QSG_DISP, which is the last optional attribute added before the
        /// replace flag.
        /// </summary>
        private MQC.QueueSharingGroupDispositionTypes[] quepropQueueSharingGroupDisposition = new MQC.QueueSharingGroupDispositionTypes[0];
        [Alias("QSGDisposition")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueSharingGroupDispositionTypes[] QueueSharingGroupDisposition
        {
            get { return quepropQueueSharingGroupDisposition; }
            set { quepropQueueSharingGroupDisposition = value; }
        }

        /// <summary>
        /// This one-element array lets the replace flag reuse the int[] AddQueueField overload.
        /// Because its length is always 1, the template is never consulted for MQIACF_REPLACE.
        /// </summary>
        private static int[] setreplace = new int[] { MQC.MQRP_YES };

        /// <summary>
        /// PowerShell calls this once per pipeline input record, so the queue managers are resolved
        /// again and the requests rebuilt for each record. The steps always run in this order:
        /// resolve targets, settle the queue type, then build and send one request per queue name.
        /// </summary>
        protected override void ProcessRecord()
        {
            List<MQQueueManager> allQmgrs;
            // The switch takes its case from the parameter set PowerShell bound for this call, not
            // from which properties hold values.
            switch (base.ParameterSetName)
            {
                case "Default":
                    // The list is a copy of the bound array. If the array is empty, the send loop
                    // below never runs and nothing is reported.
                    allQmgrs = new List<MQQueueManager>(queueManagers);
                    break;

                case "GetQmgr":
                    // The lookup receives the cmdlet itself, and the list it returns is used
                    // unchanged as the target set.
                    allQmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                    break;

                default:
                    // This case is reached only when the bound set is neither Default nor GetQmgr.
                    // The error stops the whole pipeline rather than just this record.
                    base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"),
                        "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    // This return is not reached at run time, because ThrowTerminatingError
                    // throws. C# definite-assignment rules still need it, since allQmgrs would
                    // otherwise be unassigned on this path.
                    return;
            }

            // The queue type is the one attribute the request cannot go without. An explicit
            // QueueType wins, then the template's type, and failing both the cmdlet stops.
            if (QueueType == MQC.QueueTypes.Unknown)
            {
                if (queueTemplate != null)
                {
                    // The value is written into the backing field, so the QueueType getter no
                    // longer returns Unknown for this cmdlet instance.
                    quepropQueueType = queueTemplate.QueueType;
                }
                else
                {
                    // This terminating error ends processing before any request is built, so no
                    // queue manager is contacted for any name.
                    base.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Missing required parameter: queue type"), "Unable to create queue", ErrorCategory.InvalidArgument, null));
                }
            }
            // When several names are given, each one is processed in full, across all queue
            // managers, before the next name begins.
            foreach (string queueName in queueNames)
            {
                // A fresh request is made for each name, so attribute values never carry over
                // between names. That one request is then reused unchanged for every queue
                // manager.
                PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CREATE_Q);
                pcfRequest.AddParameter(CMQC.MQCA_Q_NAME, queueName);
                // necessary
                pcfRequest.AddParameter(CMQC.MQIA_Q_TYPE, (int)quepropQueueType);
				
				
				// optional
                AddQueueField(quepropDefaultMessagePersistence, CMQC.MQIA_DEF_PERSISTENCE, pcfRequest);
                // Each AddQueueField call adds at most one parameter, so no field id appears twice
                // in a request. The fields are appended in the order of these calls.
                AddQueueField(quepropDefaultMessagePriority, CMQC.MQIA_DEF_PRIORITY, pcfRequest);
                AddQueueField(quepropDescription, CMQC.MQCA_Q_DESC, pcfRequest);
                AddQueueField(quepropInhibitPut, CMQC.MQIA_INHIBIT_PUT, pcfRequest);
                AddQueueField(quepropInhibitGet, CMQC.MQIA_INHIBIT_GET, pcfRequest);
                AddQueueField(quepropProcessName, CMQC.MQCA_PROCESS_NAME, pcfRequest);
                AddQueueField(quepropMaximumDepth, CMQC.MQIA_MAX_Q_DEPTH, pcfRequest);
                AddQueueField(quepropMaximumMessageLength, CMQC.MQIA_MAX_MSG_LENGTH, pcfRequest);
                AddQueueField(quepropBackoutThreshold, CMQC.MQIA_BACKOUT_THRESHOLD, pcfRequest);
                AddQueueField(quepropBackoutRequeueName, CMQC.MQCA_BACKOUT_REQ_Q_NAME, pcfRequest);
                AddQueueField(quepropShareability, CMQC.MQIA_SHAREABILITY, pcfRequest);
                AddQueueField(quepropDefaultInputOpenOption, CMQC.MQIA_DEF_INPUT_OPEN_OPTION, pcfRequest);
                AddQueueField(quepropHardenGetBackout, CMQC.MQIA_HARDEN_GET_BACKOUT, pcfRequest);
                AddQueueField(quepropMessageDeliverySequence, CMQC.MQIA_MSG_DELIVERY_SEQUENCE, pcfRequest);
                AddQueueField(quepropRetentionInterval, CMQC.MQIA_RETENTION_INTERVAL, pcfRequest);
                AddQueueField(quepropUsage, CMQC.MQIA_USAGE, pcfRequest);
                AddQueueField(quepropInitiationQueueName, CMQC.MQCA_INITIATION_Q_NAME, pcfRequest);
                AddQueueField(quepropTriggerControl, CMQC.MQIA_TRIGGER_CONTROL, pcfRequest);
                AddQueueField(quepropTriggerType, CMQC.MQIA_TRIGGER_TYPE, pcfRequest);
                AddQueueField(quepropTriggerMessagePriority, CMQC.MQIA_TRIGGER_MSG_PRIORITY, pcfRequest);
                AddQueueField(quepropTriggerDepth, CMQC.MQIA_TRIGGER_DEPTH, pcfRequest);
                AddQueueField(quepropTriggerData, CMQC.MQCA_TRIGGER_DATA, pcfRequest);
                AddQueueField(quepropScope, CMQC.MQIA_SCOPE, pcfRequest);
                AddQueueField(quepropDepthHighEvent, CMQC.MQIA_Q_DEPTH_HIGH_EVENT, pcfRequest);
                AddQueueField(quepropDepthHighLimit, CMQC.MQIA_Q_DEPTH_HIGH_LIMIT, pcfRequest);
                AddQueueField(quepropDepthLowEvent, CMQC.MQIA_Q_DEPTH_LOW_EVENT, pcfRequest);
                AddQueueField(quepropDepthLowLimit, CMQC.MQIA_Q_DEPTH_LOW_LIMIT, pcfRequest);
                AddQueueField(quepropDepthMaximumEvent, CMQC.MQIA_Q_DEPTH_MAX_EVENT, pcfRequest);
                AddQueueField(quepropServiceInterval, CMQC.MQIA_Q_SERVICE_INTERVAL, pcfRequest);
                AddQueueField(quepropServiceIntervalEvent, CMQC.MQIA_Q_SERVICE_INTERVAL_EVENT, pcfRequest);
                AddQueueField(quepropClusterName, CMQC.MQCA_CLUSTER_NAME, pcfRequest);
                AddQueueField(quepropClusterNamelist, CMQC.MQCA_CLUSTER_NAMELIST, pcfRequest);
                AddQueueField(quepropDefaultBind, CMQC.MQIA_DEF_BIND, pcfRequest);
                AddQueueField(quepropClusterWorkLoadRank, CMQC.MQIA_CLWL_Q_RANK, pcfRequest);
                AddQueueField(quepropClusterWorkLoadPriority, CMQC.MQIA_CLWL_Q_PRIORITY, pcfRequest);
                AddQueueField(quepropClusterWorkLoadUseQ, CMQC.MQIA_CLWL_USEQ, pcfRequest);
                AddQueueField(quepropQueueAccounting, CMQC.MQIA_ACCOUNTING_Q, pcfRequest);
                AddQueueField(quepropQueueMonitoring, CMQC.MQIA_MONITORING_Q, pcfRequest);
                AddQueueField(quepropQueueStatistics, CMQC.MQIA_STATISTICS_Q, pcfRequest);
                AddQueueField(quepropNonPersistentMessageClass, CMQC.MQIA_NPM_CLASS, pcfRequest);
                AddQueueField(quepropRemoteQueueName, CMQC.MQCA_REMOTE_Q_NAME, pcfRequest);
                AddQueueField(quepropRemoteQueueManagerName, CMQC.MQCA_REMOTE_Q_MGR_NAME, pcfRequest);
                AddQueueField(quepropTransmissionQueueName, CMQC.MQCA_XMIT_Q_NAME, pcfRequest);
                AddQueueField(quepropBaseQueueName, CMQC.MQCA_BASE_Q_NAME, pcfRequest);
                AddQueueField(quepropDefaultReadAhead, CMQC.MQIA_DEF_READ_AHEAD, pcfRequest);
                AddQueueField(quepropDefaultPutResponseType, CMQC.MQIA_DEF_PUT_RESPONSE_TYPE, pcfRequest);
                AddQueueField(quepropPropertyControl, CMQC.MQIA_PROPERTY_CONTROL, pcfRequest);
                AddQueueField(quepropDistributionLists, CMQC.MQIA_DIST_LISTS, pcfRequest);
                AddQueueField(quepropStorageClass, CMQC.MQCA_STORAGE_CLASS, pcfRequest);
                AddQueueField(quepropCouplingFacilityStructure, CMQC.MQCA_CF_STRUC_NAME, pcfRequest);
                AddQueueField(quepropIndexType, CMQC.MQIA_INDEX_TYPE, pcfRequest);
                AddQueueField(quepropQueueSharingGroupDisposition, CMQC.MQIA_QSG_DISP, pcfRequest);
                // Replace is checked once per name. When set, it is the last field appended to the
                // request.
                if (replace.ToBool())
                {
                    // Because setreplace has exactly one element, the int[] overload adds it as a
                    // single integer parameter.
                    AddQueueField(setreplace, CMQCFC.MQIACF_REPLACE, pcfRequest);
                }
                // If allQmgrs is empty, no request is sent for this name and no error is written.
                foreach (MQQueueManager qmgr in allQmgrs)
                {
                    // Test for Force flag, or else prompt for confirmation.
                    if (this.Forced(Force) || ShouldProcess("Create " + queueName + " on " + qmgr.Name.Trim(), "Creating " + queueName + " on " + qmgr.Name.Trim(), "Confirm creation of WebSphere MQ object"))
                    {
                        // A new agent is created for each queue manager and queue name. The
                        // finally block disconnects it whether Send succeeds or throws.
                        PCFMessageAgent pcfAgent = new PCFMessageAgent();
                        try
                        {
                            // The agent is connected to whatever connection the queue manager
                            // object returns for this cmdlet.
                            pcfAgent.Connect(qmgr.GetConnection(this));
                            // The same request object is sent to every queue manager in turn.
                            PCFMessage[] pcfResponse = pcfAgent.Send(pcfRequest, true);
                            // Only the first response is read. Any exception other than
                            // PCFException, including one thrown here, passes out of ProcessRecord
                            // after the finally block has run.
                            pcfResponse[0].GetParameters();
                        }
                        catch (PCFException pcfExcep)
                        {
                            // The message carries the completion code and reason code from the
                            // exception, plus the trimmed queue manager name. The original
                            // PCFException is kept as the inner exception.
                            ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfExcep.CompCode + ") on " + qmgr.Name.Trim() +
                                " due to reason code: " + pcfExcep.ReasonCode, pcfExcep), "Error creating queues on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                            // WriteError is non-terminating, so the loop moves on to the next
                            // queue manager and then the next name.
                            WriteError(er);
                        }
                        finally
                        {
                            // Disconnect runs on success, on PCFException, and on any other
                            // exception leaving the try block.
                            pcfAgent.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This overload handles string attributes. It picks its values in a fixed order: the
        /// cmdlet's array, then the template's values for the same field id, and otherwise nothing.
        /// One value is added as a single string, while several are padded to one width and added
        /// as a string list.
        /// </summary>
        private void AddQueueField(string[] queueproperty, int fieldid, PCFMessage pcfRequest)
        {
            // The template is consulted only when the caller gave no values for this field. A
            // given value, even one that is empty or short, always wins over the template.
            if (queueproperty.Length == 0 && queueTemplate != null)
            {
                WriteDebug("using template");
                // The template's values replace the local reference only. The cmdlet's own
                // parameter array is left untouched.
                queueproperty = queueTemplate.GetStrProperties(fieldid);
            }
            // A single value, whether from the cmdlet or the template, is added as a single string
            // and is not padded.
            if (queueproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, queueproperty[0]);
            }
            else if (queueproperty.Length > 1)
            {
                // The padding width starts from the length of the longest entry.
                int maxlen = 0;
                foreach (string prop in queueproperty)
                {
                    if (prop.Length > maxlen)
                    {
                        maxlen = prop.Length;
                    }
                }
                // The width is rounded up to the next multiple of 4 above maxlen, so an exact
                // multiple still gains 4 more. For example, "ABC" and "LONGNAME1" give maxlen 9,
                // then (2+1)*4 = 12, while a longest entry of 8 gives (2+1)*4 = 12 as well.
                maxlen = ((maxlen / 4) + 1) * 4;
                WriteDebug("strlength = " + maxlen);
                // A copy is padded, so the cmdlet's own parameter array or the array returned by
                // the template stays as given.
                queueproperty = (string[])queueproperty.Clone();
                for (int index = 0; index < queueproperty.Length; index++)
                {
                    // Each entry is space-padded to the common width so the string list goes out
                    // with items of one length.
                    queueproperty[index] = queueproperty[index].PadRight(maxlen);
                }

                // The padded copy is added as one list parameter under fieldid.
                pcfRequest.AddParameter(fieldid, queueproperty);
            }
            else
            {
                // Nothing is added when neither the cmdlet nor the template supplied a value, so
                // the field is left out of the request.
                WriteDebug("no values to modify");
            }
        }

        /// <summary>
        /// This overload handles integer attributes and follows the same choice of source as the
        /// string overload. One value is added as an integer and several as an integer list, with
        /// no padding. Enum attributes also end up here after the generic overload converts them.
        /// </summary>
        private void AddQueueField(int[] queueproperty, int fieldid, PCFMessage pcfRequest)
        {
            if (queueproperty.Length == 0 && queueTemplate != null)
            {
                WriteDebug("using template");
                // The template's integer values for this field id are used as they stand.
                queueproperty = queueTemplate.GetIntProperties(fieldid);
            }
            if (queueproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, queueproperty[0]);
            }
            else if (queueproperty.Length > 1)
            {
                // The whole array goes out as one list parameter. For example, -MaximumDepth
                // 100,200 sends both values under MQIA_MAX_Q_DEPTH.
                pcfRequest.AddParameter(fieldid, queueproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }

        /// <summary>
        /// Enum-typed attribute arrays bind to this overload. int[] arguments bind to the
        /// non-generic int[] overload instead, because C# prefers a non-generic match. string[] can
        /// never reach here, because the struct constraint excludes it.
        /// </summary>
        private void AddQueueField<T>(T[] queueproperty, int fieldid, PCFMessage pcfRequest) where T : struct
        {
            // Convert.ToInt32 on each boxed enum value yields its underlying integer, and an empty
            // array converts to an empty int[]. That empty result still lets the int[] overload
            // fall back to the template for enum-typed attributes.
            AddQueueField(Array.ConvertAll(queueproperty, value => Convert.ToInt32(value)), fieldid, pcfRequest);
        }
    }
}
