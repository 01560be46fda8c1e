/*
 * Implements the Set-WMQChannel PowerShell cmdlet, which changes attributes of WebSphere MQ
 * channels on their queue manager and mirrors each accepted change on the MQChannel objects passed
 * in. Each attribute parameter is stored in an array field that stays empty unless the caller
 * supplies it. For every channel, ProcessRecord walks the attributes in a fixed order and hands
 * each array to ModifyChannelField. That method skips empty input, rejects channel types the
 * attribute does not apply to, asks for confirmation unless forced, and sends one PCF Change
 * Channel request per attribute through BuildPCFRequest and SendPCFRequest. Only when that request
 * succeeds does ProcessRecord copy the value into the local object, and failures become
 * non-terminating errors, so later attributes and channels are still attempted.
 */
using System;
using System.Management.Automation;

using IBM.WMQ.PCF;
namespace WebSphereMQ
{
    /// <summary>
    /// SupportsShouldProcess gives the cmdlet the -WhatIf and -Confirm common parameters.
    /// ModifyChannelField consults them once per attribute, not once per channel, so a single
    /// channel can raise one confirmation prompt for each attribute being changed.
    /// </summary>
    [Cmdlet("Set", "WMQChannel", SupportsShouldProcess = true)]
    public class SetWMQChannel : PSCmdlet
    {
        /// <summary>
        /// Integer copies of the channel-type enum values. They let each supported-type list be a
        /// plain int array that ModifyChannelField searches with Array.IndexOf against
        /// (int)ChannelType. Because they are constants, the static ALL_CHAN_TYPES initializer
        /// below can use them.
        /// </summary>
        private const int SENDER = (int)MQC.ChannelTypes.Sender;
        private const int SERVER = (int)MQC.ChannelTypes.Server;
        private const int RECEIVER = (int)MQC.ChannelTypes.Receiver;
        private const int REQUESTER = (int)MQC.ChannelTypes.Requester;
        private const int CLNTCONN = (int)MQC.ChannelTypes.ClientConnection;
        private const int SVRCONN = (int)MQC.ChannelTypes.ServerConnection;
        private const int CLUSRCVR = (int)MQC.ChannelTypes.ClusterReceiver;
        private const int CLUSSDR = (int)MQC.ChannelTypes.ClusterSender;

        /// <summary>
        /// Lists all eight channel types declared above. The three-argument ModifyChannelField
        /// overloads pass this array, so attributes checked against it, such as Description, the
        /// exit names and KeepAliveInterval, are accepted for a channel of any of these types.
        /// Element order has no effect because the array is only searched.
        /// </summary>
        public static int[] ALL_CHAN_TYPES = new int[] { SENDER, RECEIVER, CLNTCONN, SVRCONN, SERVER, REQUESTER, CLUSSDR, CLUSRCVR };

        /// <summary>
        /// Holds the channels bound from -Channel or from the pipeline. It starts empty and is
        /// replaced whenever the parameter is bound, so each ProcessRecord call works only on the
        /// channels of the current pipeline record.
        /// </summary>
        private MQChannel[] channelObjects = new MQChannel[0];
        /// <summary>
        /// Both switches default to off. PassThru controls output at the end of each channel, and
        /// force is handed to Forced before any confirmation prompt.
        /// </summary>
        private SwitchParameter passThru = new SwitchParameter(false);
        private SwitchParameter force = new SwitchParameter(false);
        /// <summary>
        /// Every attribute field starts as an empty array, which ModifyChannelField treats as "not
        /// supplied" and skips without any error. A supplied parameter replaces the array with one
        /// or more values. For integer attributes, more than one value is sent to the queue manager
        /// as a list, but the local object mostly receives only element 0. String attributes only
        /// ever use element 0.
        /// </summary>
        private int[] chlpropBatchHeartbeat = new int[0];
        private int[] chlpropBatchInterval = new int[0];
        private int[] chlpropBatchSize = new int[0];
        private string[] chlpropDescription = new string[0];
        /// <summary>
        /// Enum-typed attribute arrays are reinterpreted as int[] when handed to
        /// ModifyChannelField, so their numeric enum values are what go into the change request.
        /// </summary>
        private MQC.ChannelMonitoringTypes[] chlpropChannelMonitoring = new MQC.ChannelMonitoringTypes[0];
        private MQC.ChannelStatisticsTypes[] chlpropChannelStatistics = new MQC.ChannelStatisticsTypes[0];
        private string[] chlpropClusterName = new string[0];
        private string[] chlpropClusterNamelist = new string[0];
        private int[] chlpropClusterWorkloadPriority = new int[0];
        private int[] chlpropClusterWorkloadRank = new int[0];
        private int[] chlpropClusterWorkloadWeight = new int[0];
        private string[] chlpropConnectionName = new string[0];
        private MQC.DataConversionTypes[] chlpropDataConversion = new MQC.DataConversionTypes[0];
        private int[] chlpropDisconnectInterval = new int[0];
        private MQC.HeaderCompressionTypes[] chlpropHeaderCompression = new MQC.HeaderCompressionTypes[0];
        private int[] chlpropHeartbeatInterval = new int[0];
        private int[] chlpropKeepAliveInterval = new int[0];
        private string[] chlpropLocalAddress = new string[0];
        private int[] chlpropLongRetryCount = new int[0];
        private int[] chlpropLongRetryInterval = new int[0];
        private int[] chlpropMaximumMessageLength = new int[0];
        private string[] chlpropMCAName = new string[0];
        private MQC.MCATypeTypes[] chlpropMCAType = new MQC.MCATypeTypes[0];
        private string[] chlpropMCAUserIdentifier = new string[0];
        private MQC.MessageCompressionTypes[] chlpropMessageCompression = new MQC.MessageCompressionTypes[0];
        private string[] chlpropModeName = new string[0];
        private string[] chlpropMessageExit = new string[0];
        private int[] chlpropMessageRetryCount = new int[0];
        private string[] chlpropMessageRetryExit = new string[0];
        private int[] chlpropMessageRetryInterval = new int[0];
        private string[] chlpropMessageRetryUserData = new string[0];
        private string[] chlpropMessageUserData = new string[0];
        private int[] chlpropNetworkPriority = new int[0];
        private MQC.NonPersistentMessageSpeedTypes[] chlpropNonPersistentMessageSpeed = new MQC.NonPersistentMessageSpeedTypes[0];
        private string[] chlpropPassword = new string[0];
        private MQC.PutAuthorityTypes[] chlpropPutAuthority = new MQC.PutAuthorityTypes[0];
        private string[] chlpropQueueManagerName = new string[0];
        private MQC.QueueSharingGroupDispositionTypes[] quepropQueueSharingGroupDisposition = new MQC.QueueSharingGroupDispositionTypes[0];
        private string[] chlpropReceiveExit = new string[0];
        private string[] chlpropReceiveUserData = new string[0];
        private string[] chlpropSecurityExit = new string[0];
        private string[] chlpropSecurityUserData = new string[0];
        private string[] chlpropSendExit = new string[0];
        private string[] chlpropSendUserData = new string[0];
        private int[] chlpropSequenceNumberWrap = new int[0];
        private int[] chlpropShortRetryCount = new int[0];
        private int[] chlpropShortRetryInterval = new int[0];
        private string[] chlpropSSLCipherSpecification = new string[0];
        private MQC.SSLClientAuthTypes[] chlpropSSLClientAuthentication = new MQC.SSLClientAuthTypes[0];
        private string[] chlpropSSLPeerName = new string[0];
        private string[] chlpropTransactionProgramName = new string[0];
        private MQC.TransmissionProtocolTypes[] chlpropTransportType = new MQC.TransmissionProtocolTypes[0];
        private string[] chlpropUserIdentifier = new string[0];
        private string[] chlpropTransmissionQueueName = new string[0];

