/*
 * Changes attributes of one or more queue managers from PowerShell by sending change-queue-manager
 * PCF commands, one attribute per command. Each settable attribute has an array-typed parameter
 * whose backing field starts as an empty array. For each received queue manager, ProcessRecord
 * walks every attribute in a fixed order and calls ModifyQueueManagerField with that array and a
 * numeric attribute id. That helper checks for a value, asks for confirmation unless Force is set,
 * and passes element 0 to SendPCFModifyCommand, which builds the request with BuildPCFRequest and
 * sends it through a new PCFMessageAgent in SendPCFRequest. Only when that send succeeds does
 * ProcessRecord copy the same value onto the local queue manager object, which is written to the
 * pipeline if PassThru is set.
 */
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// SupportsShouldProcess = true gives the cmdlet the -WhatIf and -Confirm common parameters,
    /// which the ShouldProcess calls in both ModifyQueueManagerField overloads depend on to preview
    /// or prompt before each attribute change.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WMQQueueManager", SupportsShouldProcess = true)]
        public class SetWMQQueueManager : PSCmdlet
    {
        /// <summary>
        /// Holds the queue managers for the current ProcessRecord call. PowerShell rebinds it for
        /// each object that arrives from the pipeline, so a piped call sees one element per record.
        /// A direct argument supplies the whole array in a single record.
        /// </summary>
        private MQQueueManager[] queuemanagerObjects = new MQQueueManager[0];
        /// <summary>
        /// Binding by value and by property name lets an output object that carries a matching
        /// QueueManager property bind here directly. ValidateNotNullOrEmpty rejects a null or empty
        /// array before ProcessRecord runs, so the foreach there always has something to iterate.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public MQQueueManager[] QueueManager
        {
            get { return queuemanagerObjects; }
            set { queuemanagerObjects = value; }
        }

        /// <summary>
        /// Defaults to off. When set, each queue manager is written back after all of its attribute
        /// changes have been attempted, whether any of them succeeded or not.
        /// </summary>
        private SwitchParameter passThru = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Defaults to off and is read only through Forced inside the two ModifyQueueManagerField
        /// overloads. It makes no difference for attributes whose parameter was not supplied,
        /// because those never reach that check.
        /// </summary>
        private SwitchParameter force = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }


        /// <summary>
        /// Every attribute parameter follows this pattern: an array-typed backing field that starts
        /// as an empty array, so that an unsupplied parameter shows up as Length 0 rather than
        /// null. Only element 0 is ever sent or stored. If two values are passed, for example, the
        /// first is applied and the second is never read.
        /// </summary>
        private MQC.AccountingConnOverrideTypes[] qmpropAccountingConnOverride = new MQC.AccountingConnOverrideTypes[0];
        /// <summary>
        /// The Alias attribute lets the short keyword be used in place of the full parameter name.
        /// Aliases must stay unique across all parameters of the cmdlet, or PowerShell fails when
        /// it builds the parameter metadata.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("ACCTCONO")]
        public MQC.AccountingConnOverrideTypes[] AccountingConnOverride
        {
            get { return qmpropAccountingConnOverride; }
            set { qmpropAccountingConnOverride = value; }
        }
        /// <summary>
        /// Integer attributes reach the int[] overload of ModifyQueueManagerField directly, with no
        /// cast, unlike the enum-typed attributes above and below.
        /// </summary>
        private int[] qmpropAccountingInterval = new int[0];
        [Alias("ACCTINT")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] AccountingInterval
        {
            get { return qmpropAccountingInterval; }
            set { qmpropAccountingInterval = value; }
        }
        /// <summary>
        /// Enum-typed fields like this one are typed so that PowerShell converts names typed by the
        /// user into enum values at binding time and rejects names that are not members of the
        /// type.
        /// </summary>
        private MQC.ActivityRecordingTypes[] qmpropActivityRecording = new MQC.ActivityRecordingTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("ACTIVREC")]
        public MQC.ActivityRecordingTypes[] ActivityRecording
        {
            get { return qmpropActivityRecording; }
            set { qmpropActivityRecording = value; }
        }
        /// <summary>
        /// No alias is declared here, so the parameter is written by its full name or by any prefix
        /// that PowerShell can resolve unambiguously.
        /// </summary>
        private MQC.AdoptNewMCACheckTypes[] qmpropAdoptNewMCACheck = new MQC.AdoptNewMCACheckTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.AdoptNewMCACheckTypes[] AdoptNewMCACheck
        {
            get { return qmpropAdoptNewMCACheck; }
            set { qmpropAdoptNewMCACheck = value; }
        }
        /// <summary>
        /// Like AdoptNewMCACheck, this has no alias. It is sent under its own attribute id as a
        /// separate command, even when both are supplied in one call.
        /// </summary>
        private MQC.AdoptNewMCATypeTypes[] qmpropAdoptNewMCAType = new MQC.AdoptNewMCATypeTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.AdoptNewMCATypeTypes[] AdoptNewMCAType
        {
            get { return qmpropAdoptNewMCAType; }
            set { qmpropAdoptNewMCAType = value; }
        }
        private MQC.AuthorityEventTypes[] qmpropAuthorityEvent = new MQC.AuthorityEventTypes[0];
        [Alias("AUTHOREV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.AuthorityEventTypes[] AuthorityEvent
        {
            get { return qmpropAuthorityEvent; }
            set { qmpropAuthorityEvent = value; }
        }
        private MQC.BridgeEventTypes[] qmpropBridgeEvent = new MQC.BridgeEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.BridgeEventTypes[] BridgeEvent
        {
            get { return qmpropBridgeEvent; }
            set { qmpropBridgeEvent = value; }
        }
        /// <summary>
        /// Two aliases are declared here. Either one, or the full name, binds to the same backing
        /// array.
        /// </summary>
        private MQC.ChannelAutoDefTypes[] qmpropChannelAutoDefinition = new MQC.ChannelAutoDefTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("CHAD", "ChannelAutoDef")]
        public MQC.ChannelAutoDefTypes[] ChannelAutoDefinition
        {
            get { return qmpropChannelAutoDefinition; }
            set { qmpropChannelAutoDefinition = value; }
        }
        private MQC.ChannelAutoDefEventTypes[] qmpropChannelAutoDefinitionEvent = new MQC.ChannelAutoDefEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("CHADEV", "ChannelAutoDefEvent")]
        public MQC.ChannelAutoDefEventTypes[] ChannelAutoDefinitionEvent
        {
            get { return qmpropChannelAutoDefinitionEvent; }
            set { qmpropChannelAutoDefinitionEvent = value; }
        }
        /// <summary>
        /// String attributes reach the string[] overload of ModifyQueueManagerField. The request
        /// then carries the value as a string parameter rather than an integer.
        /// </summary>
        private string[] qmpropChannelAutoDefinitionExit = new string[0];
        [Alias("CHADEXIT", "ChannelAutoDefExit")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ChannelAutoDefinitionExit
        {
            get { return qmpropChannelAutoDefinitionExit; }
            set { qmpropChannelAutoDefinitionExit = value; }
        }
        private MQC.ChannelEventTypes[] qmpropChannelEvent = new MQC.ChannelEventTypes[0];
        [Alias("CHLEV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ChannelEventTypes[] ChannelEvent
        {
            get { return qmpropChannelEvent; }
            set { qmpropChannelEvent = value; }
        }
        private MQC.ChannelInitiatorControlTypes[] qmpropChannelInitiatorControl = new MQC.ChannelInitiatorControlTypes[0];
        [Alias("SCHINIT")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ChannelInitiatorControlTypes[] ChannelInitiatorControl
        {
            get { return qmpropChannelInitiatorControl; }
            set { qmpropChannelInitiatorControl = value; }
        }
        private MQC.ChannelMonitoringTypes[] qmpropChannelMonitoring = new MQC.ChannelMonitoringTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("MONCHL")]
        public MQC.ChannelMonitoringTypes[] ChannelMonitoring
        {
            get { return qmpropChannelMonitoring; }
            set { qmpropChannelMonitoring = value; }
        }
        private MQC.ChannelStatisticsTypes[] qmpropChannelStatistics = new MQC.ChannelStatisticsTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("STATCHL")]
        public MQC.ChannelStatisticsTypes[] ChannelStatistics
        {
            get { return qmpropChannelStatistics; }
            set { qmpropChannelStatistics = value; }
        }
        /// <summary>
        /// Integer attributes of this kind pass whatever number the user supplies straight into the
        /// request. No range is checked here, so any limit is enforced only by the queue manager's
        /// response.
        /// </summary>
        private int[] qmpropChannelInitiatorAdapters = new int[0];
        [Alias("ChinitAdapters")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ChannelInitiatorAdapters
        {
            get { return qmpropChannelInitiatorAdapters; }
            set { qmpropChannelInitiatorAdapters = value; }
        }
        private int[] qmpropChannelInitiatorDispatchers = new int[0];
        [Alias("ChinitDispatchers")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ChannelInitiatorDispatchers
        {
            get { return qmpropChannelInitiatorDispatchers; }
            set { qmpropChannelInitiatorDispatchers = value; }
        }
        private MQC.ChannelInitiatorTraceAutoStartTypes[] qmpropChannelInitiatorTraceAutoStart = new MQC.ChannelInitiatorTraceAutoStartTypes[0];
        [Alias("ChinitTraceAutoStart")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ChannelInitiatorTraceAutoStartTypes[] ChannelInitiatorTraceAutoStart
        {
            get { return qmpropChannelInitiatorTraceAutoStart; }
            set { qmpropChannelInitiatorTraceAutoStart = value; }
        }
        private int[] qmpropChannelInitiatorTraceTableSize = new int[0];
        [Alias("ChinitTraceTableSize")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ChannelInitiatorTraceTableSize
        {
            get { return qmpropChannelInitiatorTraceTableSize; }
            set { qmpropChannelInitiatorTraceTableSize = value; }
        }
        /// <summary>
        /// This shares its enum type with ChannelMonitoring but has its own backing field,
        /// attribute id and local property, so the two settings are sent and stored independently.
        /// </summary>
        private MQC.ChannelMonitoringTypes[] qmpropClusterSenderMonitoring = new MQC.ChannelMonitoringTypes[0];
        [Alias("ClusterSenderMonitoringDefault", "MONACLS")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ChannelMonitoringTypes[] ClusterSenderMonitoring
        {
            get { return qmpropClusterSenderMonitoring; }
            set { qmpropClusterSenderMonitoring = value; }
        }
        /// <summary>
        /// Paired with ClusterSenderMonitoring in the same way that ChannelStatistics pairs with
        /// ChannelMonitoring: same enum type as the channel setting, but its own attribute id.
        /// </summary>
        private MQC.ChannelStatisticsTypes[] qmpropClusterSenderStatistics = new MQC.ChannelStatisticsTypes[0];
        [Alias("ClusterSenderStatisticsDefault", "STATACLS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ChannelStatisticsTypes[] ClusterSenderStatistics
        {
            get { return qmpropClusterSenderStatistics; }
            set { qmpropClusterSenderStatistics = value; }
        }
        private string[] qmpropClusterWorkLoadData = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("CLWLDATA")]
        public string[] ClusterWorkLoadData
        {
            get { return qmpropClusterWorkLoadData; }
            set { qmpropClusterWorkLoadData = value; }
        }
        private string[] qmpropClusterWorkLoadExit = new string[0];
        [Alias("CLWLEXIT")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ClusterWorkLoadExit
        {
            get { return qmpropClusterWorkLoadExit; }
            set { qmpropClusterWorkLoadExit = value; }
        }
        private int[] qmpropClusterWorkLoadLength = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("CLWLLEN")]
        public int[] ClusterWorkLoadLength
        {
            get { return qmpropClusterWorkLoadLength; }
            set { qmpropClusterWorkLoadLength = value; }
        }
        private int[] qmpropClusterWorkLoadMRU = new int[0];
        [Alias("CLWLMRUC", "CLWLMRUChannels")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ClusterWorkLoadMRU
        {
            get { return qmpropClusterWorkLoadMRU; }
            set { qmpropClusterWorkLoadMRU = value; }
        }
        /// <summary>
        /// The local property that receives this value is spelled ClusterWorkLoadUseQ, with a
        /// capital L. Renaming either side means updating the assignment in ProcessRecord.
        /// </summary>
        private MQC.ClusterWorkloadUseQueueTypes[] qmpropClusterWorkloadUseQ = new MQC.ClusterWorkloadUseQueueTypes[0];
        [Alias("CLWLUseQ", "ClusterWorkloadUseQueue")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ClusterWorkloadUseQueueTypes[] ClusterWorkloadUseQ
        {
            get { return qmpropClusterWorkloadUseQ; }
            set { qmpropClusterWorkloadUseQ = value; }
        }
        private int[] qmpropCodedCharSetId = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("CCSID")]
        public int[] CodedCharSetId
        {
            get { return qmpropCodedCharSetId; }
            set { qmpropCodedCharSetId = value; }
        }
        private MQC.CommandEventTypes[] qmpropCommandEvent = new MQC.CommandEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.CommandEventTypes[] CommandEvent
        {
            get { return qmpropCommandEvent; }
            set { qmpropCommandEvent = value; }
        }
        /// <summary>
        /// Processed like every other attribute. Its MQC.MQCACF_COMMAND_SCOPE id is added to the
        /// change request as an ordinary string parameter, and on success the value is stored in
        /// the local Scope property.
        /// </summary>
        private string[] qmpropCommandScope = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("SCOPE")]
        public string[] CommandScope
        {
            get { return qmpropCommandScope; }
            set { qmpropCommandScope = value; }
        }
        /// <summary>
        /// On success the value is stored in the local CommandServer property, not in one named
        /// after this parameter.
        /// </summary>
        private MQC.CommandServerControlTypes[] qmpropCommandServerControl = new MQC.CommandServerControlTypes[0];
        [Alias("SCMDSERV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.CommandServerControlTypes[] CommandServerControl
        {
            get { return qmpropCommandServerControl; }
            set { qmpropCommandServerControl = value; }
        }
        private MQC.ConfigurationEventTypes[] qmpropConfigurationEvent = new MQC.ConfigurationEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ConfigurationEventTypes[] ConfigurationEvent
        {
            get { return qmpropConfigurationEvent; }
            set { qmpropConfigurationEvent = value; }
        }
        /// <summary>
        /// The queue name is passed through as typed. Nothing here checks that the named queue
        /// exists, so only the queue manager's response decides whether the change is accepted.
        /// </summary>
        private string[] qmpropDeadLetterQueue = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("DEADQ", "DeadLetterQName")]
        public string[] DeadLetterQueue
        {
            get { return qmpropDeadLetterQueue; }
            set { qmpropDeadLetterQueue = value; }
        }
        /// <summary>
        /// On success the value goes to the local DefaultTranmissionQueueName property, spelled as
        /// it stands there.
        /// </summary>
        private string[] qmpropDefaultTransmissionQueue = new string[0];
        /// <summary>
        /// <para>
        /// Provides access to the 
        /// 
        ///         Default Transmission Queue property of a queue manager.
        /// </para>
        /// </summary>
        [Alias("DEFXMITQ", "DefXmitQName", "DefXmitQueueName", "DefaultTransmissionQueueName")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] DefaultTransmissionQueue
        {
            get { return qmpropDefaultTransmissionQueue; }
            set { qmpropDefaultTransmissionQueue = value; }
        }
        private string[] qmpropDNSGroup = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] DNSGroup
        {
            get { return qmpropDNSGroup; }
            set { qmpropDNSGroup = value; }
        }
        /// <summary>
        /// Enum-typed like the other switch-style settings, so only names that are members of the
        /// type bind.
        /// </summary>
        private MQC.DNSWLMTypes[] qmpropDNSWLM = new MQC.DNSWLMTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DNSWLMTypes[] DNSWLM
        {
            get { return qmpropDNSWLM; }
            set { qmpropDNSWLM = value; }
        }
        /// <summary>
        /// Sent as a plain integer with no unit conversion, so the number reaches the queue manager
        /// exactly as it was entered.
        /// </summary>
        private int[] qmpropExpiryInterval = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ExpiryInterval
        {
            get { return qmpropExpiryInterval; }
            set { qmpropExpiryInterval = value; }
        }
        private MQC.IGQPutAuthorityTypes[] qmpropIGQPutAuthority = new MQC.IGQPutAuthorityTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.IGQPutAuthorityTypes[] IGQPutAuthority
        {
            get { return qmpropIGQPutAuthority; }
            set { qmpropIGQPutAuthority = value; }
        }
        private string[] qmpropIGQUserId = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] IGQUserId
        {
            get { return qmpropIGQUserId; }
            set { qmpropIGQUserId = value; }
        }
        private MQC.InhibitEventTypes[] qmpropInhibitEvent = new MQC.InhibitEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("INHIBTEV")]
        public MQC.InhibitEventTypes[] InhibitEvent
        {
            get { return qmpropInhibitEvent; }
            set { qmpropInhibitEvent = value; }
        }
        /// <summary>
        /// The parameter is spelled IntraGroupQueuing, while the local property written on success
        /// is IntraGroupQueueing.
        /// </summary>
        private MQC.IntraGroupQueueingTypes[] qmpropIntraGroupQueuing = new MQC.IntraGroupQueueingTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.IntraGroupQueueingTypes[] IntraGroupQueuing
        {
            get { return qmpropIntraGroupQueuing; }
            set { qmpropIntraGroupQueuing = value; }
        }
        private MQC.IPAddressVersionTypes[] qmpropIPAddressVersion = new MQC.IPAddressVersionTypes[0];
        [Alias("IPADDRV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.IPAddressVersionTypes[] IPAddressVersion
        {
            get { return qmpropIPAddressVersion; }
            set { qmpropIPAddressVersion = value; }
        }
        /// <summary>
        /// No access modifier is given, which for a class member in C# means private, the same as
        /// the other backing fields.
        /// </summary>
        int[] qmpropListenerTimer = new int[0];
        [Alias("ListenerRestartTimer", "ListenerRestartInterval")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ListenerTimer
        {
            get { return qmpropListenerTimer; }
            set { qmpropListenerTimer = value; }
        }
        private MQC.LocalEventTypes[] qmpropLocalEvent = new MQC.LocalEventTypes[0];
        [Alias("LOCALEV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.LocalEventTypes[] LocalEvent
        {
            get { return qmpropLocalEvent; }
            set { qmpropLocalEvent = value; }
        }
        private MQC.LoggerEventTypes[] qmpropLoggerEvent = new MQC.LoggerEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("LOGGEREV")]
        public MQC.LoggerEventTypes[] LoggerEvent
        {
            get { return qmpropLoggerEvent; }
            set { qmpropLoggerEvent = value; }
        }
        private string[] qmpropLUGroupName = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] LUGroupName
        {
            get { return qmpropLUGroupName; }
            set { qmpropLUGroupName = value; }
        }
        private string[] qmpropLUName = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] LUName
        {
            get { return qmpropLUName; }
            set { qmpropLUName = value; }
        }
        private string[] qmpropLU62ARMSuffix = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] LU62ARMSuffix
        {
            get { return qmpropLU62ARMSuffix; }
            set { qmpropLU62ARMSuffix = value; }
        }
        /// <summary>
        /// On success this is stored in the local MaximumLU62Channels property, which matches the
        /// declared alias rather than the parameter name.
        /// </summary>
        private int[] qmpropLU62Channels = new int[0];
        [Alias("MaximumLU62Channels")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] LU62Channels
        {
            get { return qmpropLU62Channels; }
            set { qmpropLU62Channels = value; }
        }
        private int[] qmpropMaxActiveChannels = new int[0];
        [Alias("MaximumActiveChannels")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MaxActiveChannels
        {
            get { return qmpropMaxActiveChannels; }
            set { qmpropMaxActiveChannels = value; }
        }
        /// <summary>
        /// Three aliases and the full name all bind to this one array. On success it is stored in
        /// MaximumCurrentChannels.
        /// </summary>
        private int[] qmpropMaximumCurrentChannels = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("MaxChannels", "MaximumChannels")]
        public int[] MaximumCurrentChannels
        {
            get { return qmpropMaximumCurrentChannels; }
            set { qmpropMaximumCurrentChannels = value; }
        }
        private int[] qmpropMaximumHandles = new int[0];
        [Alias("MaxHandles", "MAXHANDS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MaximumHandles
        {
            get { return qmpropMaximumHandles; }
            set { qmpropMaximumHandles = value; }
        }
        /// <summary>
        /// Five aliases are declared, so every spelling listed must remain unused by any other
        /// parameter of this cmdlet.
        /// </summary>
        private int[] qmpropMaximumMessageLength = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("MaxMsgLength", "MAXMSGL", "MaxMessageLength", "MaximumMsgLength", "MaxMsgLen")]
        public int[] MaximumMessageLength
        {
            get { return qmpropMaximumMessageLength; }
            set { qmpropMaximumMessageLength = value; }
        }
        private int[] qmpropMaximumUncommittedMessages = new int[0];
        [Alias("MaxUncommittedMsgs", "MaximumUncommittedMsgs", "MAXUMSGS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] MaximumUncommittedMessages
        {
            get { return qmpropMaximumUncommittedMessages; }
            set { qmpropMaximumUncommittedMessages = value; }
        }
        private MQC.MQIAccountingTypes[] qmpropMQIAccounting = new MQC.MQIAccountingTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("ACCTMQI")]
        public MQC.MQIAccountingTypes[] MQIAccounting
        {
            get { return qmpropMQIAccounting; }
            set { qmpropMQIAccounting = value; }
        }
        private MQC.MQIStatisticsTypes[] qmpropMQIStatistics = new MQC.MQIStatisticsTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("STATMQI")]
        public MQC.MQIStatisticsTypes[] MQIStatistics
        {
            get { return qmpropMQIStatistics; }
            set { qmpropMQIStatistics = value; }
        }
        /// <summary>
        /// OutboundPortMax and OutboundPortMin are independent parameters. Each is sent as its own
        /// command, with the maximum sent before the minimum.
        /// </summary>
        private int[] qmpropOutboundPortMax = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] OutboundPortMax
        {
            get { return qmpropOutboundPortMax; }
            set { qmpropOutboundPortMax = value; }
        }
        private int[] qmpropOutboundPortMin = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] OutboundPortMin
        {
            get { return qmpropOutboundPortMin; }
            set { qmpropOutboundPortMin = value; }
        }
        private MQC.PerformanceEventTypes[] qmpropPerformanceEvent = new MQC.PerformanceEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("PERFMEV")]
        public MQC.PerformanceEventTypes[] PerformanceEvent
        {
            get { return qmpropPerformanceEvent; }
            set { qmpropPerformanceEvent = value; }
        }
        /// <summary>
        /// The description is stored locally in QueueManagerDescription. Like every string, only
        /// the first element of the array is used.
        /// </summary>
        private string[] qmpropDescription = new string[0];
        [Alias("DESCR", "QmgrDesc", "QueueManagerDesc", "QmgrDescription", "QueueManagerDescription")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Description
        {
            get { return qmpropDescription; }
            set { qmpropDescription = value; }
        }
        private MQC.QueueAccountingTypes[] qmpropQueueAccounting = new MQC.QueueAccountingTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("ACCTQ")]
        public MQC.QueueAccountingTypes[] QueueAccounting
        {
            get { return qmpropQueueAccounting; }
            set { qmpropQueueAccounting = value; }
        }
        private MQC.QueueMonitoringTypes[] qmpropQueueMonitoring = new MQC.QueueMonitoringTypes[0];
        [Alias("MONQ")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueMonitoringTypes[] QueueMonitoring
        {
            get { return qmpropQueueMonitoring; }
            set { qmpropQueueMonitoring = value; }
        }
        private MQC.QueueStatisticsTypes[] qmpropQueueStatistics = new MQC.QueueStatisticsTypes[0];
        [Alias("STATQ")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueStatisticsTypes[] QueueStatistics
        {
            get { return qmpropQueueStatistics; }
            set { qmpropQueueStatistics = value; }
        }
        /// <summary>
        /// ReceiveTimeout, ReceiveTimeoutMin and ReceiveTimeoutType are three separate commands,
        /// sent in that order when all three are supplied.
        /// </summary>
        private int[] qmpropReceiveTimeout = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ReceiveTimeout
        {
            get { return qmpropReceiveTimeout; }
            set { qmpropReceiveTimeout = value; }
        }
        private int[] qmpropReceiveTimeoutMin = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] ReceiveTimeoutMin
        {
            get { return qmpropReceiveTimeoutMin; }
            set { qmpropReceiveTimeoutMin = value; }
        }
        private MQC.ReceiveTimeoutTypeTypes[] qmpropReceiveTimeoutType = new MQC.ReceiveTimeoutTypeTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ReceiveTimeoutTypeTypes[] ReceiveTimeoutType
        {
            get { return qmpropReceiveTimeoutType; }
            set { qmpropReceiveTimeoutType = value; }
        }
        private MQC.RemoteEventTypes[] qmpropRemoteEvent = new MQC.RemoteEventTypes[0];
        [Alias("REMOTEEV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.RemoteEventTypes[] RemoteEvent
        {
            get { return qmpropRemoteEvent; }
            set { qmpropRemoteEvent = value; }
        }
        /// <summary>
        /// Both REPOS and ClusterName bind here. The change goes out as a string attribute, and on
        /// success it is stored in RepositoryName.
        /// </summary>
        private string[] qmpropRepositoryName = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("REPOS", "ClusterName")]
        public string[] RepositoryName
        {
            get { return qmpropRepositoryName; }
            set { qmpropRepositoryName = value; }
        }
        private string[] qmpropRepositoryNamelist = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("REPOSNL", "ClusterNamelist")]
        public string[] RepositoryNamelist
        {
            get { return qmpropRepositoryNamelist; }
            set { qmpropRepositoryNamelist = value; }
        }
        /// <summary>
        /// Enum-typed despite the name. On success it is stored in the local
        /// SharedQueueQueueManagerName property.
        /// </summary>
        private MQC.SharedQQmgrNameTypes[] qmpropSharedQQmgrName = new MQC.SharedQQmgrNameTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("SharedQueueQmgrName", "SharedQueueQueueManagerName", "SharedQQueueManagerName")]
        public MQC.SharedQQmgrNameTypes[] SharedQQmgrName
        {
            get { return qmpropSharedQQmgrName; }
            set { qmpropSharedQQmgrName = value; }
        }
        private string[] qmpropSSLCRLNamelist = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("SSLCRLNL")]
        public string[] SSLCRLNamelist
        {
            get { return qmpropSSLCRLNamelist; }
            set { qmpropSSLCRLNamelist = value; }
        }
        private string[] qmpropSSLCryptoHardware = new string[0];
        [Alias("SSLCryptographicHardware", "SSLCRYP")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] SSLCryptoHardware
        {
            get { return qmpropSSLCryptoHardware; }
            set { qmpropSSLCryptoHardware = value; }
        }
        private MQC.SSLEventTypes[] qmpropSSLEvent = new MQC.SSLEventTypes[0];
        [Alias("SSLEV")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.SSLEventTypes[] SSLEvent
        {
            get { return qmpropSSLEvent; }
            set { qmpropSSLEvent = value; }
        }
        private MQC.SSLFipsTypes[] qmpropSSLFips = new MQC.SSLFipsTypes[0];
        [Alias("SSLFipsRequired")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.SSLFipsTypes[] SSLFips
        {
            get { return qmpropSSLFips; }
            set { qmpropSSLFips = value; }
        }
        /// <summary>
        /// Sent as a string. On success the local SSLKeyRepository is set to the same text.
        /// </summary>
        private string[] qmpropSSLKeyRepository = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("SSLKEYR")]
        public string[] SSLKeyRepository
        {
            get { return qmpropSSLKeyRepository; }
            set { qmpropSSLKeyRepository = value; }
        }
        private int[] qmpropSSLKeyResetCount = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("SSLRKEYC")]
        public int[] SSLKeyResetCount
        {
            get { return qmpropSSLKeyResetCount; }
            set { qmpropSSLKeyResetCount = value; }
        }
        private int[] qmpropSSLTasks = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] SSLTasks
        {
            get { return qmpropSSLTasks; }
            set { qmpropSSLTasks = value; }
        }
        private MQC.StartStopEventTypes[] qmpropStartStopEvent = new MQC.StartStopEventTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("STRSTPEV")]
        public MQC.StartStopEventTypes[] StartStopEvent
        {
            get { return qmpropStartStopEvent; }
            set { qmpropStartStopEvent = value; }
        }
        private int[] qmpropStatisticsInterval = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("STATINT")]
        public int[] StatisticsInterval
        {
            get { return qmpropStatisticsInterval; }
            set { qmpropStatisticsInterval = value; }
        }
        private int[] qmpropMaximumTCPChannels = new int[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
            [Alias("TCPChannels")]
        public int[] MaximumTCPChannels
        {
            get { return qmpropMaximumTCPChannels; }
            set { qmpropMaximumTCPChannels = value; }
        }
        /// <summary>
        /// On success the value is written to the local KeepAlive property.
        /// </summary>
        private MQC.TCPKeepAliveTypes[] qmpropTCPKeepAlive = new MQC.TCPKeepAliveTypes[0];
        [Alias("KeepAlive")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TCPKeepAliveTypes[] TCPKeepAlive
        {
            get { return qmpropTCPKeepAlive; }
            set { qmpropTCPKeepAlive = value; }
        }
        private string[] qmpropTCPName = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] TCPName
        {
            get { return qmpropTCPName; }
            set { qmpropTCPName = value; }
        }
        private MQC.TCPStackTypeTypes[] qmpropTCPStackType = new MQC.TCPStackTypeTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TCPStackTypeTypes[] TCPStackType
        {
            get { return qmpropTCPStackType; }
            set { qmpropTCPStackType = value; }
        }
        private MQC.TraceRouteRecordingTypes[] qmpropTraceRouteRecording = new MQC.TraceRouteRecordingTypes[0];
        [Alias("ROUTEREC")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TraceRouteRecordingTypes[] TraceRouteRecording
        {
            get { return qmpropTraceRouteRecording; }
            set { qmpropTraceRouteRecording = value; }
        }
        /// <summary>
        /// The last attribute processed for each queue manager, so its prompt, if any, comes after
        /// all the others.
        /// </summary>
        private int[] qmpropTriggerInterval = new int[0];
        /// <summary>
        /// <para>
        /// Set the value of the trigger interval property for the queue manager.
        /// </para>
        /// </summary>
        [Alias("TRIGINT")]
            [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] TriggerInterval
        {
            get { return qmpropTriggerInterval; }
            set { qmpropTriggerInterval = value; }
        }
        /// <summary>
        /// Runs once per pipeline record. Each queue manager goes through every attribute with the
        /// same two steps: ModifyQueueManagerField sends a change for one attribute and reports
        /// success, and only then is the matching local property set. Because each attribute is its
        /// own command, supplying three parameters without Force gives three prompts and three
        /// round trips. If the second one fails, the first stays applied and the third is still
        /// attempted.
        /// </summary>
        protected override void ProcessRecord()
        {
            foreach (MQQueueManager obj in queuemanagerObjects)
            {
                // Debug text appears only with -Debug or a matching preference. It tags the
                // prompts and errors that follow with the queue manager they belong to.
                base.WriteDebug("Modifying " + obj.Name);
                // The enum array is cast through object to reach the int[] overload, because C#
                // rejects a direct cast between the two array types. The runtime accepts it when
                // the enum's underlying type is int. The prompt text then shows the numeric value,
                // not the enum name.
                if (ModifyQueueManagerField((int[])(object)qmpropAccountingConnOverride, obj, 136))
                {
                    // Indexing element 0 cannot fail here, because a true result is only possible
                    // when the array had at least one element.
                    obj.AccountingConnOverride = qmpropAccountingConnOverride[0];
                }
                // This integer array needs no cast. The same id names the attribute in the prompt
                // and identifies it in the request.
                if (ModifyQueueManagerField(qmpropAccountingInterval, obj, 135))
                {
                    obj.AccountingInterval = qmpropAccountingInterval[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropActivityRecording, obj, 138))
                {
                    obj.ActivityRecording = qmpropActivityRecording[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropAdoptNewMCACheck, obj, 102))
                {
                    obj.AdoptNewMCACheck = qmpropAdoptNewMCACheck[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropAdoptNewMCAType, obj, 103))
                {
                    obj.AdoptNewMCAType = qmpropAdoptNewMCAType[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropAuthorityEvent, obj, 47))
                {
                    obj.AuthorityEvent = qmpropAuthorityEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropBridgeEvent, obj, 74))
                {
                    obj.BridgeEvent = qmpropBridgeEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelAutoDefinition, obj, 55))
                {
                    obj.ChannelAutoDefinition = qmpropChannelAutoDefinition[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelAutoDefinitionEvent, obj, 56))
                {
                    obj.ChannelAutoDefinitionEvent = qmpropChannelAutoDefinitionEvent[0];
                }
                // The compiler picks the string[] overload from the field's type, which in turn
                // makes SendPCFModifyCommand build a string parameter.
                if (ModifyQueueManagerField(qmpropChannelAutoDefinitionExit, obj, 2026))
                {
                    obj.ChannelAutoDefinitionExit = qmpropChannelAutoDefinitionExit[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelEvent, obj, 73))
                {
                    obj.ChannelEvent = qmpropChannelEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelInitiatorControl, obj, 119))
                {
                    obj.ChannelInitiatorControl = qmpropChannelInitiatorControl[0];
                }
                // This id comes from a named MQC constant rather than a literal. Both forms are
                // passed unchanged to GetPropertyDescription and to the request.
                if (ModifyQueueManagerField((int[])(object)qmpropChannelMonitoring, obj, MQC.MQIA_MONITORING_CHANNEL))
                {
                    obj.ChannelMonitoring = qmpropChannelMonitoring[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelStatistics, obj, MQC.MQIA_STATISTICS_CHANNEL))
                {
                    obj.ChannelStatistics = qmpropChannelStatistics[0];
                }
                if (ModifyQueueManagerField(qmpropChannelInitiatorAdapters, obj, 101))
                {
                    obj.ChannelInitiatorAdapters = qmpropChannelInitiatorAdapters[0];
                }
                if (ModifyQueueManagerField(qmpropChannelInitiatorDispatchers, obj, 105))
                {
                    obj.ChannelInitiatorDispatchers = qmpropChannelInitiatorDispatchers[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropChannelInitiatorTraceAutoStart, obj, 117))
                {
                    obj.ChannelInitiatorTraceAutoStart = qmpropChannelInitiatorTraceAutoStart[0];
                }
                if (ModifyQueueManagerField(qmpropChannelInitiatorTraceTableSize, obj, 118))
                {
                    obj.ChannelInitiatorTraceTableSize = qmpropChannelInitiatorTraceTableSize[0];
                }
                // Written to ClusterSenderMonitoring, separately from the ChannelMonitoring
                // assignment above, even though both come from the same enum type.
                if (ModifyQueueManagerField((int[])(object)qmpropClusterSenderMonitoring, obj, 124))
                {
                    obj.ClusterSenderMonitoring = qmpropClusterSenderMonitoring[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropClusterSenderStatistics, obj, 130))
                {
                    obj.ClusterSenderStatistics = qmpropClusterSenderStatistics[0];
                }
                if (ModifyQueueManagerField(qmpropClusterWorkLoadData, obj, 2034))
                {
                    obj.ClusterWorkLoadData = qmpropClusterWorkLoadData[0];
                }
                if (ModifyQueueManagerField(qmpropClusterWorkLoadExit, obj, 2033))
                {
                    obj.ClusterWorkLoadExit = qmpropClusterWorkLoadExit[0];
                }
                if (ModifyQueueManagerField(qmpropClusterWorkLoadLength, obj, 58))
                {
                    obj.ClusterWorkLoadLength = qmpropClusterWorkLoadLength[0];
                }
                if (ModifyQueueManagerField(qmpropClusterWorkLoadMRU, obj, 97))
                {
                    obj.ClusterWorkLoadMRU = qmpropClusterWorkLoadMRU[0];
                }
                // The parameter field ClusterWorkloadUseQ feeds the local ClusterWorkLoadUseQ
                // property here.
                if (ModifyQueueManagerField((int[])(object)qmpropClusterWorkloadUseQ, obj, MQC.MQIA_CLWL_USEQ))
                {
                    obj.ClusterWorkLoadUseQ = qmpropClusterWorkloadUseQ[0];
                }
                if (ModifyQueueManagerField(qmpropCodedCharSetId, obj, MQC.MQIA_CODED_CHAR_SET_ID))
                {
                    obj.CodedCharSetId = qmpropCodedCharSetId[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropCommandEvent, obj, 99))
                {
                    obj.CommandEvent = qmpropCommandEvent[0];
                }
                if (ModifyQueueManagerField(qmpropCommandScope, obj, MQC.MQCACF_COMMAND_SCOPE))
                {
                    // Stored in Scope, not in a property named CommandScope.
                    obj.Scope = qmpropCommandScope[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropCommandServerControl, obj, 120))
                {
                    // Stored in CommandServer, so code that reads back the channel-style Control
                    // name finds nothing by that name.
                    obj.CommandServer = qmpropCommandServerControl[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropConfigurationEvent, obj, 51))
                {
                    obj.ConfigurationEvent = qmpropConfigurationEvent[0];
                }
                if (ModifyQueueManagerField(qmpropDeadLetterQueue, obj, 2006))
                {
                    obj.DeadLetterQueue = qmpropDeadLetterQueue[0];
                }
                if (ModifyQueueManagerField(qmpropDefaultTransmissionQueue, obj, 2025))
                {
                    // The target property name is kept exactly as the local object spells it.
                    obj.DefaultTranmissionQueueName = qmpropDefaultTransmissionQueue[0];
                }
                if (ModifyQueueManagerField(qmpropDNSGroup, obj, 2071))
                {
                    obj.DNSGroup = qmpropDNSGroup[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropDNSWLM, obj, 106))
                {
                    obj.DNSWLM = qmpropDNSWLM[0];
                }
                if (ModifyQueueManagerField(qmpropExpiryInterval, obj, 39))
                {
                    obj.ExpiryInterval = qmpropExpiryInterval[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropIGQPutAuthority, obj, 65))
                {
                    obj.IGQPutAuthority = qmpropIGQPutAuthority[0];
                }
                if (ModifyQueueManagerField(qmpropIGQUserId, obj, 2041))
                {
                    obj.IGQUserId = qmpropIGQUserId[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropInhibitEvent, obj, 48))
                {
                    obj.InhibitEvent = qmpropInhibitEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropIntraGroupQueuing, obj, 64))
                {
                    // The field and the local property differ in spelling, Queuing versus
                    // Queueing.
                    obj.IntraGroupQueueing = qmpropIntraGroupQueuing[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropIPAddressVersion, obj, 93))
                {
                    obj.IPAddressVersion = qmpropIPAddressVersion[0];
                }
                if (ModifyQueueManagerField(qmpropListenerTimer, obj, 107))
                {
                    obj.ListenerTimer = qmpropListenerTimer[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropLocalEvent, obj, 49))
                {
                    obj.LocalEvent = qmpropLocalEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropLoggerEvent, obj, 94))
                {
                    obj.LoggerEvent = qmpropLoggerEvent[0];
                }
                if (ModifyQueueManagerField(qmpropLUGroupName, obj, 2072))
                {
                    obj.LUGroupName = qmpropLUGroupName[0];
                }
                if (ModifyQueueManagerField(qmpropLUName, obj, 2073))
                {
                    obj.LUName = qmpropLUName[0];
                }
                if (ModifyQueueManagerField(qmpropLU62ARMSuffix, obj, 2074))
                {
                    obj.LU62ARMSuffix = qmpropLU62ARMSuffix[0];
                }
                if (ModifyQueueManagerField(qmpropLU62Channels, obj, 108))
                {
                    // Written to MaximumLU62Channels, which is the alias form, not the parameter
                    // name.
                    obj.MaximumLU62Channels = qmpropLU62Channels[0];
                }
                if (ModifyQueueManagerField(qmpropMaxActiveChannels, obj, MQC.MQIA_ACTIVE_CHANNELS))
                {
                    obj.MaximumActiveChannels = qmpropMaxActiveChannels[0];
                }
                if (ModifyQueueManagerField(qmpropMaximumCurrentChannels, obj, 109))
                {
                    obj.MaximumCurrentChannels = qmpropMaximumCurrentChannels[0];
                }
                if (ModifyQueueManagerField(qmpropMaximumHandles, obj, MQC.MQIA_MAX_HANDLES))
                {
                    obj.MaximumHandles = qmpropMaximumHandles[0];
                }
                if (ModifyQueueManagerField(qmpropMaximumMessageLength, obj, MQC.MQIA_MAX_MSG_LENGTH))
                {
                    obj.MaximumMessageLength = qmpropMaximumMessageLength[0];
                }
                if (ModifyQueueManagerField(qmpropMaximumUncommittedMessages, obj, MQC.MQIA_MAX_UNCOMMITTED_MSGS))
                {
                    obj.MaximumUncommittedMessages = qmpropMaximumUncommittedMessages[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropMQIAccounting, obj, 133))
                {
                    obj.MQIAccounting = qmpropMQIAccounting[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropMQIStatistics, obj, 127))
                {
                    obj.MQIStatistics = qmpropMQIStatistics[0];
                }
                // Sent before the minimum, each as a separate command, so the queue manager sees
                // the maximum change on its own first.
                if (ModifyQueueManagerField(qmpropOutboundPortMax, obj, 140))
                {
                    obj.OutboundPortMax = qmpropOutboundPortMax[0];
                }
                if (ModifyQueueManagerField(qmpropOutboundPortMin, obj, 110))
                {
                    obj.OutboundPortMin = qmpropOutboundPortMin[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropPerformanceEvent, obj, 53))
                {
                    obj.PerformanceEvent = qmpropPerformanceEvent[0];
                }
                if (ModifyQueueManagerField(qmpropDescription, obj, 2014))
                {
                    // The parameter Description lands in QueueManagerDescription.
                    obj.QueueManagerDescription = qmpropDescription[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropQueueAccounting, obj, MQC.MQIA_ACCOUNTING_Q))
                {
                    obj.QueueAccounting = qmpropQueueAccounting[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropQueueMonitoring, obj, MQC.MQIA_MONITORING_Q))
                {
                    obj.QueueMonitoring = qmpropQueueMonitoring[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropQueueStatistics, obj, MQC.MQIA_STATISTICS_Q))
                {
                    obj.QueueStatistics = qmpropQueueStatistics[0];
                }
                // ReceiveTimeout, ReceiveTimeoutMin and ReceiveTimeoutType follow one after
                // another. A failure in one does not stop the others from being tried.
                if (ModifyQueueManagerField(qmpropReceiveTimeout, obj, 111))
                {
                    obj.ReceiveTimeout = qmpropReceiveTimeout[0];
                }
                if (ModifyQueueManagerField(qmpropReceiveTimeoutMin, obj, 113))
                {
                    obj.ReceiveTimeoutMin = qmpropReceiveTimeoutMin[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropReceiveTimeoutType, obj, 112))
                {
                    obj.ReceiveTimeoutType = qmpropReceiveTimeoutType[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropRemoteEvent, obj, 50))
                {
                    obj.RemoteEvent = qmpropRemoteEvent[0];
                }
                if (ModifyQueueManagerField(qmpropRepositoryName, obj, 2035))
                {
                    obj.RepositoryName = qmpropRepositoryName[0];
                }
                if (ModifyQueueManagerField(qmpropRepositoryNamelist, obj, 2036))
                {
                    obj.RepositoryNameList = qmpropRepositoryNamelist[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropSharedQQmgrName, obj, 77))
                {
                    // Written to SharedQueueQueueManagerName.
                    obj.SharedQueueQueueManagerName = qmpropSharedQQmgrName[0];
                }
                if (ModifyQueueManagerField(qmpropSSLCRLNamelist, obj, 2050))
                {
                    obj.SSLCRLNamelist = qmpropSSLCRLNamelist[0];
                }
                if (ModifyQueueManagerField(qmpropSSLCryptoHardware, obj, 2051))
                {
                    obj.SSLCryptoHardware = qmpropSSLCryptoHardware[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropSSLEvent, obj, 75))
                {
                    obj.SSLEvent = qmpropSSLEvent[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropSSLFips, obj, 92))
                {
                    obj.SSLFips = qmpropSSLFips[0];
                }
                if (ModifyQueueManagerField(qmpropSSLKeyRepository, obj, 2049))
                {
                    obj.SSLKeyRepository = qmpropSSLKeyRepository[0];
                }
                if (ModifyQueueManagerField(qmpropSSLKeyResetCount, obj, 76))
                {
                    obj.SSLKeyResetCount = qmpropSSLKeyResetCount[0];
                }
                if (ModifyQueueManagerField(qmpropSSLTasks, obj, 69))
                {
                    obj.SSLTasks = qmpropSSLTasks[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropStartStopEvent, obj, 52))
                {
                    obj.StartStopEvent = qmpropStartStopEvent[0];
                }
                if (ModifyQueueManagerField(qmpropStatisticsInterval, obj, 131))
                {
                    obj.StatisticsInterval = qmpropStatisticsInterval[0];
                }
                if (ModifyQueueManagerField(qmpropMaximumTCPChannels, obj, 114))
                {
                    obj.MaximumTCPChannels = qmpropMaximumTCPChannels[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropTCPKeepAlive, obj, 115))
                {
                    // The TCPKeepAlive parameter is stored in the local KeepAlive property.
                    obj.KeepAlive = qmpropTCPKeepAlive[0];
                }
                if (ModifyQueueManagerField(qmpropTCPName, obj, 2075))
                {
                    obj.TCPName = qmpropTCPName[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropTCPStackType, obj, 116))
                {
                    obj.TCPStackType = qmpropTCPStackType[0];
                }
                if (ModifyQueueManagerField((int[])(object)qmpropTraceRouteRecording, obj, 137))
                {
                    obj.TraceRouteRecording = qmpropTraceRouteRecording[0];
                }
                if (ModifyQueueManagerField(qmpropTriggerInterval, obj, MQC.MQIA_TRIGGER_INTERVAL))
                {
                    obj.TriggerInterval = qmpropTriggerInterval[0];
                }

                // Checked once per queue manager after all attributes. The object written carries
                // whichever local updates succeeded. Without PassThru the cmdlet sends nothing to
                // the output stream.
                if (passThru.ToBool())
                {
                    WriteObject(obj);
                }
            }
        }
        /// <summary>
        /// The string and int overloads differ only in which BuildPCFRequest overload they reach,
        /// which decides whether the attribute goes into the request as a string or an integer.
        /// </summary>
        private bool SendPCFModifyCommand(int id, string newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        /// <summary>
        /// Integer counterpart, used for both plain integers and enum values cast to int. Its
        /// result goes straight back to ModifyQueueManagerField.
        /// </summary>
        private bool SendPCFModifyCommand(int id, int newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        /// <summary>
        /// Returns true when sending completes without a PCFException. Other exception types are
        /// not caught here and leave ProcessRecord after the finally block runs. A new agent is
        /// created on every call, so each attribute change connects and disconnects on its own.
        /// </summary>
        private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            PCFMessageAgent agent = new PCFMessageAgent();
            try
            {
                // The connection is taken from the queue manager object passed in as hostqmgr,
                // with this cmdlet given to GetConnection.
                agent.Connect(hostqmgr.GetConnection(this));
                // The request holds exactly one attribute, so each call changes at most one
                // setting on the queue manager.
                PCFMessage[] responses = agent.Send(pcfRequest, true);
                // The first response is read before true is returned. An empty response array
                // would make this indexing throw IndexOutOfRangeException, which the catch below
                // does not handle.
                responses[0].GetParameters();
                return true;
            }
            catch (PCFException e)
            {
                // The message carries the completion and reason codes from the PCFException and
                // keeps that exception as the inner one. The target object is null, so the record
                // itself does not name the queue manager or the attribute.
                ErrorRecord er = new ErrorRecord(
                        new RuntimeException(
                           "Failed (" + e.CompCode + ") due to reason code: " + e.ReasonCode, e),
                          "Error accessing queue managers",
                          ErrorCategory.NotSpecified,
                          null);
                // WriteError is non-terminating by default, so ProcessRecord moves on to the next
                // attribute. Under -ErrorAction Stop it throws instead, the finally block still
                // runs, and the remaining attributes are not attempted.
                WriteError(er);
                return false;
            }
            finally
            {
                // Runs on the success path, on the PCFException path and when any other exception
                // leaves the try block. The agent is therefore disconnected before the result
                // reaches the caller.
                agent.Disconnect();
            }

        }

        /// <summary>
        /// Each request is a change-queue-manager command with one attribute. The int overload of
        /// AddParameter adds the value as an integer parameter under the given id.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, int newval, string objname)
        {
            // The change-queue-manager command applies to the queue manager the agent is connected
            // to, which SendPCFRequest takes from hostqmgr.
            PCFMessage pcfRequest = new PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_CHANGE_Q_MGR);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }
        /// <summary>
        /// Same as the int builder except that AddParameter receives a string, so the attribute is
        /// encoded as a string parameter.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, string newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_CHANGE_Q_MGR);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        /// <summary>
        /// This method returns true only when the queue manager took a change command, and the caller
        /// uses that result to decide whether to update the local object. An empty array means the
        /// parameter was not supplied, so no command is sent and no prompt appears.
        /// </summary>
        private bool ModifyQueueManagerField(int[] queuemanagerproperty, MQQueueManager queuemanagerobject, int fieldid)
        {
            // Length is the only check. With values 5 and 7, for example, there is one prompt and
            // one command, both for 5; 7 is never read.
            if (queuemanagerproperty.Length > 0)
            {
                // Written once per supplied attribute per queue manager, before any prompt
                // appears.
                WriteDebug("have at least one property to modify");
                // Force skips the confirmation prompt, but not -WhatIf. A declined or WhatIf call
                // returns false, and the caller then leaves the local object untouched.
                if (!this.Forced(force))
                {
                    // The first string is shown for -WhatIf and verbose output, the second is the
                    // confirmation question, and the third is the prompt caption. All of them
                    // embed GetPropertyDescription's text for the id and the raw element 0, so an
                    // enum value appears as its number.
                    if (ShouldProcess("Modify " + MQQueueManager.GetPropertyDescription(fieldid) + " of " + queuemanagerobject.Name + " to " + queuemanagerproperty[0], "Modifying " + MQQueueManager.GetPropertyDescription(fieldid) + " of " + queuemanagerobject.Name + " to " + queuemanagerproperty[0], "Confirm change to WebSphere MQ object"))
                    {
                        // The command is sent before this method returns, so the caller's local
                        // update follows only a change the queue manager took.
                        return SendPCFModifyCommand(fieldid, queuemanagerproperty[0], queuemanagerobject.Name, queuemanagerobject);
                    }
                }
                else
                {
                    // This path sends directly, without calling ShouldProcess, and returns the
                    // result of the send.
                    return SendPCFModifyCommand(fieldid, queuemanagerproperty[0], queuemanagerobject.Name, queuemanagerobject);
                }
            }
            else
            {
                // Runs for every unsupplied attribute of every queue manager, so with -Debug most
                // lines come from here.
                WriteDebug("no values to modify");
            }
            // Reached when the array is empty, or when ShouldProcess returns false on the
            // non-forced path. In both cases no command was sent.
            return false;
        }
        /// <summary>
        /// This is the string counterpart of the int version and follows the same rules. Only
        /// element 0 is sent, an empty array means the setting is left unchanged, and Force
        /// skips the confirmation prompt.
        /// </summary>
        private bool ModifyQueueManagerField(string[] queuemanagerproperty, MQQueueManager queuemanagerobject, int fieldid)
        {
            // Same rule as the int overload: a Length of zero means not supplied, and only element
            // 0 is used.
            if (queuemanagerproperty.Length > 0)
            {
                // Logged per supplied string attribute before any prompt.
                WriteDebug("have at least one property to modify");
                if (!this.Forced(force))
                {
                    // The string value is shown in the prompt exactly as given, unlike the enum
                    // values, which show as numbers in the int overload.
                    if (ShouldProcess("Modify " + MQQueueManager.GetPropertyDescription(fieldid) + " of " + queuemanagerobject.Name + " to " + queuemanagerproperty[0], "Modifying " + MQQueueManager.GetPropertyDescription(fieldid) + " of " + queuemanagerobject.Name + " to " + queuemanagerproperty[0], "Confirm change to WebSphere MQ object"))
                    {
                        // Returns the send result directly, so a failed send and a declined prompt
                        // both produce false for the caller.
                        return SendPCFModifyCommand(fieldid, queuemanagerproperty[0], queuemanagerobject.Name, queuemanagerobject);
                    }
                }
                else
                {
                    // Forced path: the string is sent without calling ShouldProcess.
                    return SendPCFModifyCommand(fieldid, queuemanagerproperty[0], queuemanagerobject.Name, queuemanagerobject);
                }
            }
            else
            {
                // Logged for each unsupplied string attribute.
                WriteDebug("no values to modify");
            }
            // Reached when the array is empty or when ShouldProcess declines, leaving the caller's
            // local property unchanged.
            return false;
        }
    }
}
