using System;
using System.Management.Automation;
using System.Collections.Generic;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// GetQmgr is the default parameter set, so calling the command without Qmgr selects queue
    /// managers by name, and QmgrName starts as "*".
    /// </summary>
    [Cmdlet(VerbsCommon.New, "WMQChannel", SupportsShouldProcess = true,
       DefaultParameterSetName = "GetQmgr")]
    public class NewWMQChannel : PSCmdlet
    {
        #region Cmdlet parameters
        private string[] channelNames = new string[0];
        /// <summary>
        /// Name belongs to both parameter sets, so it works whether queue managers are passed as
        /// objects or selected by name. Each name becomes its own create request.
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        [Alias("ChannelName")]
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(ParameterSetName = "Default")]
        public string[] Name
        {
            get { return this.channelNames; }
            set { this.channelNames = value; }
        }
        //////////////////////////////////
        private MQQueueManager[] queueManagers = new MQQueueManager[0];
        /// <summary>
        /// Qmgr takes live queue manager objects and exists only in the Default set, so it cannot
        /// be combined with QmgrName.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, ParameterSetName = "Default", ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr
        {
            get { return this.queueManagers; }
            set { this.queueManagers = value; }
        }
        //////////////////////////////////
        private string[] queueManagerNames = new string[] { "*" };
        /// <summary>
        /// QmgrName is resolved to queue manager objects at run time. Its "*" default is what
        /// applies when neither Qmgr nor QmgrName is given.
        /// </summary>
        [Parameter(Position = 1, Mandatory = false, ParameterSetName = "GetQmgr", ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string[] QmgrName
        {
            get { return this.queueManagerNames; }
            set { this.queueManagerNames = value; }
        }
        //////////////////////////////////
        MQChannel channelTemplate;
        /// <summary>
        /// <para>Specifies an object as a template for the new channel.</para>
        /// </summary>
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(ParameterSetName = "Default")]
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [Alias("ChannelModel", "Model")]
        public MQChannel Like
        {
            // When a template is given, it supplies every channel attribute whose option was left
            // empty, including the channel type when ChannelType is not set. An explicit option
            // always wins over the template value.
            get { return this.channelTemplate; }
            set { this.channelTemplate = value; }
        }
        //////////////////////////////////
        private SwitchParameter force = new SwitchParameter(false);
        /// <summary>
        /// Force skips the ShouldProcess confirmation for every channel and queue manager pair.
        /// </summary>
        [Parameter]
        public SwitchParameter Force
        {
            get { return this.force; }
            set { this.force = value; }
        }
        private SwitchParameter replace = new SwitchParameter(false);
        /// <summary>
        /// This array holds exactly one element, so AddChannelField sends it as a single integer 1
        /// for the replace flag rather than as a list.
        /// </summary>
        static private Int32[] setreplace = new Int32[] { MQC.MQRP_YES };
        /// <summary>
        /// Without Replace the replace flag is never added to the request. Creating a channel that
        /// already exists then depends on the queue manager's default behavior and comes back per
        /// queue manager as a PCF error.
        /// </summary>
        [Parameter]
        public SwitchParameter Replace
        {
            get { return this.replace; }
            set { this.replace = value; }
        }
        //////////////////////////////////
        MQC.ChannelTypes chanpropChannelType;
        /// <summary>
        /// This is left at the enum default of 0 when not supplied. ProcessRecord treats 0 as "not
        /// given" and falls back to the template's type.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("Type")]
        public MQC.ChannelTypes ChannelType
        {
            get { return this.chanpropChannelType; }
            set { this.chanpropChannelType = value; }
        }
        //////////////////////////////////
        private int[] chlpropBatchHeartbeat = new int[] { };
        /// <summary>
        /// All attribute options below are arrays. An empty array means "not given", so the
        /// template value or the queue manager default applies. One element is sent as a single
        /// value, and more than one is sent as a list.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHHB")]
        public int[] BatchHeartbeat
        {
            get { return this.chlpropBatchHeartbeat; }
            set { this.chlpropBatchHeartbeat = value; }
        }
        private int[] chlpropBatchInterval = new int[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHINT", "BatchWaitInterval")]
        public int[] BatchInterval
        {
            get { return this.chlpropBatchInterval; }
            set { this.chlpropBatchInterval = value; }
        }
        private int[] chlpropBatchSize = new int[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BATCHSZ")]
        public int[] BatchSize
        {
            get { return this.chlpropBatchSize; }
            set { this.chlpropBatchSize = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>Description of the channel.</para>
        /// </summary>
        private string[] chlpropDescription = new string[] { };
        /// <summary>
        /// Strings given here are sent unchanged when there is one value. With several values, each
        /// is padded with spaces to a common length before sending.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DESCR", "ChannelDesc", "ChannelDescription")]
        public string[] Description
        {
            get { return this.chlpropDescription; }
            set { this.chlpropDescription = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Controls the collection of online monitoring data for the channel.</para>
        /// </summary>
        private MQC.ChannelMonitoringTypes[] chlpropChannelMonitoring =
            new MQC.ChannelMonitoringTypes[] { };
        /// <summary>
        /// Enum-array options are cast to int[] when the request is built, so each element travels
        /// as its underlying integer code.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MONCHL")]
        public MQC.ChannelMonitoringTypes[] ChannelMonitoring
        {
            get { return this.chlpropChannelMonitoring; }
            set { this.chlpropChannelMonitoring = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Controls the collection of statistics data for the </para>
        /// <para>channel.  To collect statistics data, you must also specify a </para>
        /// <para>value for the STATCHL parameter of the ALTER QMGR command.</para>
        /// </summary>
        private MQC.ChannelStatisticsTypes[] chlpropChannelStatistics = new MQC.ChannelStatisticsTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STATCHL")]
        public MQC.ChannelStatisticsTypes[] ChannelStatistics
        {
            get { return this.chlpropChannelStatistics; }
            set { this.chlpropChannelStatistics = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>The name of a cluster to which this channel belongs.</para>
        /// </summary>
        private string[] chlpropClusterName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLUSTER")]
        public string[] ClusterName
        {
            get { return this.chlpropClusterName; }
            set { this.chlpropClusterName = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>The name of the namelist specifying a list of clusters to which </para>
        /// <para>the channel belongs.</para>
        /// </summary>
        private string[] chlpropClusterNamelist = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLUSNL")]
        public string[] ClusterNamelist
        {
            get { return this.chlpropClusterNamelist; }
            set { this.chlpropClusterNamelist = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>The priority of the channel for the purposes of cluster workload distribution.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero (lowest priority) through 9</para>
        /// <para>(highest priority).</para>
        /// </value>
        private Int32[] chlpropClusterWorkloadPriority = new Int32[] { };
        /// <summary>
        /// The range stated above is not checked here. An out-of-range value is rejected by the
        /// queue manager and reported as a per-queue-manager error.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLPRTY", "CLWLChannelPriority", "ClusterWorkloadChannelPriority")]
        public int[] ClusterWorkloadPriority
        {
            get { return this.chlpropClusterWorkloadPriority; }
            set { this.chlpropClusterWorkloadPriority = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>The rank of the channel for the purposes of cluster workload distribution.</para>
        /// </summary>
        /// <value>
        /// <para>This parameter is valid only for channels with a CHLTYPE value of CLUSSDR. Specify a value in </para>
        /// <para>the range zero (lowest rank) through 9 (highest rank).</para>
        /// </value>
        private Int32[] chlpropClusterWorkloadRank = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLRANK", "CLWLChannelRank", "ClusterWorkloadChannelRank")]
        public int[] ClusterWorkloadRank
        {
            get { return this.chlpropClusterWorkloadRank; }
            set { this.chlpropClusterWorkloadRank = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>The weighting to be applied to the channel for the purposes of </para>
        /// <para>cluster workload distribution so that the proportion of messages</para>
        /// <para>routed down different channels can be controlled.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range 1 (lowest weight) to 99 (highest </para>
        /// <para>weight).</para>
        /// </value>
        private Int32[] chlpropClusterWorkloadWeight = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLWGHT", "CLWLChannelWeight", "ClusterWorkloadChannelWeight")]
        public int[] ClusterWorkloadWeight
        {
            get { return this.chlpropClusterWorkloadWeight; }
            set { this.chlpropClusterWorkloadWeight = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>Connection name.</para>
        /// </summary>
        private string[] chlpropConnectionName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONNAME")]
        public string[] ConnectionName
        {
            get { return this.chlpropConnectionName; }
            set { this.chlpropConnectionName = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Specifies whether the application sending the message performs data-conversion if the message is received by a program that cannot convert the message. Data conversion means the translation of character data between one code page and another.</para>
        /// </summary>
        /// <value>
        ///     <para>MQ_DATA_CONV_NO</para>
        ///     <para>MQ_DATA_CONV_YES</para>
        /// </value>
        private MQC.DataConversionTypes[] chlpropDataConversion = new MQC.DataConversionTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONVERT")]
        public MQC.DataConversionTypes[] DataConversion
        {
            get { return this.chlpropDataConversion; }
            set { this.chlpropDataConversion = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>The time-out interval.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through 999 999.</para>
        /// <para>A value of zero means that the channel does not close until the remote end closes it.</para>
        /// </value>
        private Int32[] chlpropDisconnectInterval = new Int32[] { };
        /// <summary>
        /// No range check is done locally. The queue manager validates the value when the create
        /// request arrives.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DISCINT", "DiscInterval")]
        public int[] DisconnectInterval
        {
            get { return this.chlpropDisconnectInterval; }
            set { this.chlpropDisconnectInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Header data compression techniques supported by the channel.</para>
        /// </summary>
        /// <value>
        /// <para>MQCOMPHDR_NONE: No header data compression.</para>
        /// <para>MQCOMPHDR_SYSTEM: For example, data compression</para>
        /// <para>performed by hardware.</para>
        /// </value>
        private MQC.HeaderCompressionTypes[] chlpropHeaderCompression = new MQC.HeaderCompressionTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("COMPHDR", "SupportedHeaderDataCompression")]
        public MQC.HeaderCompressionTypes[] HeaderCompression
        {
            get { return this.chlpropHeaderCompression; }
            set { this.chlpropHeaderCompression = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>The heartbeat interval (seconds).</para>
        /// </summary>
        private Int32[] chlpropHeartbeatInterval = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("HBINT")]
        public int[] HeartbeatInterval
        {
            get { return this.chlpropHeartbeatInterval; }
            set { this.chlpropHeartbeatInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>The KeepAlive interval to be used.</para>
        /// </summary>
        private Int32[] chlpropKeepAliveInterval = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("KAINT")]
        public int[] KeepAliveInterval
        {
            get { return this.chlpropKeepAliveInterval; }
            set { this.chlpropKeepAliveInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Specifies the local address for outbound TCP/IP</para>
        /// <para>communications.</para>
        /// </summary>
        private string[] chlpropLocalAddress = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LOCLADDR")]
        public string[] LocalAddress
        {
            get { return this.chlpropLocalAddress; }
            set { this.chlpropLocalAddress = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Long retry count.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through 999 999 999.</para>
        /// </value>
        private Int32[] chlpropLongRetryCount = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LONGRTY")]
        public int[] LongRetryCount
        {
            get { return this.chlpropLongRetryCount; }
            set { this.chlpropLongRetryCount = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Long retry wait.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through
        ///  999 999 999 (seconds).</para>
        /// </value>
        private Int32[] chlpropLongRetryInterval = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LONGTMR", "LongRetryTimer")]
        public int[] LongRetryInterval
        {
            get { return this.chlpropLongRetryInterval; }
            set { this.chlpropLongRetryInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Maximum message size.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range 0 through the maximum message</para>
        /// <para>length supported by the queue manager. Also, the maximum</para>
        /// <para>message length cannot exceed 100 MB (104 857 600 bytes).</para>
        /// </value>
        private Int32[] chlpropMaximumMessageLength = new Int32[] { };
        /// <summary>
        /// No local check applies against the 100 MB or queue-manager limits. A value that is too
        /// large fails at the queue manager.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MAXMSGL", "MaxMsgLength")]
        public int[] MaximumMessageLength
        {
            get { return this.chlpropMaximumMessageLength; }
            set { this.chlpropMaximumMessageLength = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message channel agent name.</para>
        /// </summary>
        private string[] chlpropMCAName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] MCAName
        {
            get { return this.chlpropMCAName; }
            set { this.chlpropMCAName = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message channel agent type.</para>
        /// </summary>
        /// <value>
        /// <para>MQMCAT_PROCESS</para>
        /// <para>MQMCAT_THREAD</para>
        /// </value>
        private MQC.MCATypeTypes[] chlpropMCAType = new MQC.MCATypeTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.MCATypeTypes[] MCAType
        {
            get { return this.chlpropMCAType; }
            set { this.chlpropMCAType = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message channel agent user identifier.</para>
        /// </summary>
        private string[] chlpropMCAUserIdentifier = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MCAUSER", "MCAUserId")]
        public string[] MCAUserIdentifier
        {
            get { return this.chlpropMCAUserIdentifier; }
            set { this.chlpropMCAUserIdentifier = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message data compression techniques supported by the channel.</para>
        /// </summary>
        /// <value>
        /// <para>MQCOMPMSG_NONE: No data compression.</para>
        /// <para>MQCOMPMSG_RLE: Run-length encoding.</para>
        /// <para>MQCOMPMSG_ZLIBFAST: Zlib compression, optimized for speed</para>
        /// <para>(if configured).</para>
        /// <para>MQCOMPMSG_ZLIBHIGH: Zlib compression, optimized for</para>
        /// <para>maximum compression (if configured).</para>
        /// <para>MQCOMPMSG_SYSTEM: For example, data compression</para>
        /// <para>performed by hardware.</para>
        /// </value>
        private MQC.MessageCompressionTypes[] chlpropMessageCompression = new MQC.MessageCompressionTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("COMPMSG", "DataCompression", "SupportedDataCompression")]
        public MQC.MessageCompressionTypes[] MessageCompression
        {
            get { return this.chlpropMessageCompression; }
            set { this.chlpropMessageCompression = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>LU 6.2 mode name.</para>
        /// </summary>
        private string[] chlpropModeName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] ModeName
        {
            get { return this.chlpropModeName; }
            set { this.chlpropModeName = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message exit name.</para>
        /// </summary>
        private string[] chlpropMessageExit = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MSGEXIT", "MessageExitName")]
        public string[] MessageExit
        {
            get { return this.chlpropMessageExit; }
            set { this.chlpropMessageExit = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message retry count.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through 999 999 999.</para>
        /// </value>
        private Int32[] chlpropMessageRetryCount = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRRTY", "MsgRetryCount")]
        public int[] MessageRetryCount
        {
            get { return this.chlpropMessageRetryCount; }
            set { this.chlpropMessageRetryCount = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message retry exit name</para>
        /// </summary>
        private string[] chlpropMessageRetryExit = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MREXIT", "MsgRetryExit", "MessageRetryExitName")]
        public string[] MessageRetryExit
        {
            get { return this.chlpropMessageRetryExit; }
            set { this.chlpropMessageRetryExit = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message retry wait.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through 999 999 999.</para>
        /// </value>
        private Int32[] chlpropMessageRetryInterval = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRTMR", "MsgRetryInterval")]
        public int[] MessageRetryInterval
        {
            get { return this.chlpropMessageRetryInterval; }
            set { this.chlpropMessageRetryInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message retry exit user data.</para>
        /// </summary>
        private string[] chlpropMessageRetryUserData = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MRDATA", "MsgRetryUserData", "MessageRetryExitUserData")]
        public string[] MessageRetryUserData
        {
            get { return this.chlpropMessageRetryUserData; }
            set { this.chlpropMessageRetryUserData = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Message exit user data.</para>
        /// </summary>
        private string[] chlpropMessageUserData = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MSGDATA", "MsgUserData", "MessageExitUserData")]
        public string[] MessageUserData
        {
            get { return this.chlpropMessageUserData; }
            set { this.chlpropMessageUserData = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Network priority of the channel.</para>
        /// </summary>
        private Int32[] chlpropNetworkPriority = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("NETPRTY")]
        public int[] NetworkPriority
        {
            get { return this.chlpropNetworkPriority; }
            set { this.chlpropNetworkPriority = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Speed at which non-persistent messages are to be sent.</para>
        /// </summary>
        /// <value>
        /// <para>MQNPMS_FAST: Non-persistent messages are sent not</para>
        /// <para>synchronously and out of syncpoint.</para>
        /// <para>MQNPMS_NORMAL: Non-persistent messages are sent in the</para>
        /// <para>same way as persistent messages.</para>
        /// </value>
        private MQC.NonPersistentMessageSpeedTypes[] chlpropNonPersistentMessageSpeed = new MQC.NonPersistentMessageSpeedTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("NPMSPEED", "NonPersistentMsgSpeed")]
        public MQC.NonPersistentMessageSpeedTypes[] NonPersistentMessageSpeed
        {
            get { return this.chlpropNonPersistentMessageSpeed; }
            set { this.chlpropNonPersistentMessageSpeed = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Password used by the sending MCA when initiating a secure LU</para>
        /// <para>6.2 session with the receiving MCA.</para>
        /// </summary>
        private string[] chlpropPassword = new string[] { };
        /// <summary>
        /// The value is placed in the request as plain text, the same way as every other string
        /// attribute.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Password
        {
            get { return this.chlpropPassword; }
            set { this.chlpropPassword = value; }
        }


        //////////////////////////////////
        /// <summary>
        /// <para>Put authority.</para>
        /// </summary>
        /// <value>
        /// <para>MQPA_DEFAULT: Default user identifier is used.</para>
        /// <para>MQPA_CONTEXT: Context user identifier is used.</para>
        /// </value>
        private MQC.PutAuthorityTypes[] chlpropPutAuthority = new MQC.PutAuthorityTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("PUTAUT")]
        public MQC.PutAuthorityTypes[] PutAuthority
        {
            get { return this.chlpropPutAuthority; }
            set { this.chlpropPutAuthority = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Name of the queue manager on which the channel definition is</para>
        /// <para>resolved.</para>
        /// </summary>
        private string[] chlpropQueueManagerName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QMNAME", "LocalQueueManager", "LocalQmgr")]
        public string[] QueueManagerName
        {
            get { return this.chlpropQueueManagerName; }
            set { this.chlpropQueueManagerName = value; }
        }
        //////////////////////////////////
        /// <summary>
        /// <para>Specifies the disposition of the channels created.</para>
        /// </summary>
        /// <value>
        /// <para>MQC.MQQSGD_Q_MGR: The definition exists on queue manager </para>
        /// <para>where the command was executed.</para>
        /// <para>MQC.MQQSGD_COPY: The definition exists on queue manager </para>
        /// <para>where the command was executed only.</para>
        /// <para>MQC.MQQSGD_SHARED: The definition is a shared definition.</para>
        /// <para>MQC.MQQSGD_GROUP: The definition exists as a group definition, but also as copies.</para>
        /// <para>MQC.MQQSGD_PRIVATE: The definition exists in the page set of the queue manager.</para>
        /// </value>
        private MQC.QueueSharingGroupDispositionTypes[] quepropQueueSharingGroupDisposition = new MQC.QueueSharingGroupDispositionTypes[] { };
        /// <summary>
        /// This option is declared, but no request field is built from it in ProcessRecord, so a
        /// value given here does not reach the queue manager.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QSGDisposition")]
        public MQC.QueueSharingGroupDispositionTypes[] QueueSharingGroupDisposition
        {
            get { return this.quepropQueueSharingGroupDisposition; }
            set { this.quepropQueueSharingGroupDisposition = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Receive exit name.</para>
        /// </summary>
        private string[] chlpropReceiveExit = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RCVEXIT", "ReceiveExitName")]
        public string[] ReceiveExit
        {
            get { return this.chlpropReceiveExit; }
            set { this.chlpropReceiveExit = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Receive exit user data.</para>
        /// </summary>
        private string[] chlpropReceiveUserData = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RCVDATA", "ReceiveExitUserData")]
        public string[] ReceiveUserData
        {
            get { return this.chlpropReceiveUserData; }
            set { this.chlpropReceiveUserData = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Security exit name.</para>
        /// </summary>
        private string[] chlpropSecurityExit = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SCYEXIT", "SecurityExitName")]
        public string[] SecurityExit
        {
            get { return this.chlpropSecurityExit; }
            set { this.chlpropSecurityExit = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Security exit user data.</para>
        /// </summary>
        private string[] chlpropSecurityUserData = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SCYDATA", "SecurityExitUserData")]
        public string[] SecurityUserData
        {
            get { return this.chlpropSecurityUserData; }
            set { this.chlpropSecurityUserData = value; }
        }
        
        //////////////////////////////////
        /// <summary>
        /// <para>Send exit name.</para>
        /// </summary>
        private string[] chlpropSendExit = new string[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SendExitName")]
        public string[] SendExit
        {
            get { return this.chlpropSendExit; }
            set { this.chlpropSendExit = value; }
        }
        
        //////////////////////////////////
        /// <summary>
        /// <para>Send exit user data.</para>
        /// </summary>
        private string[] chlpropSendUserData = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SENDDATA", "SendExitUserData")]
        public string[] SendUserData
        {
            get { return this.chlpropSendUserData; }
            set { this.chlpropSendUserData = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Sequence number wrap.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range 100 through 999 999 999.</para>
        /// </value>
        private Int32[] chlpropSequenceNumberWrap = new Int32[] { };
        /// <summary>
        /// The 100 to 999 999 999 range is enforced by the queue manager, not by this command.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SEQWRAP", "SeqNumberWrap")]
        public int[] SequenceNumberWrap
        {
            get { return this.chlpropSequenceNumberWrap; }
            set { this.chlpropSequenceNumberWrap = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Short retry count.</para>
        /// </summary>
        /// <value>
        /// <para>Specify a value in the range zero through 999 999 999.</para>
        /// </value>
        private Int32[] chlpropShortRetryCount = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SHORTRTY")]
        public int[] ShortRetryCount
        {
            get { return this.chlpropShortRetryCount; }
            set { this.chlpropShortRetryCount = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Short retry wait.</para>
        /// </summary>
        private Int32[] chlpropShortRetryInterval = new Int32[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SHORTTMR", "ShortRetryTimer")]
        public int[] ShortRetryInterval
        {
            get { return this.chlpropShortRetryInterval; }
            set { this.chlpropShortRetryInterval = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Code point that identifies the strength of cipher to be used 
        /// for SSL communications.</para>
        /// </summary>
        private string[] chlpropSSLCipherSpecification = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLCIPH", "SSLCipherSpec")]
        public string[] SSLCipherSpecification
        {
            get { return this.chlpropSSLCipherSpecification; }
            set { this.chlpropSSLCipherSpecification = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Defines whether the SSL server requires certificates from 
        /// SSL clients.</para>
        /// </summary>
        /// <value>
        /// <para>MQSCA_OPTIONAL: No client certificate is required 
        /// by the server.  This setting is legal for any channel 
        /// type except MQCHT_CLNTCONN.</para>
        /// <para>MQSCA_REQUIRED: Client authentication via SSL is 
        /// required.</para>
        /// </value>
        private MQC.SSLClientAuthTypes[] chlpropSSLClientAuthentication =
            new MQC.SSLClientAuthTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLCAUTH", "SSLClientAuth")]
        public MQC.SSLClientAuthTypes[] SSLClientAuthentication
        {
            get { return this.chlpropSSLClientAuthentication; }
            set { this.chlpropSSLClientAuthentication = value; }
        }


        //////////////////////////////////
        /// <summary>
        /// <para>Specifies the filter to use to compare with the Distinguished Name in the peer certificate.</para>
        /// </summary>
        private string[] chlpropSSLPeerName = new String[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SSLPEER")]
        public string[] SSLPeerName
        {
            get { return this.chlpropSSLPeerName; }
            set { this.chlpropSSLPeerName = value; }
        }


        //////////////////////////////////
        /// <summary>
        /// <para>Transaction program name (for LU 6.2 channels).</para>
        /// </summary>
        private string[] chlpropTransactionProgramName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TPNAME")]
        public string[] TransactionProgramName
        {
            get { return this.chlpropTransactionProgramName; }
            set { this.chlpropTransactionProgramName = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Transmission protocol type.</para>
        /// </summary>
        /// <value>
        /// <para>Possible settings:</para>
        /// <para>MQXPT_LU62: SNA new LU 6.2</para>
        /// <para>MQXPT_TCP: TCP/IP</para>
        /// <para>MQXPT_NETBIOS: NetBIOS</para>
        /// <para>MQXPT_SPX: SPX</para>
        /// <para>MQXPT_DECNET: DECnet</para>
        /// <para>MQXPT_UDP: UDP</para>
        /// </value>
        private MQC.TransmissionProtocolTypes[] chlpropTransportType = new MQC.TransmissionProtocolTypes[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRPTYPE", "TransmissionProtocolType")]
        public MQC.TransmissionProtocolTypes[] TransportType
        {
            get { return this.chlpropTransportType; }
            set { this.chlpropTransportType = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>User identifier.</para>
        /// </summary>
        private string[] chlpropUserIdentifier = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("USERID")]
        public string[] UserIdentifier
        {
            get { return this.chlpropUserIdentifier; }
            set { this.chlpropUserIdentifier = value; }
        }

        //////////////////////////////////
        /// <summary>
        /// <para>Transmission queue for this channel (sender and server channels only).</para>
        /// </summary>
        private string[] chlpropTransmissionQueueName = new string[] { };
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("XMITQ", "XmitQName")]
        public string[] TransmissionQueueName
        {
            get { return this.chlpropTransmissionQueueName; }
            set { this.chlpropTransmissionQueueName = value; }
        }
        #endregion Cmdlet parameters

        /////

        /// <summary>
        /// Creates the requested channels on the selected queue managers.
        /// </summary>
        protected override void ProcessRecord()
        {
            // Both parameter sets end with the same list type, so the creation loop below does not
            // depend on how the queue managers were chosen.
            List<MQQueueManager> lqmgr;
            switch (this.ParameterSetName)
            {
                case "Default":
                    // The list is a copy of the bound array, and it is empty when Qmgr was not
                    // given in the Default set. In that case no channel is created and nothing is
                    // reported.
                    lqmgr = new List<MQQueueManager>(this.queueManagers);
                    break;
                case "GetQmgr":
                    // Names such as "*" are matched against the available queue managers here. If
                    // nothing matches, the list is empty and the loop does no work.
                    lqmgr = GetWMQQueueManager.GetMatchingQmgrsByName(this, this.queueManagerNames);
                    break;
                default:
                    // This is reachable only if a new parameter set is added without a case here.
                    // The return after the call just satisfies definite assignment of lqmgr, since
                    // ThrowTerminatingError does not return.
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"),
                        "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }

            // Channel type is the one attribute the request cannot be built without. It is
            // resolved once, before any channel is processed, so every name in this invocation
            // gets the same type.
            if (this.ChannelType == 0)
            {
                if (this.channelTemplate != null)
                {
                    // This writes the template's type back into the backing field. Later records
                    // in the same pipeline then see a non-zero type and keep it.
                    this.chanpropChannelType = channelTemplate.ChannelType;
                }
                else
                {
                    // This terminating error stops the whole command before any request is sent,
                    // so no queue manager is left with a partial set of channels.
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Missing required parameter: channel type"),
                        "Unable to create channel", ErrorCategory.InvalidArgument, null));
                }
            }
            // For each of the desired channels
            foreach (String channelName in channelNames)
            {
                // Prepare the PCFMessage
                PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CREATE_CHANNEL);
                // Name and type are added first and directly, not through AddChannelField, so the
                // template can never override the channel name.
                pcfRequest.AddParameter(MQC.MQCACH_CHANNEL_NAME, channelName);
                // The enum is cast to its integer code because PCF integer parameters take Int32.
                pcfRequest.AddParameter(MQC.MQIACH_CHANNEL_TYPE, (Int32)this.chanpropChannelType);

                // Each attribute is looked up in order: the explicit option, then the template,
                // then omitted. An omitted attribute takes the queue manager's default.
                AddChannelField(this.chlpropBatchHeartbeat, MQC.MQIACH_BATCH_HB, pcfRequest);
                AddChannelField(this.chlpropBatchInterval, MQC.MQIACH_BATCH_INTERVAL, pcfRequest);
                AddChannelField(this.chlpropBatchSize, MQC.MQIACH_BATCH_SIZE, pcfRequest);
                AddChannelField(this.chlpropDescription, MQC.MQCACH_DESC, pcfRequest);
                // The double cast through object relies on the runtime treating an int-based enum
                // array as int[]. A direct cast from the enum array does not compile.
                AddChannelField((int[])(object)this.chlpropChannelMonitoring, MQC.MQIA_MONITORING_CHANNEL, pcfRequest);
                AddChannelField((int[])(object)this.chlpropChannelStatistics, MQC.MQIA_STATISTICS_CHANNEL, pcfRequest);
                AddChannelField(this.chlpropClusterName, MQC.MQCA_CLUSTER_NAME, pcfRequest);
                AddChannelField(this.chlpropClusterNamelist, MQC.MQCA_CLUSTER_NAMELIST, pcfRequest);
                AddChannelField(this.chlpropClusterWorkloadPriority, MQC.MQIACH_CLWL_CHANNEL_PRIORITY, pcfRequest);
                AddChannelField(this.chlpropClusterWorkloadRank, MQC.MQIACH_CLWL_CHANNEL_RANK, pcfRequest);
                AddChannelField(this.chlpropClusterWorkloadWeight, MQC.MQIACH_CLWL_CHANNEL_WEIGHT, pcfRequest);
                AddChannelField(this.chlpropConnectionName, MQC.MQCACH_CONNECTION_NAME, pcfRequest);
                AddChannelField((int[])(object)this.chlpropDataConversion, MQC.MQIACH_DATA_CONVERSION, pcfRequest);
                AddChannelField(this.chlpropDisconnectInterval, MQC.MQIACH_DISC_INTERVAL, pcfRequest);
                AddChannelField((int[])(object)this.chlpropHeaderCompression, MQC.MQIACH_HDR_COMPRESSION, pcfRequest);
                AddChannelField(this.chlpropHeartbeatInterval, MQC.MQIACH_HB_INTERVAL, pcfRequest);
                AddChannelField(this.chlpropKeepAliveInterval, MQC.MQIACH_KEEP_ALIVE_INTERVAL, pcfRequest);
                AddChannelField(this.chlpropLocalAddress, MQC.MQCACH_LOCAL_ADDRESS, pcfRequest);
                AddChannelField(this.chlpropLongRetryCount, MQC.MQIACH_LONG_RETRY, pcfRequest);
                AddChannelField(this.chlpropLongRetryInterval, MQC.MQIACH_LONG_TIMER, pcfRequest);
                AddChannelField(this.chlpropMaximumMessageLength, MQC.MQIACH_MAX_MSG_LENGTH, pcfRequest);
                AddChannelField(this.chlpropMCAName, MQC.MQCACH_MCA_NAME, pcfRequest);
                AddChannelField((int[])(object)this.chlpropMCAType, MQC.MQIACH_MCA_TYPE, pcfRequest);
                AddChannelField(this.chlpropMCAUserIdentifier, MQC.MQCACH_MCA_USER_ID, pcfRequest);
                AddChannelField((int[])(object)this.chlpropMessageCompression, MQC.MQIACH_MSG_COMPRESSION, pcfRequest);
                AddChannelField(this.chlpropModeName, MQC.MQCACH_MODE_NAME, pcfRequest);
                AddChannelField(this.chlpropMessageExit, MQC.MQCACH_MSG_EXIT_NAME, pcfRequest);
                AddChannelField(this.chlpropMessageRetryCount, MQC.MQIACH_MR_COUNT, pcfRequest);
                AddChannelField(this.chlpropMessageRetryExit, MQC.MQCACH_MR_EXIT_NAME, pcfRequest);
                AddChannelField(this.chlpropMessageRetryInterval, MQC.MQIACH_MR_INTERVAL, pcfRequest);
                AddChannelField(this.chlpropMessageRetryUserData, MQC.MQCACH_MR_EXIT_USER_DATA, pcfRequest);
                AddChannelField(this.chlpropMessageUserData, MQC.MQCACH_MSG_EXIT_USER_DATA, pcfRequest);
                AddChannelField(this.chlpropNetworkPriority, MQC.MQIACH_NETWORK_PRIORITY, pcfRequest);
                AddChannelField((int[])(object)this.chlpropNonPersistentMessageSpeed, MQC.MQIACH_NPM_SPEED, pcfRequest);
                AddChannelField(this.chlpropPassword, MQC.MQCACH_PASSWORD, pcfRequest);
                AddChannelField((int[])(object)this.chlpropPutAuthority, MQC.MQIACH_PUT_AUTHORITY, pcfRequest);
                AddChannelField(this.chlpropQueueManagerName, MQC.MQCA_Q_MGR_NAME, pcfRequest);
                AddChannelField(this.chlpropReceiveExit, MQC.MQCACH_RCV_EXIT_NAME, pcfRequest);
                AddChannelField(this.chlpropReceiveUserData, MQC.MQCACH_RCV_EXIT_USER_DATA, pcfRequest);
                AddChannelField(this.chlpropSecurityExit, MQC.MQCACH_SEC_EXIT_NAME, pcfRequest);
                AddChannelField(this.chlpropSecurityUserData, MQC.MQCACH_SEC_EXIT_USER_DATA, pcfRequest);
                AddChannelField(this.chlpropSendExit, MQC.MQCACH_SEND_EXIT_NAME, pcfRequest);
                AddChannelField(this.chlpropSendUserData, MQC.MQCACH_SEND_EXIT_USER_DATA, pcfRequest);
                AddChannelField(this.chlpropSequenceNumberWrap, MQC.MQIACH_SEQUENCE_NUMBER_WRAP, pcfRequest);
                AddChannelField(this.chlpropShortRetryCount, MQC.MQIACH_SHORT_RETRY, pcfRequest);
                AddChannelField(this.chlpropShortRetryInterval, MQC.MQIACH_SHORT_TIMER, pcfRequest);
                AddChannelField(this.chlpropSSLCipherSpecification, MQC.MQCACH_SSL_CIPHER_SPEC, pcfRequest);
                AddChannelField((int[])(object)this.chlpropSSLClientAuthentication, MQC.MQIACH_SSL_CLIENT_AUTH, pcfRequest);
                AddChannelField(this.chlpropSSLPeerName, MQC.MQCACH_SSL_PEER_NAME, pcfRequest);
                AddChannelField(this.chlpropTransactionProgramName, MQC.MQCACH_TP_NAME, pcfRequest);
                AddChannelField((int[])(object)this.chlpropTransportType, MQC.MQIACH_XMIT_PROTOCOL_TYPE, pcfRequest);
                AddChannelField(this.chlpropUserIdentifier, MQC.MQCACH_USER_ID, pcfRequest);
                AddChannelField(this.chlpropTransmissionQueueName, MQC.MQCACH_XMIT_Q_NAME, pcfRequest);

                // The replace flag is part of the shared request, so it applies to every queue
                // manager this channel is sent to.
                if (replace.ToBool())
                {
                    // This always goes through the single-value branch, because setreplace has one
                    // element.
                    AddChannelField(setreplace, MQC.MQIACF_REPLACE, pcfRequest);
                }

                // For each of the queue managers, create this channel
                foreach (MQQueueManager qmgr in lqmgr)
                {
                    // The request built above is reused unchanged for every queue manager. Only
                    // the connection differs per target.
                    if (this.Forced(this.force) || this.ShouldProcess("Create " + channelName + " on " + qmgr.Name.Trim(),
                        "Creating " + channelName + " on " + qmgr.Name.Trim(),
                        "Confirm creation of WebSphere MQ object"))
                    {
                        // A new agent is created for each pair, so a failure on one queue manager
                        // leaves nothing open for the next.
                        PCFMessageAgent pcfAgent = new PCFMessageAgent();
                        try
                        {
                            // The connection comes from the queue manager object. A failure here
                            // is caught only if it surfaces as a PCFException.
                            pcfAgent.Connect(qmgr.GetConnection(this));

                            // Issue the request and receive the response.
                            PCFMessage[] pcfResponse = pcfAgent.Send(pcfRequest, true);

                            // Check the response for any parameters.
                            pcfResponse[0].GetParameters();
                        }
                        catch (PCFException pcfe)
                        {
                            // Completion and reason codes are put in the message because they are
                            // the only detail the queue manager returns about why creation failed.
                            ErrorRecord errorRecord = new ErrorRecord(new RuntimeException(
                                "Failed (" + pcfe.CompCode + ") on " + qmgr.Name.Trim()
                                + " due to reason code: " + pcfe.ReasonCode, pcfe), "Error creating channels on " + qmgr.Name.Trim(),
                                ErrorCategory.WriteError, null);
                            // WriteError is non-terminating, so the loop continues with the
                            // remaining queue managers and channel names after a failure.
                            this.WriteError(errorRecord);
                        }
                        finally
                        {
                            // Disconnect runs after both success and failure, so each agent is
                            // released before the next one is created.
                            pcfAgent.Disconnect();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds one string attribute to the request. The explicit value comes first, then the
        /// template value, and when both are empty the attribute is left out.
        /// </summary>
        private void AddChannelField(string[] channelproperty, int fieldid, PCFMessage pcfRequest)
        {
            // The template is consulted only when the option is empty. A supplied value, even an
            // empty string, takes priority.
            if (channelproperty.Length == 0 && this.channelTemplate != null)
            {
                WriteDebug("using template");
                // The template's result replaces the local reference only, and is then handled
                // exactly like a user-supplied value.
                channelproperty = this.channelTemplate.GetStrProperties(fieldid);
            }
            // A single value is sent as a plain string parameter, not as a one-element list.
            if (channelproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, channelproperty[0]);
            }
            else if (channelproperty.Length > 1)
            {
                // PCF string lists need every element to have the same length, so the longest
                // element is found first.
                int strlength = 0;
                foreach (string qpropname in channelproperty)
                {
                    if (qpropname.Length > strlength)
                    {
                        strlength = qpropname.Length;
                    }
                }
                // This rounds up to the next multiple of 4 and always adds at least 4. For
                // example, a longest length of 10 gives (2+1)*4 = 12, and a longest length of 8
                // also gives 12.
                strlength = (strlength / 4 + 1) * 4;
                WriteDebug("strlength = " + strlength);

                // The padding goes into a copy, so the option's or template's own array is
                // sent unchanged for the next channel.
                channelproperty = (string[])channelproperty.Clone();
                for (int i = 0; i < channelproperty.Length; i++)
                {
                    // Padding with trailing spaces keeps the text intact, because queue managers
                    // ignore trailing blanks in character attributes.
                    channelproperty[i] = channelproperty[i].PadRight(strlength);
                }
                // The array overload sends the elements as a string list parameter under the same
                // field id.
                pcfRequest.AddParameter(fieldid, channelproperty);
            }
            else
            {
                // An empty result from both the option and the template means the field is
                // omitted, so the queue manager default applies.
                WriteDebug("no values to modify");
            }
        }

        /// <summary>
        /// This is the integer counterpart of the string overload, with the same lookup order:
        /// option, then template, then omitted.
        /// </summary>
        private void AddChannelField(Int32[] channelproperty, int fieldid, PCFMessage pcfRequest)
        {
            if (channelproperty.Length == 0 && this.channelTemplate != null)
            {
                WriteDebug("using template");
                // The template is consulted only when no value was given on the command line.
                channelproperty = this.channelTemplate.GetIntProperties(fieldid);
            }
            if (channelproperty.Length == 1)
            {
                // One value is sent as a single integer parameter. This is also the path that
                // sends the replace flag.
                pcfRequest.AddParameter(fieldid, channelproperty[0]);
            }
            else if (channelproperty.Length > 1)
            {
                // Several values are sent as an integer list. No padding is needed because
                // integers have a fixed size.
                pcfRequest.AddParameter(fieldid, channelproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }
    }
}