        /// <summary>
        /// PowerShell creates cmdlet instances through this public parameterless constructor and
        /// then binds parameters through the properties below, so all initial state comes from the
        /// field initializers.
        /// </summary>
        public SetWMQChannel()
        {
        }

        #region parameters
        /// <summary>
        /// Mandatory and bound at position 0. It can come from the pipeline either as whole
        /// MQChannel objects or by property name. ValidateNotNullOrEmpty rejects null or an empty
        /// array before ProcessRecord runs, so the loop there always has at least one channel to
        /// work on.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public MQChannel[] Channel
        {
            get { return channelObjects; }
            set { channelObjects = value; }
        }

        /// <summary>
        /// When set, ProcessRecord writes each channel to the output after all of its attribute
        /// changes were attempted, whether or not any of them succeeded.
        /// </summary>
        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Handed to the Forced helper inside both ModifyChannelField overloads, where it decides
        /// whether the ShouldProcess confirmation step is skipped for each attribute.
        /// </summary>
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// The attribute parameters from here on are optional and take neither pipeline input nor
        /// property-name binding. One set of values therefore applies to every channel that flows
        /// through the pipeline. Each alias accepts a short upper-case keyword or an alternate
        /// spelling for the same parameter.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHHB")]
        public int[] BatchHeartbeat
        {
            get { return chlpropBatchHeartbeat; }
            set { chlpropBatchHeartbeat = value; }
        }

        /// <summary>
        /// The aliases cover the local property name as well: ProcessRecord stores this value in a
        /// property called BatchWaitInterval.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHINT", "BatchWaitInterval")]
        public int[] BatchInterval
        {
            get { return chlpropBatchInterval; }
            set { chlpropBatchInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHSZ")]
        public int[] BatchSize
        {
            get { return chlpropBatchSize; }
            set { chlpropBatchSize = value; }
        }

        /// <summary>
        /// Accepted for every channel type, because ProcessRecord checks it through the
        /// three-argument string overload of ModifyChannelField.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DESCR", "ChannelDesc", "ChannelDescription")]
        public string[] Description
        {
            get { return chlpropDescription; }
            set { chlpropDescription = value; }
        }

        /// <summary>
        /// Enum values are converted to integers for the change request. ProcessRecord accepts
        /// server-connection channels for this attribute but not for ChannelStatistics.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MONCHL")]
        public MQC.ChannelMonitoringTypes[] ChannelMonitoring
        {
            get { return chlpropChannelMonitoring; }
            set { chlpropChannelMonitoring = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STATCHL")]
        public MQC.ChannelStatisticsTypes[] ChannelStatistics
        {
            get { return chlpropChannelStatistics; }
            set { chlpropChannelStatistics = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLUSTER")]
        public string[] ClusterName
        {
            get { return chlpropClusterName; }
            set { chlpropClusterName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLUSNL")]
        public string[] ClusterNamelist
        {
            get { return chlpropClusterNamelist; }
            set { chlpropClusterNamelist = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLPRTY", "CLWLChannelPriority", "ClusterWorkloadChannelPriority")]
        public int[] ClusterWorkloadPriority
        {
            get { return chlpropClusterWorkloadPriority; }
            set { chlpropClusterWorkloadPriority = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLRANK", "CLWLChannelRank", "ClusterWorkloadChannelRank")]
        public int[] ClusterWorkloadRank
        {
            get { return chlpropClusterWorkloadRank; }
            set { chlpropClusterWorkloadRank = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLWGHT", "CLWLChannelWeight", "ClusterWorkloadChannelWeight")]
        public int[] ClusterWorkloadWeight
        {
            get { return chlpropClusterWorkloadWeight; }
            set { chlpropClusterWorkloadWeight = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONNAME")]
        public string[] ConnectionName
        {
            get { return chlpropConnectionName; }
            set { chlpropConnectionName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONVERT")]
        public MQC.DataConversionTypes[] DataConversion
        {
            get { return chlpropDataConversion; }
            set { chlpropDataConversion = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DISCINT", "DiscInterval")]
        public int[] DisconnectInterval
        {
            get { return chlpropDisconnectInterval; }
            set { chlpropDisconnectInterval = value; }
        }

        /// <summary>
        /// One of the two attributes whose whole array is kept. ProcessRecord stores the complete
        /// array on the channel, and two or more values are sent as an integer list instead of a
        /// scalar.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("COMPHDR", "SupportedHeaderDataCompression")]
        public MQC.HeaderCompressionTypes[] HeaderCompression
        {
            get { return chlpropHeaderCompression; }
            set { chlpropHeaderCompression = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("HBINT")]
        public int[] HeartbeatInterval
        {
            get { return chlpropHeartbeatInterval; }
            set { chlpropHeartbeatInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("KAINT")]
        public int[] KeepAliveInterval
        {
            get { return chlpropKeepAliveInterval; }
            set { chlpropKeepAliveInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LOCLADDR")]
        public string[] LocalAddress
        {
            get { return chlpropLocalAddress; }
            set { chlpropLocalAddress = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LONGRTY")]
        public int[] LongRetryCount
        {
            get { return chlpropLongRetryCount; }
            set { chlpropLongRetryCount = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LONGTMR", "LongRetryTimer")]
        public int[] LongRetryInterval
        {
            get { return chlpropLongRetryInterval; }
            set { chlpropLongRetryInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MAXMSGL", "MaxMsgLength")]
        public int[] MaximumMessageLength
        {
            get { return chlpropMaximumMessageLength; }
            set { chlpropMaximumMessageLength = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] MCAName
        {
            get { return chlpropMCAName; }
            set { chlpropMCAName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.MCATypeTypes[] MCAType
        {
            get { return chlpropMCAType; }
            set { chlpropMCAType = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MCAUSER", "MCAUserId")]
        public string[] MCAUserIdentifier
        {
            get { return chlpropMCAUserIdentifier; }
            set { chlpropMCAUserIdentifier = value; }
        }

        /// <summary>
        /// Like HeaderCompression, the whole array is sent and stored. A single value goes out as a
        /// scalar, several go out as a list.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("COMPMSG", "DataCompression", "SupportedDataCompression")]
        public MQC.MessageCompressionTypes[] MessageCompression
        {
            get { return chlpropMessageCompression; }
            set { chlpropMessageCompression = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ModeName
        {
            get { return chlpropModeName; }
            set { chlpropModeName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MSGEXIT", "MessageExitName")]
        public string[] MessageExit
        {
            get { return chlpropMessageExit; }
            set { chlpropMessageExit = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRRTY", "MsgRetryCount")]
        public int[] MessageRetryCount
        {
            get { return chlpropMessageRetryCount; }
            set { chlpropMessageRetryCount = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MREXIT", "MsgRetryExit", "MessageRetryExitName")]
        public string[] MessageRetryExit
        {
            get { return chlpropMessageRetryExit; }
            set { chlpropMessageRetryExit = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRTMR", "MsgRetryInterval")]
        public int[] MessageRetryInterval
        {
            get { return chlpropMessageRetryInterval; }
            set { chlpropMessageRetryInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRDATA", "MsgRetryUserData", "MessageRetryExitUserData")]
        public string[] MessageRetryUserData
        {
            get { return chlpropMessageRetryUserData; }
            set { chlpropMessageRetryUserData = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MSGDATA", "MsgUserData", "MessageExitUserData")]
        public string[] MessageUserData
        {
            get { return chlpropMessageUserData; }
            set { chlpropMessageUserData = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("NETPRTY")]
        public int[] NetworkPriority
        {
            get { return chlpropNetworkPriority; }
            set { chlpropNetworkPriority = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("NPMSPEED", "NonPersistentMsgSpeed")]
        public MQC.NonPersistentMessageSpeedTypes[] NonPersistentMessageSpeed
        {
            get { return chlpropNonPersistentMessageSpeed; }
            set { chlpropNonPersistentMessageSpeed = value; }
        }

        /// <summary>
        /// Accepted only for sender, server, requester, cluster-sender and client-connection
        /// channels. Any other type gets an unsupported-property error from ModifyChannelField.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Password
        {
            get { return chlpropPassword; }
            set { chlpropPassword = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("PUTAUT")]
        public MQC.PutAuthorityTypes[] PutAuthority
        {
            get { return chlpropPutAuthority; }
            set { chlpropPutAuthority = value; }
        }

        /// <summary>
        /// Accepted only for client-connection channels. Every other channel type gets an
        /// unsupported-property error and keeps its current value.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QMNAME", "QMgrName", "LocalQueueManager", "LocalQmgr")]
        public string[] QueueManagerName
        {
            get { return chlpropQueueManagerName; }
            set { chlpropQueueManagerName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QSGDisposition")]
        public MQC.QueueSharingGroupDispositionTypes[] QueueSharingGroupDisposition
        {
            get { return quepropQueueSharingGroupDisposition; }
            set { quepropQueueSharingGroupDisposition = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RCVEXIT", "ReceiveExitName")]
        public string[] ReceiveExit
        {
            get { return chlpropReceiveExit; }
            set { chlpropReceiveExit = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RCVDATA", "ReceiveExitUserData")]
        public string[] ReceiveUserData
        {
            get { return chlpropReceiveUserData; }
            set { chlpropReceiveUserData = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SCYEXIT", "SecurityExitName")]
        public string[] SecurityExit
        {
            get { return chlpropSecurityExit; }
            set { chlpropSecurityExit = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SCYDATA", "SecurityExitUserData")]
        public string[] SecurityUserData
        {
            get { return chlpropSecurityUserData; }
            set { chlpropSecurityUserData = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SendExitName")]
        public string[] SendExit
        {
            get { return chlpropSendExit; }
            set { chlpropSendExit = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SENDDATA", "SendExitUserData")]
        public string[] SendUserData
        {
            get { return chlpropSendUserData; }
            set { chlpropSendUserData = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SEQWRAP", "SeqNumberWrap")]
        public int[] SequenceNumberWrap
        {
            get { return chlpropSequenceNumberWrap; }
            set { chlpropSequenceNumberWrap = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SHORTRTY")]
        public int[] ShortRetryCount
        {
            get { return chlpropShortRetryCount; }
            set { chlpropShortRetryCount = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SHORTTMR", "ShortRetryTimer")]
        public int[] ShortRetryInterval
        {
            get { return chlpropShortRetryInterval; }
            set { chlpropShortRetryInterval = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLCIPH", "SSLCipherSpec")]
        public string[] SSLCipherSpecification
        {
            get { return chlpropSSLCipherSpecification; }
            set { chlpropSSLCipherSpecification = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLCAUTH", "SSLClientAuth")]
        public MQC.SSLClientAuthTypes[] SSLClientAuthentication
        {
            get { return chlpropSSLClientAuthentication; }
            set { chlpropSSLClientAuthentication = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLPEER")]
        public string[] SSLPeerName
        {
            get { return chlpropSSLPeerName; }
            set { chlpropSSLPeerName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TPNAME")]
        public string[] TransactionProgramName
        {
            get { return chlpropTransactionProgramName; }
            set { chlpropTransactionProgramName = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRPTYPE", "TransmissionProtocolType")]
        public MQC.TransmissionProtocolTypes[] TransportType
        {
            get { return chlpropTransportType; }
            set { chlpropTransportType = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("USERID")]
        public string[] UserIdentifier
        {
            get { return chlpropUserIdentifier; }
            set { chlpropUserIdentifier = value; }
        }

        /// <summary>
        /// Accepted only for sender and server channels, which are the two types in its supported
        /// list in ProcessRecord.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("XMITQ", "XmitQName")]
        public string[] TransmissionQueueName
        {
            get { return chlpropTransmissionQueueName; }
            set { chlpropTransmissionQueueName = value; }
        }
        #endregion

        /// <summary>
        /// Runs once per pipeline record, or once for a -Channel argument. Each attribute of each
        /// channel is an independent step. ModifyChannelField sends one change request and returns
        /// true only if the queue manager took it, and only then is the local object updated. A
        /// failing or declined attribute does not stop the following ones, so a channel can end up
        /// partly changed, and the local object reflects exactly the changes that were accepted.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Channels are handled in array order. Each one is sent its own series of requests on
            // its own QueueManager, so channels from different queue managers can be mixed in one
            // call.
            foreach (MQChannel channel in channelObjects)
            {
                WriteDebug("Modifying " + channel.Name + " on " + channel.QueueManager.Name.Trim());

                // This shows the pattern used for most attributes. The supported-type list passed
                // here should match the cases of the switch below. A type in the list with no case
                // is changed on the queue manager but not locally, and a case whose type is not in
                // the list is never reached. For example, -BatchHeartbeat 500 on a Receiver
                // channel fails the type check, writes an error and leaves both sides unchanged.
                if (ModifyChannelField(chlpropBatchHeartbeat, channel, CMQCFC.MQIACH_BATCH_HEARTBEAT, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    // The property lives on the channel subclasses rather than on MQChannel, so
                    // the object is cast to the class that matches its ChannelType. The cast
                    // relies on the two agreeing, and C# throws InvalidCastException if they do
                    // not.
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).BatchHeartbeat = chlpropBatchHeartbeat[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).BatchHeartbeat = chlpropBatchHeartbeat[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).BatchHeartbeat = chlpropBatchHeartbeat[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).BatchHeartbeat = chlpropBatchHeartbeat[0];
                            break;
                    }
                }

                // Sent as the batch-interval selector but stored in the BatchWaitInterval
                // property, the same name the parameter offers as an alias.
                if (ModifyChannelField(chlpropBatchInterval, channel, CMQCFC.MQIACH_BATCH_INTERVAL, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).BatchWaitInterval = chlpropBatchInterval[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).BatchWaitInterval = chlpropBatchInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).BatchWaitInterval = chlpropBatchInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).BatchWaitInterval = chlpropBatchInterval[0];
                            break;
                    }
                }

                // Unlike the two batch settings above, batch size also applies to receiver and
                // requester channels, so its switch has six cases.
                if (ModifyChannelField(chlpropBatchSize, channel, CMQCFC.MQIACH_BATCH_SIZE, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).BatchSize = chlpropBatchSize[0];
                            break;
                    }
                }

                // Uses the three-argument overload, so any of the eight channel types passes the
                // type check, and the base-class Description is set with no cast.
                if (ModifyChannelField(chlpropDescription, channel, CMQCFC.MQCACH_DESC))
                {
                    channel.Description = chlpropDescription[0];
                }

                // C# rejects a direct cast from an enum array to int[], but the cast through
                // object compiles. The runtime accepts it when the enum's underlying type is int,
                // and the same array is then read as integers. This list includes
                // server-connection channels, which the statistics attribute below does not.
                if (ModifyChannelField((int[])(object)chlpropChannelMonitoring, channel, IBM.WMQ.MQC.MQIA_MONITORING_CHANNEL, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR, SVRCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                        case MQC.ChannelTypes.ServerConnection:
                            ((MQServerConnectionChannel)channel).OnlineMonitoringDataCollection = chlpropChannelMonitoring[0];
                            break;
                    }
                }

                // The statistics setting is stored locally in a property called
                // OnlineStatisticsChannel. Server-connection channels are left out of both the
                // supported list and the switch.
                if (ModifyChannelField((int[])(object)chlpropChannelStatistics, channel, IBM.WMQ.MQC.MQIA_STATISTICS_CHANNEL, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).OnlineStatisticsChannel = chlpropChannelStatistics[0];
                            break;
                    }
                }

                // The cluster attributes apply only to cluster-sender and cluster-receiver
                // channels. ClusterName and ClusterNamelist are sent as separate requests, so
                // supplying both issues two changes in this order.
                if (ModifyChannelField(chlpropClusterName, channel, IBM.WMQ.MQC.MQCA_CLUSTER_NAME, new int[] { CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ClusterName = chlpropClusterName[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ClusterName = chlpropClusterName[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropClusterNamelist, channel, IBM.WMQ.MQC.MQCA_CLUSTER_NAMELIST, new int[] { CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ClusterNamelist = chlpropClusterNamelist[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ClusterNamelist = chlpropClusterNamelist[0];
                            break;
                    }
                }

                // Each of the three workload settings (priority, rank, weight) is its own request.
                // If one is declined or fails, the others are still attempted.
                if (ModifyChannelField(chlpropClusterWorkloadPriority, channel, CMQCFC.MQIACH_CLWL_CHANNEL_PRIORITY, new int[] { CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ClusterWorkloadPriority = chlpropClusterWorkloadPriority[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ClusterWorkloadPriority = chlpropClusterWorkloadPriority[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropClusterWorkloadRank, channel, CMQCFC.MQIACH_CLWL_CHANNEL_RANK, new int[] { CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ClusterWorkloadRank = chlpropClusterWorkloadRank[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ClusterWorkloadRank = chlpropClusterWorkloadRank[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropClusterWorkloadWeight, channel, CMQCFC.MQIACH_CLWL_CHANNEL_WEIGHT, new int[] { CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ClusterWorkloadWeight = chlpropClusterWorkloadWeight[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ClusterWorkloadWeight = chlpropClusterWorkloadWeight[0];
                            break;
                    }
                }

                // Connection name applies to the outbound types and to client-connection channels,
                // but not to receivers or server-connection channels.
                if (ModifyChannelField(chlpropConnectionName, channel, CMQCFC.MQCACH_CONNECTION_NAME, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLUSRCVR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).ConnectionName = chlpropConnectionName[0];
                            break;
                    }
                }

                // Another enum array reinterpreted as int[]. It is limited to sender, server and
                // both cluster types, matching the four switch cases.
                if (ModifyChannelField((int[])(object)chlpropDataConversion, channel, CMQCFC.MQIACH_DATA_CONVERSION, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).DataConversion = chlpropDataConversion[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).DataConversion = chlpropDataConversion[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).DataConversion = chlpropDataConversion[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).DataConversion = chlpropDataConversion[0];
                            break;
                    }
                }

                // The disconnect interval uses the same four-type list as the batch heartbeat and
                // interval settings.
                if (ModifyChannelField(chlpropDisconnectInterval, channel, CMQCFC.MQIACH_DISC_INTERVAL, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).DisconnectInterval = chlpropDisconnectInterval[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).DisconnectInterval = chlpropDisconnectInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).DisconnectInterval = chlpropDisconnectInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).DisconnectInterval = chlpropDisconnectInterval[0];
                            break;
                    }
                }

                // Every channel type is accepted. The whole array is then stored on the base
                // class, matching what was sent: one value as a scalar, several as a list.
                if (ModifyChannelField((int[])(object)chlpropHeaderCompression, channel, CMQCFC.MQIACH_HDR_COMPRESSION))
                {
                    channel.SupportedHeaderDataCompression = chlpropHeaderCompression;
                }

                // The heartbeat interval applies to the six message-channel types. Client- and
                // server-connection channels are rejected.
                if (ModifyChannelField(chlpropHeartbeatInterval, channel, CMQCFC.MQIACH_HB_INTERVAL, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).HeartbeatInterval = chlpropHeartbeatInterval[0];
                            break;
                    }
                }

                // Accepted for every channel type and stored on the base class, so no switch is
                // needed.
                if (ModifyChannelField(chlpropKeepAliveInterval, channel, CMQCFC.MQIACH_KEEP_ALIVE_INTERVAL))
                {
                    channel.KeepAliveInterval = chlpropKeepAliveInterval[0];
                }

                // Uses the same six-type list as ConnectionName, including client-connection
                // channels.
                if (ModifyChannelField(chlpropLocalAddress, channel, CMQCFC.MQCACH_LOCAL_ADDRESS, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLUSRCVR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).LocalAddress = chlpropLocalAddress[0];
                            break;
                    }
                }

                // The long and short retry settings share the list of sender, server and both
                // cluster types. Each count and interval is sent as its own request.
                if (ModifyChannelField(chlpropLongRetryCount, channel, CMQCFC.MQIACH_LONG_RETRY, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).LongRetryCount = chlpropLongRetryCount[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).LongRetryCount = chlpropLongRetryCount[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).LongRetryCount = chlpropLongRetryCount[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).LongRetryCount = chlpropLongRetryCount[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropLongRetryInterval, channel, CMQCFC.MQIACH_LONG_TIMER, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).LongRetryInterval = chlpropLongRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).LongRetryInterval = chlpropLongRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).LongRetryInterval = chlpropLongRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).LongRetryInterval = chlpropLongRetryInterval[0];
                            break;
                    }
                }

                // Accepted for every type and stored on the base class. A second integer would be
                // sent as a list, but only element 0 is stored locally.
                if (ModifyChannelField(chlpropMaximumMessageLength, channel, CMQCFC.MQIACH_MAX_MSG_LENGTH))
                {
                    channel.MaximumMessageLength = chlpropMaximumMessageLength[0];
                }

                // The value is sent as MQCACH_MCA_NAME and stored locally in MessageChannelAgent;
                // a cluster receiver object has no field for it.
                if (ModifyChannelField(chlpropMCAName, channel, CMQCFC.MQCACH_MCA_NAME, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).MessageChannelAgent = chlpropMCAName[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).MessageChannelAgent = chlpropMCAName[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MessageChannelAgent = chlpropMCAName[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).MessageChannelAgent = chlpropMCAName[0];
                            break;
                    }
                }

                // The MCA user id list also includes server-connection channels. The switch is
                // written one case per line, and its seven cases match the seven listed types.
                if (ModifyChannelField(chlpropMCAUserIdentifier, channel, CMQCFC.MQCACH_MCA_USER_ID, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, SVRCONN, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender: ((MQSenderChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.Server: ((MQServerChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.Receiver: ((MQReceiverChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.Requester: ((MQRequesterChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.ServerConnection: ((MQServerConnectionChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.ClusterSender: ((MQClusterSenderChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                        case MQC.ChannelTypes.ClusterReceiver: ((MQClusterReceiverChannel)channel).MCAUserId = chlpropMCAUserIdentifier[0]; break;
                    }
                }

                // Cluster receivers are not in this list, so -MCAType on one gets an
                // unsupported-property error rather than a silent skip.
                if (ModifyChannelField((int[])(object)chlpropMCAType, channel, CMQCFC.MQIACH_MCA_TYPE, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).MCAType = chlpropMCAType[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).MCAType = chlpropMCAType[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MCAType = chlpropMCAType[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).MCAType = chlpropMCAType[0];
                            break;
                    }
                }

                // Same handling as HeaderCompression: every type passes, and the full array is
                // both sent and stored.
                if (ModifyChannelField((int[])(object)chlpropMessageCompression, channel, CMQCFC.MQIACH_MSG_COMPRESSION))
                {
                    channel.SupportedDataCompression = chlpropMessageCompression;
                }

                // The mode name uses the same six-type list as ConnectionName and LocalAddress.
                if (ModifyChannelField(chlpropModeName, channel, CMQCFC.MQCACH_MODE_NAME, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLUSRCVR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).ModeName = chlpropModeName[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).ModeName = chlpropModeName[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).ModeName = chlpropModeName[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ModeName = chlpropModeName[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ModeName = chlpropModeName[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).ModeName = chlpropModeName[0];
                            break;
                    }
                }

                // Exit names and exit user data from here on use the three-argument string
                // overload. They are accepted for every type, and only element 0 is sent and
                // stored, so any further names are dropped with no warning.
                if (ModifyChannelField(chlpropMessageExit, channel, CMQCFC.MQCACH_MSG_EXIT_NAME))
                {
                    channel.MessageExitName = chlpropMessageExit[0];
                }

                // The message-retry settings apply only to receiver, requester and
                // cluster-receiver channels. The next three blocks share this list.
                if (ModifyChannelField(chlpropMessageRetryCount, channel, CMQCFC.MQIACH_MR_COUNT, new int[] { RECEIVER, REQUESTER, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).MessageRetryCount = chlpropMessageRetryCount[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MessageRetryCount = chlpropMessageRetryCount[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).MessageRetryCount = chlpropMessageRetryCount[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropMessageRetryExit, channel, CMQCFC.MQCACH_MR_EXIT_NAME, new int[] { RECEIVER, REQUESTER, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).MessageRetryExitName = chlpropMessageRetryExit[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MessageRetryExitName = chlpropMessageRetryExit[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).MessageRetryExitName = chlpropMessageRetryExit[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropMessageRetryInterval, channel, CMQCFC.MQIACH_MR_INTERVAL, new int[] { RECEIVER, REQUESTER, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).MessageRetryInterval = chlpropMessageRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MessageRetryInterval = chlpropMessageRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).MessageRetryInterval = chlpropMessageRetryInterval[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropMessageRetryUserData, channel, CMQCFC.MQCACH_MR_EXIT_USER_DATA, new int[] { RECEIVER, REQUESTER, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).MessageRetryExitUserData = chlpropMessageRetryUserData[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).MessageRetryExitUserData = chlpropMessageRetryUserData[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).MessageRetryExitUserData = chlpropMessageRetryUserData[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropMessageUserData, channel, CMQCFC.MQCACH_MSG_EXIT_USER_DATA))
                {
                    channel.MessageExitUserData = chlpropMessageUserData[0];
                }

                // The supported list holds only cluster receivers, so whenever this body is
                // reached the inner type test is true.
                if (ModifyChannelField(chlpropNetworkPriority, channel, CMQCFC.MQIACH_NETWORK_PRIORITY, new int[] { CLUSRCVR }))
                {
                    if (channel.ChannelType == MQC.ChannelTypes.ClusterReceiver)
                    {
                        ((MQClusterReceiverChannel)channel).NetworkPriority = chlpropNetworkPriority[0];
                    }
                }

                // Non-persistent message speed uses the same six-type list as heartbeat interval
                // and sequence number wrap.
                if (ModifyChannelField((int[])(object)chlpropNonPersistentMessageSpeed, channel, CMQCFC.MQIACH_NPM_SPEED, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).NonPersistentMessageSpeed = chlpropNonPersistentMessageSpeed[0];
                            break;
                    }
                }

                // The password applies to the same five types as UserIdentifier. The switch and
                // the list match case for case.
                if (ModifyChannelField(chlpropPassword, channel, CMQCFC.MQCACH_PASSWORD, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).Password = chlpropPassword[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).Password = chlpropPassword[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).Password = chlpropPassword[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).Password = chlpropPassword[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).Password = chlpropPassword[0];
                            break;
                    }
                }

                // Put authority is a receiving-side setting, limited to receiver, requester and
                // cluster-receiver channels.
                if (ModifyChannelField((int[])(object)chlpropPutAuthority, channel, CMQCFC.MQIACH_PUT_AUTHORITY, new int[] { RECEIVER, REQUESTER, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).PutAuthority = chlpropPutAuthority[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).PutAuthority = chlpropPutAuthority[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).PutAuthority = chlpropPutAuthority[0];
                            break;
                    }
                }

                // The selector comes from the fully qualified IBM.WMQ.MQC class. Only
                // client-connection channels pass, so the inner type test always holds here.
                if (ModifyChannelField(chlpropQueueManagerName, channel, IBM.WMQ.MQC.MQCA_Q_MGR_NAME, new int[] { CLNTCONN }))
                {
                    if (channel.ChannelType == MQC.ChannelTypes.ClientConnection)
                    {
                        ((MQClientConnectionChannel)channel).QueueManagerName = chlpropQueueManagerName[0];
                    }
                }

                // The receive, security and send exit blocks each send one string request per
                // supplied attribute. Supplying an exit name and its user data results in two
                // separate changes.
                if (ModifyChannelField(chlpropReceiveExit, channel, CMQCFC.MQCACH_RCV_EXIT_NAME))
                {
                    channel.ReceiveExitName = chlpropReceiveExit[0];
                }

                if (ModifyChannelField(chlpropReceiveUserData, channel, CMQCFC.MQCACH_RCV_EXIT_USER_DATA))
                {
                    channel.ReceiveExitUserData = chlpropReceiveUserData[0];
                }

                if (ModifyChannelField(chlpropSecurityExit, channel, CMQCFC.MQCACH_SEC_EXIT_NAME))
                {
                    channel.SecurityExitName = chlpropSecurityExit[0];
                }

                if (ModifyChannelField(chlpropSecurityUserData, channel, CMQCFC.MQCACH_SEC_EXIT_USER_DATA))
                {
                    channel.SecurityExitUserData = chlpropSecurityUserData[0];
                }

                if (ModifyChannelField(chlpropSendExit, channel, CMQCFC.MQCACH_SEND_EXIT_NAME))
                {
                    channel.SendExitName = chlpropSendExit[0];
                }

                if (ModifyChannelField(chlpropSendUserData, channel, CMQCFC.MQCACH_SEND_EXIT_USER_DATA))
                {
                    channel.SendExitUserData = chlpropSendUserData[0];
                }

                // Sequence number wrap has the six message-channel types in its list, and each one
                // has a case in the switch.
                if (ModifyChannelField(chlpropSequenceNumberWrap, channel, CMQCFC.MQIACH_SEQUENCE_NUMBER_WRAP, new int[] { SENDER, SERVER, RECEIVER, REQUESTER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).SequenceNumberWrap = chlpropSequenceNumberWrap[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropShortRetryCount, channel, CMQCFC.MQIACH_SHORT_RETRY, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).ShortRetryCount = chlpropShortRetryCount[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).ShortRetryCount = chlpropShortRetryCount[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ShortRetryCount = chlpropShortRetryCount[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ShortRetryCount = chlpropShortRetryCount[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropShortRetryInterval, channel, CMQCFC.MQIACH_SHORT_TIMER, new int[] { SENDER, SERVER, CLUSSDR, CLUSRCVR }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).ShortRetryInterval = chlpropShortRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).ShortRetryInterval = chlpropShortRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).ShortRetryInterval = chlpropShortRetryInterval[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).ShortRetryInterval = chlpropShortRetryInterval[0];
                            break;
                    }
                }

                // The SSL cipher spec is accepted for every type and stored on the base class.
                // Only the first string is used.
                if (ModifyChannelField(chlpropSSLCipherSpecification, channel, CMQCFC.MQCACH_SSL_CIPHER_SPEC))
                {
                    channel.SSLCipherSpec = chlpropSSLCipherSpecification[0];
                }

                // SSL client authentication applies to the accepting side: receivers, requesters,
                // cluster receivers and server-connection channels.
                if (ModifyChannelField((int[])(object)chlpropSSLClientAuthentication, channel, CMQCFC.MQIACH_SSL_CLIENT_AUTH, new int[] { RECEIVER, REQUESTER, CLUSRCVR, SVRCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Receiver:
                            ((MQReceiverChannel)channel).SSLClientAuthentication = chlpropSSLClientAuthentication[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).SSLClientAuthentication = chlpropSSLClientAuthentication[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).SSLClientAuthentication = chlpropSSLClientAuthentication[0];
                            break;
                        case MQC.ChannelTypes.ServerConnection:
                            ((MQServerConnectionChannel)channel).SSLClientAuthentication = chlpropSSLClientAuthentication[0];
                            break;
                    }
                }

                // Accepted for every type through the three-argument overload, with no cast.
                if (ModifyChannelField(chlpropSSLPeerName, channel, CMQCFC.MQCACH_SSL_PEER_NAME))
                {
                    channel.SSLPeerName = chlpropSSLPeerName[0];
                }

                if (ModifyChannelField(chlpropTransactionProgramName, channel, CMQCFC.MQCACH_TP_NAME, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLUSRCVR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                        case MQC.ChannelTypes.ClusterReceiver:
                            ((MQClusterReceiverChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).TransactionProgramName = chlpropTransactionProgramName[0];
                            break;
                    }
                }

                // The enum array is reinterpreted like the others, but the three-argument overload
                // lets every type pass. Only element 0 is kept locally, although several values
                // would be sent as a list.
                if (ModifyChannelField((int[])(object)chlpropTransportType, channel, CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE))
                {
                    channel.TransmissionProtocolType = chlpropTransportType[0];
                }

                // The user id applies to the same five types as Password.
                if (ModifyChannelField(chlpropUserIdentifier, channel, CMQCFC.MQCACH_USER_ID, new int[] { SENDER, SERVER, REQUESTER, CLUSSDR, CLNTCONN }))
                {
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).UserId = chlpropUserIdentifier[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).UserId = chlpropUserIdentifier[0];
                            break;
                        case MQC.ChannelTypes.Requester:
                            ((MQRequesterChannel)channel).UserId = chlpropUserIdentifier[0];
                            break;
                        case MQC.ChannelTypes.ClusterSender:
                            ((MQClusterSenderChannel)channel).UserId = chlpropUserIdentifier[0];
                            break;
                        case MQC.ChannelTypes.ClientConnection:
                            ((MQClientConnectionChannel)channel).UserId = chlpropUserIdentifier[0];
                            break;
                    }
                }

                if (ModifyChannelField(chlpropTransmissionQueueName, channel, CMQCFC.MQCACH_XMIT_Q_NAME, new int[] { SENDER, SERVER }))
                {
                    // Prints only the first name, which is also the only one sent, because the
                    // string overload ignores further values.
                    WriteDebug("transmission queue name: " + chlpropTransmissionQueueName[0]);
                    switch (channel.ChannelType)
                    {
                        case MQC.ChannelTypes.Sender:
                            ((MQSenderChannel)channel).TransmissionQueueName = chlpropTransmissionQueueName[0];
                            break;
                        case MQC.ChannelTypes.Server:
                            ((MQServerChannel)channel).TransmissionQueueName = chlpropTransmissionQueueName[0];
                            break;
                    }
                }

                // Runs after every attribute step, so the emitted object carries all changes
                // accepted in this invocation. Declined, unsupported or failed attributes keep
                // their earlier values on it.
                if (passThru.ToBool())
                {
                    WriteObject(channel);
                }
            }
        }

        #region MQ PCF Helper routines
        /// <summary>
        /// There is one overload per value type, so the matching BuildPCFRequest and AddParameter
        /// overload is chosen at compile time. Each builds its request and sends it at once,
        /// returning SendPCFRequest's success flag unchanged.
        /// </summary>
        private bool SendPCFModifyCommand(int id, string newval, string objname, int objtype, MQQueueManager hostqmgr)
        {
            WriteDebug("SendPCFModifyCommand (str)");
            PCFMessage request = BuildPCFRequest(id, newval, objname, objtype);
            return SendPCFRequest(request, hostqmgr);
        }

        private bool SendPCFModifyCommand(int id, int newval, string objname, int objtype, MQQueueManager hostqmgr)
        {
            PCFMessage request = BuildPCFRequest(id, newval, objname, objtype);
            return SendPCFRequest(request, hostqmgr);
        }

        /// <summary>
        /// Reached only from the integer ModifyChannelField when two or more values were supplied.
        /// The whole array becomes one list parameter.
        /// </summary>
        private bool SendPCFModifyCommand(int id, int[] newval, string objname, int objtype, MQQueueManager hostqmgr)
        {
            PCFMessage request = BuildPCFRequest(id, newval, objname, objtype);
            return SendPCFRequest(request, hostqmgr);
        }

        /// <summary>
        /// Creates a new PCFMessageAgent for each request and disconnects it in finally, so no
        /// agent is shared between attributes and each one is released on success, on PCF failure
        /// or on any other exception. Only PCFException is caught and turned into a non-terminating
        /// error with false; other exception types propagate out of ProcessRecord.
        /// </summary>
        private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            PCFMessageAgent pcfmsgagent = new PCFMessageAgent();
            try
            {
                // The connection comes from the channel's own QueueManager. A cmdlet that mixes
                // channels from several queue managers therefore talks to each one separately.
                pcfmsgagent.Connect(hostqmgr.GetConnection(this));
                PCFMessage[] pcfresponse = pcfmsgagent.Send(pcfRequest, true);
                // The parameters of the first response are read, but their values are discarded.
                // Success is signalled only by reaching the return below without a PCFException.
                pcfresponse[0].GetParameters();
                return true;
            }
            catch (PCFException pcfe)
            {
                // The text combines both codes. For example, a completion code of 2 with reason
                // 1234 reads "Failed (2) due to reason code: 1234".
                string message = "Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode;
                // WriteError is non-terminating, so the caller gets false and carries on with the
                // next attribute. The PCFException is kept as the inner exception for later
                // inspection.
                WriteError(new ErrorRecord(new RuntimeException(message, pcfe), "Error accessing channels", ErrorCategory.NotSpecified, null));
                return false;
            }
            finally
            {
                // Runs after the return value is fixed in both the try and catch paths, so the
                // agent is disconnected before the caller sees the result.
                pcfmsgagent.Disconnect();
            }
        }

        /// <summary>
        /// Every request built here is a Change Channel command. It names the channel, gives its
        /// type, and then adds the single attribute being changed. The three overloads differ only
        /// in the value's type, which selects the matching AddParameter overload.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, int newval, string objname, int objtype)
        {
            PCFMessage msgreq = new PCFMessage(CMQCFC.MQCMD_CHANGE_CHANNEL);
            msgreq.AddParameter(CMQCFC.MQCACH_CHANNEL_NAME, objname);
            msgreq.AddParameter(CMQCFC.MQIACH_CHANNEL_TYPE, objtype);
            msgreq.AddParameter(id, newval);
            return msgreq;
        }

        private PCFMessage BuildPCFRequest(int id, int[] newval, string objname, int objtype)
        {
            PCFMessage msgreq = new PCFMessage(CMQCFC.MQCMD_CHANGE_CHANNEL);
            msgreq.AddParameter(CMQCFC.MQCACH_CHANNEL_NAME, objname);
            msgreq.AddParameter(CMQCFC.MQIACH_CHANNEL_TYPE, objtype);
            msgreq.AddParameter(id, newval);
            return msgreq;
        }

        private PCFMessage BuildPCFRequest(int id, string newval, string objname, int objtype)
        {
            WriteDebug("building PCF request message");
            PCFMessage msgreq = new PCFMessage(CMQCFC.MQCMD_CHANGE_CHANNEL);
            msgreq.AddParameter(CMQCFC.MQCACH_CHANNEL_NAME, objname);
            msgreq.AddParameter(CMQCFC.MQIACH_CHANNEL_TYPE, objtype);
            msgreq.AddParameter(id, newval);
            return msgreq;
        }
        #endregion

        #region field modification
        /// <summary>
        /// These overloads default the supported types to ALL_CHAN_TYPES. Any channel whose type is
        /// one of the eight constants passes the type check.
        /// </summary>
        private bool ModifyChannelField(int[] channelproperty, MQChannel channelobject, int fieldid)
        {
            return ModifyChannelField(channelproperty, channelobject, fieldid, ALL_CHAN_TYPES);
        }

        private bool ModifyChannelField(string[] channelproperty, MQChannel channelobject, int fieldid)
        {
            return ModifyChannelField(channelproperty, channelobject, fieldid, ALL_CHAN_TYPES);
        }

        /// <summary>
        /// Decides for one integer attribute of one channel whether to send a change. It returns
        /// false without contacting the queue manager when no values were given, when the channel
        /// type is not in supportedchanneltypes (after writing an error), or when confirmation is
        /// declined. Otherwise it returns the outcome of the change request. The caller updates its
        /// local object only on true.
        /// </summary>
        private bool ModifyChannelField(int[] channelproperty, MQChannel channelobject, int fieldid, int[] supportedchanneltypes)
        {
            WriteDebug("modifying an int field");
            WriteDebug("chan proprty array - " + channelproperty.Length + " items");
            WriteDebug("chan field id - " + fieldid);

            // Empty means the parameter was not supplied, so this is the silent skip with no error
            // record.
            if (channelproperty.Length == 0)
            {
                WriteDebug("no values to modify");
                return false;
            }

            // The channel type is looked up as an integer, and -1 means it is absent. For example,
            // a Receiver channel checked against {SENDER, SERVER, CLUSSDR, CLUSRCVR} yields -1, so
            // an error is written and nothing is sent.
            if (Array.IndexOf(supportedchanneltypes, (int)channelobject.ChannelType) == -1)
            {
                WriteUnsupportedPropertyError(fieldid, channelobject);
                return false;
            }

            // With -Force (and no -WhatIf) the ShouldProcess call is skipped. Otherwise a declined
            // prompt or -WhatIf returns false and that one field is left unchanged on both the
            // queue manager and the local object.
            if (!this.Forced(force))
            {
                // The description quotes only the first value. With -BatchSize 50, the text has
                // the property description, then the channel name, the trimmed queue manager name
                // and "to 50".
                string change = MQChannel.GetPropertyDescription(fieldid) + " of " + channelobject.Name +
                                " on " + channelobject.QueueManager.Name.Trim() + " to " + channelproperty[0];
                // The trailing " ..." tells the user that more values follow and will be sent as a
                // list.
                if (channelproperty.Length > 1)
                {
                    change += " ...";
                }
                // With this three-string ShouldProcess overload, the first string is used for
                // -WhatIf and verbose output, the second as the confirmation question, and the
                // third as the prompt caption.
                if (!ShouldProcess("Modify " + change, "Modifying " + change, "Confirm change to WebSphere MQ object"))
                {
                    return false;
                }
            }

            // A single value goes out as a scalar parameter. Two or more go out as an integer
            // list, for list-valued attributes such as the compression settings. For example,
            // -BatchSize 50 sends the integer 50, while -MessageCompression with two values sends
            // a two-element list.
            // True means the queue manager took the change. SendPCFRequest reports a PCF failure
            // as a non-terminating error and returns false, so the caller keeps the local object.
            if (channelproperty.Length == 1)
            {
                return SendPCFModifyCommand(fieldid, channelproperty[0], channelobject.Name, (int)channelobject.ChannelType, channelobject.QueueManager);
            }
            else
            {
                return SendPCFModifyCommand(fieldid, channelproperty, channelobject.Name, (int)channelobject.ChannelType, channelobject.QueueManager);
            }
        }

        /// <summary>
        /// Runs the same checks in the same order as the integer version, but has no list form.
        /// Only element 0 is described and sent, and further strings are ignored with no " ..."
        /// marker or warning.
        /// </summary>
        private bool ModifyChannelField(string[] channelproperty, MQChannel channelobject, int fieldid, int[] supportedchanneltypes)
        {
            WriteDebug("Modifying a string field");
            WriteDebug("chan proprty array - " + channelproperty.Length + " items");
            WriteDebug("chan field id - " + fieldid);

            if (channelproperty.Length == 0)
            {
                WriteDebug("no values to modify");
                return false;
            }

            WriteDebug("have at least one property to modify");
            if (Array.IndexOf(supportedchanneltypes, (int)channelobject.ChannelType) == -1)
            {
                WriteUnsupportedPropertyError(fieldid, channelobject);
                return false;
            }

            WriteDebug("valid channel type for property");
            if (!this.Forced(force))
            {
                string change = MQChannel.GetPropertyDescription(fieldid) + " of " + channelobject.Name +
                                " on " + channelobject.QueueManager.Name.Trim() + " to " + channelproperty[0];
                if (!ShouldProcess("Modify " + change, "Modifying " + change, "Confirm change to WebSphere MQ object"))
                {
                    return false;
                }
            }

            // Strings always go through the scalar SendPCFModifyCommand overload, so a string
            // attribute is never sent as a list.
            return SendPCFModifyCommand(fieldid, channelproperty[0], channelobject.Name, (int)channelobject.ChannelType, channelobject.QueueManager);
        }

        /// <summary>
        /// Reports an attribute that does not apply to the channel's type as a non-terminating
        /// InvalidOperation error, so the caller moves on to the next attribute and channel. The
        /// message joins the property description from MQChannel.GetPropertyDescription with the
        /// channel name.
        /// </summary>
        private void WriteUnsupportedPropertyError(int fieldid, MQChannel channelobject)
        {
            string message = MQChannel.GetPropertyDescription(fieldid) + " is not a valid property for channels of this type (" + channelobject.Name + ")";
            WriteError(new ErrorRecord(new RuntimeException(message), "Error modifying channels", ErrorCategory.InvalidOperation, null));
        }
        #endregion
    }
}
