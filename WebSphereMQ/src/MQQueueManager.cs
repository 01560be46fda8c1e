/*
 * Copies the settings of one open queue manager connection into a flat object of public fields,
 * maps numeric attribute codes to display labels, and hands back pooled connections by name. The
 * constructor first reads each connection property in its own guarded step, trimming strings and
 * casting integers to MQC enum types. It then sends one inquire command through a PCF agent bound
 * to the same connection and copies a few returned parameters that have no property to read from.
 * The command's values are applied last, so a field filled both ways keeps the command's value.
 * The constructor's parameter switch and GetPropertyDescription use the same codes, and
 * GetConnection depends on the Name captured during construction.
 */
using System;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// A snapshot of one queue manager's settings, filled once in the constructor. The fields are
    /// public and are not refreshed, so later changes on the manager are not reflected.
    /// </summary>
    public class MQQueueManager
    {
        /// <summary>
        /// The labels are protected so that subclasses can reuse the same display text. Only
        /// GetPropertyDescription returns them.
        /// </summary>
        protected const String LABEL_ACCOUNTINGCONNOVERRIDE = "accounting connection override";
        /// <summary>
        /// Labels are tied to codes only through the switch in GetPropertyDescription, not through
        /// field names. Find the case that returns a label before assuming which field it
        /// describes.
        /// </summary>
        protected const String LABEL_ACCOUNTINGINTERVAL = "accounting interval";
        protected const String LABEL_ACTIVITYRECORDING = "activity recording";
        protected const String LABEL_ADOPTNEWMCACHECK = "adopt new MCA check";
        protected const String LABEL_ADOPTNEWMCATYPE = "adopt new MCA type";
        protected const String LABEL_AUTHORITYEVENT = "authorization event";
        protected const String LABEL_BRIDGEEVENT = "IMS bridge event";
        protected const String LABEL_CHANNELAUTODEF = "channel auto definition";
        protected const String LABEL_CHANNELAUTODEFEVENT = "channel auto definition event";
        protected const String LABEL_CHANNELAUTODEFEXIT = "channel auto definition exit";
        protected const String LABEL_CHANNELEVENT = "channel event";
        protected const String LABEL_CHINITCONTROL = "channel initiator control";
        protected const String LABEL_CHANNELMONITORING = "channel monitoring";
        protected const String LABEL_CHANNELSTATISTICS = "channel statistics";
        protected const String LABEL_CHINITADAPTERS = "channel initiator adapter subtasks";
        protected const String LABEL_CHINITDISPATCHERS = "channel initiator dispatchers";
        protected const String LABEL_CHINITTRACEAUTOSTART = "channel initiator trace auto-start";
        /// <summary>
        /// GetPropertyDescription returns each label exactly as written, so any edit to a label
        /// string shows up directly in its output.
        /// </summary>
        protected const String LABEL_CHINITTRACETABLESIZE = "channel initator trace table size";
        /// <summary>
        /// GetPropertyDescription returns this label for code 124 and the statistics label on the
        /// next line for code 130.
        /// </summary>
        protected const String LABEL_MONITORINGAUTOCLUSSDR = "online monitoring default for auto defined cluster sender channels";
        protected const String LABEL_STATISTICSAUTOCLUSSDR = "online statistics default for auto defined cluster sender channels";
        protected const String LABEL_CLUSTERWORKLOADDATA = "cluster workload exit data";
        protected const String LABEL_CLUSTERWORKLOADEXIT = "cluster workload exit name";
        protected const String LABEL_CLUSTERWORKLOADLENGTH = "cluster workload length";
        protected const String LABEL_CLUSTERWORKLOADCHANNELS = "cluster workload channels";
        protected const String LABEL_CLUSTERWORKLOADUSEQ = "cluster workload use queue";
        protected const String LABEL_CODEDCHARSETID = "coded character set id";
        protected const String LABEL_COMMANDEVENT = "command event";
        protected const String LABEL_COMMANDSCOPE = "command scope";
        protected const String LABEL_COMMANDSERVERCONTROL = "command server control";
        protected const String LABEL_CONFIGEVENT = "config event";
        protected const String LABEL_DLQNAME = "dead letter queue name";
        protected const String LABEL_DEFXMITQNAME = "default transmission queue name";
        protected const String LABEL_DNSGROUP = "DNS group";
        protected const String LABEL_DNSWLM = "DNS workload manager";
        protected const String LABEL_EXPIRYINTERVAL = "expiry interval";
        /// <summary>
        /// This label is returned for code 65. The constructor's parameter loop stores the same
        /// code in IGQPutAuthority, so the field and its label meet through that number.
        /// </summary>
        protected const String LABEL_PUTAUTHORITY = "intra-group queuing agent put authority";
        /// <summary>
        /// This label is returned for code 2041, the same code the parameter loop trims and stores
        /// in IGQUserId.
        /// </summary>
        protected const String LABEL_IGQUSERID = "intra-group queuing agent user identifier";
        protected const String LABEL_INHIBITEVENT = "inhibit event";
        /// <summary>
        /// This label is returned for code 64, which the parameter loop stores in
        /// IntraGroupQueueing.
        /// </summary>
        protected const String LABEL_INTRAGROUPQUEUEING = "intra-group queuing";
        protected const String LABEL_IPADDRESSVERSION = "IP address version";
        protected const String LABEL_LISTENERTIMER = "listener timer";
        protected const String LABEL_LOCALEVENT = "local event";
        protected const String LABEL_LOGGEREVENT = "logger event";
        protected const String LABEL_LUGROUPNAME = "LU group name";
        protected const String LABEL_LUNAME = "LU name";
        protected const String LABEL_LU62ARMSUFFIX = "LU62 ARM suffix";
        protected const String LABEL_LU62CHANNELS = "LU62 channels";
        /// <summary>
        /// This label is returned for MQC.MQIA_ACTIVE_CHANNELS. That is the same named constant the
        /// parameter loop uses to overwrite MaximumActiveChannels, so the label and the field stay
        /// paired even if the constant's value changes.
        /// </summary>
        protected const String LABEL_ACTIVECHANNELS = "maximum active channels";
        /// <summary>
        /// This label is returned for code 109, which is a separate case from the active channels
        /// constant.
        /// </summary>
        protected const String LABEL_MAXCHANNELS = "max channels";
        protected const String LABEL_MAXHANDLES = "max handles";
        protected const String LABEL_MAXMSGLENGTH = "maximum message length";
        protected const String LABEL_MAXUNCOMMITTEDMSGS = "maximum uncommitted messages";
        protected const String LABEL_MQIACCOUNTING = "MQI accounting";
        protected const String LABEL_MQISTATISTICS = "MQI statistics";
        protected const String LABEL_OUTBOUNDPORTMAX = "max outbound port number";
        protected const String LABEL_OUTBOUNDPORTMIN = "min outbound port number";
        protected const String LABEL_PERFORMANCEEVENT = "performance event";
        /// <summary>
        /// This label is returned for code 2014. QueueManagerDescription itself comes from a
        /// property read, not from the parameter loop.
        /// </summary>
        protected const String LABEL_DESCR = "description";
        protected const String LABEL_ACCOUNTINGQ = "queue accounting";
        protected const String LABEL_MONITORINGQ = "queue monitoring";
        protected const String LABEL_STATISTICSQ = "queue statistics";
        protected const String LABEL_RECEIVETIMEOUT = "receive timeout";
        protected const String LABEL_RECEIVETIMEOUTMIN = "receive timeout minimum time";
        protected const String LABEL_RECEIVETIMEOUTTYPE = "receive timeout qualifier type";
        protected const String LABEL_REMOTEEVENT = "remote event";
        protected const String LABEL_REPOSITORYNAME = "repository name";
        protected const String LABEL_REPOSITORYNAMELIST = "repository namelist";
        protected const String LABEL_SHAREDQQMGRNAME = "shared queue manager name";
        /// <summary>
        /// The three SSL labels for codes 2049, 2050 and 2051 match the cases that fill
        /// SSLKeyRepository, SSLCRLNamelist and SSLCryptoHardware in the parameter loop.
        /// </summary>
        protected const String LABEL_SSLCRLNAMELIST = "SSL CRL namelist";
        protected const String LABEL_SSLCRYPTOHARDWARE = "SSL crypto hardware";
        protected const String LABEL_SSLEVENT = "SSL event";
        protected const String LABEL_SSLFIPSREQUIRED = "SSL FIPS required";
        protected const String LABEL_SSLKEYREPOSITORY = "SSL key repository";
        protected const String LABEL_SSLRESETCOUNT = "SSL reset count";
        /// <summary>
        /// This label is returned for code 69, which the parameter loop stores in SSLTasks.
        /// </summary>
        protected const String LABEL_SSLTASKS = "SSL tasks";
        protected const String LABEL_STARTSTOPEVENT = "start stop event";
        protected const String LABEL_STATISTICSINTERVAL = "statistics interval";
        protected const String LABEL_TCPCHANNELS = "TCP channels";
        protected const String LABEL_KEEPALIVE = "TCP keep alive";
        protected const String LABEL_TCPNAME = "TCP name";
        protected const String LABEL_TCPSTACKTYPE = "TCP stack type";
        protected const String LABEL_TRACEROUTERECORDING = "trace route recording";
        protected const String LABEL_TRIGGERINTERVAL = "trigger interval";
        protected const String LABEL_SCOPE = "scope";

        /// <summary>
        /// Enum fields hold the raw integer from the manager cast to the matching MQC type. A
        /// setting that could not be read keeps that type's zero value.
        /// </summary>
        public MQC.AccountingConnOverrideTypes AccountingConnOverride;
        /// <summary>
        /// An int field whose read failed keeps 0. That is the same value a manager could really
        /// report, so 0 alone does not prove the read worked.
        /// </summary>
        public int AccountingInterval;
        public MQC.ActivityRecordingTypes ActivityRecording;
        public MQC.AdoptNewMCACheckTypes AdoptNewMCACheck;
        public int AdoptNewMCAInterval;
        public MQC.AdoptNewMCATypeTypes AdoptNewMCAType;
        /// <summary>
        /// A failed date read leaves default(DateTime), which is DateTime.MinValue. Callers can
        /// check for that value to spot a missing timestamp.
        /// </summary>
        public DateTime AlterationDateTime;
        public MQC.AuthorityEventTypes AuthorityEvent;
        public int BeginOptions;
        public MQC.BridgeEventTypes BridgeEvent;
        public MQC.ChannelAutoDefTypes ChannelAutoDefinition;
        public MQC.ChannelAutoDefEventTypes ChannelAutoDefinitionEvent;
        /// <summary>
        /// A string field stays null when its read fails or the property returns null. Any value
        /// that was read has already been trimmed.
        /// </summary>
        public String ChannelAutoDefinitionExit;
        public MQC.ChannelEventTypes ChannelEvent;
        public int ChannelInitiatorAdapters;
        public MQC.ChannelInitiatorControlTypes ChannelInitiatorControl;
        public int ChannelInitiatorDispatchers;
        public MQC.ChannelInitiatorTraceAutoStartTypes ChannelInitiatorTraceAutoStart;
        public int ChannelInitiatorTraceTableSize;
        public MQC.ChannelMonitoringTypes ChannelMonitoring;
        public MQC.ChannelStatisticsTypes ChannelStatistics;
        /// <summary>
        /// CharacterSet and CodedCharSetId come from two separate properties, and neither is
        /// derived from the other.
        /// </summary>
        public int CharacterSet;
        /// <summary>
        /// ClusterSenderMonitoring uses the same enum type as ChannelMonitoring, and
        /// ClusterSenderStatistics the same as ChannelStatistics, so the paired values can be
        /// compared directly.
        /// </summary>
        public MQC.ChannelMonitoringTypes ClusterSenderMonitoring;
        public MQC.ChannelStatisticsTypes ClusterSenderStatistics;
        public String ClusterWorkLoadData;
        public String ClusterWorkLoadExit;
        public int ClusterWorkLoadLength;
        public int ClusterWorkLoadMRU;
        public MQC.ClusterWorkloadUseQueueTypes ClusterWorkLoadUseQ;
        public int CodedCharSetId;
        public MQC.CommandEventTypes CommandEvent;
        public String CommandInputQueueName;
        public int CommandLevel;
        public MQC.CommandServerControlTypes CommandServer;
        public DateTime CreationDateTime;
        public String DeadLetterQueue;
        public String DefaultTranmissionQueueName;
        /// <summary>
        /// A bool field whose read failed stays false. For DistributionListCapable, false can mean
        /// either "not capable" or "could not be read".
        /// </summary>
        public bool DistributionListCapable;
        public String DNSGroup;
        public MQC.DNSWLMTypes DNSWLM;
        public int ExpiryInterval;
        public MQC.InhibitEventTypes InhibitEvent;
        public MQC.IPAddressVersionTypes IPAddressVersion;
        public bool IsClient;
        /// <summary>
        /// IsConnected holds the state at construction time. It does not follow the connection
        /// afterwards.
        /// </summary>
        public bool IsConnected;
        public MQC.TCPKeepAliveTypes KeepAlive;
        public int ListenerTimer;
        public MQC.LocalEventTypes LocalEvent;
        public MQC.LoggerEventTypes LoggerEvent;
        public String LU62ARMSuffix;
        public String LUGroupName;
        public String LUName;
        public int MaximumActiveChannels;
        public int MaximumCurrentChannels;
        public int MaximumHandles;
        public int MaximumLU62Channels;
        public int MaximumMessageLength;
        public int MaximumPriority;
        public int MaximumTCPChannels;
        public int MaximumUncommittedMessages;
        public MQC.MQIAccountingTypes MQIAccounting;
        public MQC.MQIStatisticsTypes MQIStatistics;
        /// <summary>
        /// GetConnection uses this trimmed value as the pool key.
        /// </summary>
        public String Name;
        public int OutboundPortMax;
        public int OutboundPortMin;
        public MQC.PerformanceEventTypes PerformanceEvent;
        public MQC.PlatformTypes Platform;
        public MQC.QueueAccountingTypes QueueAccounting;
        public String QueueManagerDescription;
        public String QueueManagerIdentifier;
        public MQC.QueueMonitoringTypes QueueMonitoring;
        public MQC.QueueStatisticsTypes QueueStatistics;
        public int ReceiveTimeout;
        public int ReceiveTimeoutMin;
        public MQC.ReceiveTimeoutTypeTypes ReceiveTimeoutType;
        public MQC.RemoteEventTypes RemoteEvent;
        public String RepositoryName;
        public String RepositoryNameList;
        /// <summary>
        /// This field holds an enum value cast from an integer, not a queue manager name string.
        /// </summary>
        public MQC.SharedQQmgrNameTypes SharedQueueQueueManagerName;
        /// <summary>
        /// SSLCRLNamelist, SSLCryptoHardware and SSLKeyRepository have no property read. Only their
        /// cases in the parameter loop fill them, so they stay null if those codes are not
        /// returned.
        /// </summary>
        public String SSLCRLNamelist;
        public String SSLCryptoHardware;
        public MQC.SSLEventTypes SSLEvent;
        public MQC.SSLFipsTypes SSLFips;
        public String SSLKeyRepository;
        public int SSLKeyResetCount;
        public MQC.StartStopEventTypes StartStopEvent;
        public int StatisticsInterval;
        public MQC.SyncpointTypes SyncPointAvailability;
        public String TCPName;
        public MQC.TCPStackTypeTypes TCPStackType;
        public MQC.TraceRouteRecordingTypes TraceRouteRecording;
        public String TransmissionQueueName;
        public int TriggerInterval;
        /// <summary>
        /// Scope is filled only by the parameter loop, under MQC.MQCACF_COMMAND_SCOPE.
        /// </summary>
        public String Scope;
        /// <summary>
        /// ConfigurationEvent and the four fields after it are filled only by the parameter loop.
        /// Any of them whose code is missing from the response keeps its type's default.
        /// </summary>
        public MQC.ConfigurationEventTypes ConfigurationEvent;
        public MQC.IGQPutAuthorityTypes IGQPutAuthority;
        public String IGQUserId;
        public MQC.IntraGroupQueueingTypes IntraGroupQueueing;
        public int SSLTasks;

        /// <summary>
        /// Reads every setting of an open connection into plain public fields. Each setting is read
        /// in its own try block, so a property the manager or platform cannot supply only leaves
        /// that one field at its default and the rest are still read.
        /// </summary>
        public MQQueueManager(IBM.WMQ.MQQueueManager qmgrconn)
        {
            // A failed read is caught and dropped here. AccountingConnOverride then keeps the
            // enum's zero value.
            try { AccountingConnOverride = (MQC.AccountingConnOverrideTypes)qmgrconn.AccountingConnOverride; }
            catch (Exception e) { e.Message.ToString(); }
            // No read records its failure anywhere, so a caller cannot tell a dropped read from a
            // value that really matched the default.
            try { AccountingInterval = qmgrconn.AccountingInterval; }
            catch (Exception e) { e.Message.ToString(); }
            // An explicit cast from int to an enum never throws, so in each enum read only the
            // property getter itself can fail.
            try { ActivityRecording = (MQC.ActivityRecordingTypes)qmgrconn.ActivityRecording; }
            catch (Exception e) { e.Message.ToString(); }
            try { AdoptNewMCACheck = (MQC.AdoptNewMCACheckTypes)qmgrconn.AdoptNewMCACheck; }
            catch (Exception e) { e.Message.ToString(); }
            try { AdoptNewMCAInterval = qmgrconn.AdoptNewMCAInterval; }
            catch (Exception e) { e.Message.ToString(); }
            try { AdoptNewMCAType = (MQC.AdoptNewMCATypeTypes)qmgrconn.AdoptNewMCAType; }
            catch (Exception e) { e.Message.ToString(); }
            try { AlterationDateTime = qmgrconn.AlterationDateTime; }
            catch (Exception e) { e.Message.ToString(); }
            try { AuthorityEvent = (MQC.AuthorityEventTypes)qmgrconn.AuthorityEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { BeginOptions = qmgrconn.BeginOptions; }
            catch (Exception e) { e.Message.ToString(); }
            try { BridgeEvent = (MQC.BridgeEventTypes)qmgrconn.BridgeEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelAutoDefinition = (MQC.ChannelAutoDefTypes)qmgrconn.ChannelAutoDefinition; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelAutoDefinitionEvent = (MQC.ChannelAutoDefEventTypes)qmgrconn.ChannelAutoDefinitionEvent; }
            catch (Exception e) { e.Message.ToString(); }
            // Trim runs inside the same try. If the property returns null, Trim throws, the
            // exception is caught, and ChannelAutoDefinitionExit stays null rather than empty.
            try { ChannelAutoDefinitionExit = qmgrconn.ChannelAutoDefinitionExit.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelEvent = (MQC.ChannelEventTypes)qmgrconn.ChannelEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelInitiatorAdapters = qmgrconn.ChannelInitiatorAdapters; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelInitiatorControl = (MQC.ChannelInitiatorControlTypes)qmgrconn.ChannelInitiatorControl; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelInitiatorDispatchers = qmgrconn.ChannelInitiatorDispatchers; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelInitiatorTraceAutoStart = (MQC.ChannelInitiatorTraceAutoStartTypes)qmgrconn.ChannelInitiatorTraceAutoStart; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelInitiatorTraceTableSize = qmgrconn.ChannelInitiatorTraceTableSize; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelMonitoring = (MQC.ChannelMonitoringTypes)qmgrconn.ChannelMonitoring; }
            catch (Exception e) { e.Message.ToString(); }
            try { ChannelStatistics = (MQC.ChannelStatisticsTypes)qmgrconn.ChannelStatistics; }
            catch (Exception e) { e.Message.ToString(); }
            // This value is copied as the raw integer, with no enum cast.
            try { CharacterSet = qmgrconn.CharacterSet; }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterSenderMonitoring = (MQC.ChannelMonitoringTypes)qmgrconn.ClusterSenderMonitoring; }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterSenderStatistics = (MQC.ChannelStatisticsTypes)qmgrconn.ClusterSenderStatistics; }
            catch (Exception e) { e.Message.ToString(); }
            // Trim drops only leading and trailing white space. For example, "  EXIT  " becomes
            // "EXIT", and an all-blank value becomes the empty string, not null. Empty therefore
            // means a blank value was read, and null means the read failed or returned null.
            try { ClusterWorkLoadData = qmgrconn.ClusterWorkLoadData.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterWorkLoadExit = qmgrconn.ClusterWorkLoadExit.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterWorkLoadLength = qmgrconn.ClusterWorkLoadLength; }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterWorkLoadMRU = qmgrconn.ClusterWorkLoadMRU; }
            catch (Exception e) { e.Message.ToString(); }
            try { ClusterWorkLoadUseQ = (MQC.ClusterWorkloadUseQueueTypes)qmgrconn.ClusterWorkLoadUseQ; }
            catch (Exception e) { e.Message.ToString(); }
            try { CodedCharSetId = qmgrconn.CodedCharSetId; }
            catch (Exception e) { e.Message.ToString(); }
            try { CommandEvent = (MQC.CommandEventTypes)qmgrconn.CommandEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { CommandInputQueueName = qmgrconn.CommandInputQueueName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { CommandLevel = qmgrconn.CommandLevel; }
            catch (Exception e) { e.Message.ToString(); }
            try { CommandServer = (MQC.CommandServerControlTypes)qmgrconn.CommandServer; }
            catch (Exception e) { e.Message.ToString(); }
            try { CreationDateTime = qmgrconn.CreationDateTime; }
            catch (Exception e) { e.Message.ToString(); }
            // The source property is DeadLetterQueueName, but the field it fills is named
            // DeadLetterQueue.
            try { DeadLetterQueue = qmgrconn.DeadLetterQueueName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { DefaultTranmissionQueueName = qmgrconn.DefaultTranmissionQueueName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { DistributionListCapable = qmgrconn.DistributionListCapable; }
            catch (Exception e) { e.Message.ToString(); }
            try { DNSGroup = qmgrconn.DNSGroup.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { DNSWLM = (MQC.DNSWLMTypes)qmgrconn.DNSWLM; }
            catch (Exception e) { e.Message.ToString(); }
            try { ExpiryInterval = qmgrconn.ExpiryInterval; }
            catch (Exception e) { e.Message.ToString(); }
            try { InhibitEvent = (MQC.InhibitEventTypes)qmgrconn.InhibitEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { IPAddressVersion = (MQC.IPAddressVersionTypes)qmgrconn.IPAddressVersion; }
            catch (Exception e) { e.Message.ToString(); }
            // This bool is copied as is. If the read fails, the field stays false, the same as a
            // real server binding.
            try { IsClient = qmgrconn.IsClient; }
            catch (Exception e) { e.Message.ToString(); }
            try { IsConnected = qmgrconn.IsConnected; }
            catch (Exception e) { e.Message.ToString(); }
            try { KeepAlive = (MQC.TCPKeepAliveTypes)qmgrconn.KeepAlive; }
            catch (Exception e) { e.Message.ToString(); }
            try { ListenerTimer = qmgrconn.ListenerTimer; }
            catch (Exception e) { e.Message.ToString(); }
            try { LocalEvent = (MQC.LocalEventTypes)qmgrconn.LocalEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { LoggerEvent = (MQC.LoggerEventTypes)qmgrconn.LoggerEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { LU62ARMSuffix = qmgrconn.LU62ARMSuffix.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { LUGroupName = qmgrconn.LUGroupName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { LUName = qmgrconn.LUName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            // This value can be replaced later by the parameter loop below. Code 100 there also
            // writes MaximumActiveChannels, and the loop runs after this line, so a returned
            // parameter wins.
            try { MaximumActiveChannels = qmgrconn.MaximumActiveChannels; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumCurrentChannels = qmgrconn.MaximumCurrentChannels; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumHandles = qmgrconn.MaximumHandles; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumLU62Channels = qmgrconn.MaximumLU62Channels; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumMessageLength = qmgrconn.MaximumMessageLength; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumPriority = qmgrconn.MaximumPriority; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumTCPChannels = qmgrconn.MaximumTCPChannels; }
            catch (Exception e) { e.Message.ToString(); }
            try { MaximumUncommittedMessages = qmgrconn.MaximumUncommittedMessages; }
            catch (Exception e) { e.Message.ToString(); }
            try { MQIAccounting = (MQC.MQIAccountingTypes)qmgrconn.MQIAccounting; }
            catch (Exception e) { e.Message.ToString(); }
            try { MQIStatistics = (MQC.MQIStatisticsTypes)qmgrconn.MQIStatistics; }
            catch (Exception e) { e.Message.ToString(); }
            // GetConnection looks up the pool by this Name. If this read fails, Name stays null
            // and that lookup runs with null.
            try { Name = qmgrconn.Name.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { OutboundPortMax = qmgrconn.OutboundPortMax; }
            catch (Exception e) { e.Message.ToString(); }
            try { OutboundPortMin = qmgrconn.OutboundPortMin; }
            catch (Exception e) { e.Message.ToString(); }
            try { PerformanceEvent = (MQC.PerformanceEventTypes)qmgrconn.PerformanceEvent; }
            catch (Exception e) { e.Message.ToString(); }
            // Platform is copied as the raw integer cast to MQC.PlatformTypes. A value with no
            // named member is still stored and prints as its number.
            try { Platform = (MQC.PlatformTypes)qmgrconn.Platform; }
            catch (Exception e) { e.Message.ToString(); }
            try { QueueAccounting = (MQC.QueueAccountingTypes)qmgrconn.QueueAccounting; }
            catch (Exception e) { e.Message.ToString(); }
            try { QueueManagerDescription = qmgrconn.QueueManagerDescription.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { QueueManagerIdentifier = qmgrconn.QueueManagerIdentifier.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { QueueMonitoring = (MQC.QueueMonitoringTypes)qmgrconn.QueueMonitoring; }
            catch (Exception e) { e.Message.ToString(); }
            try { QueueStatistics = (MQC.QueueStatisticsTypes)qmgrconn.QueueStatistics; }
            catch (Exception e) { e.Message.ToString(); }
            try { ReceiveTimeout = qmgrconn.ReceiveTimeout; }
            catch (Exception e) { e.Message.ToString(); }
            try { ReceiveTimeoutMin = qmgrconn.ReceiveTimeoutMin; }
            catch (Exception e) { e.Message.ToString(); }
            try { ReceiveTimeoutType = (MQC.ReceiveTimeoutTypeTypes)qmgrconn.ReceiveTimeoutType; }
            catch (Exception e) { e.Message.ToString(); }
            try { RemoteEvent = (MQC.RemoteEventTypes)qmgrconn.RemoteEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { RepositoryName = qmgrconn.RepositoryName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { RepositoryNameList = qmgrconn.RepositoryNameList.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            // The connection returns an integer here, which is cast to MQC.SharedQQmgrNameTypes.
            // No string name is involved.
            try { SharedQueueQueueManagerName = (MQC.SharedQQmgrNameTypes)qmgrconn.SharedQueueQueueManagerName; }
            catch (Exception e) { e.Message.ToString(); }
            try { SSLEvent = (MQC.SSLEventTypes)qmgrconn.SSLEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { SSLFips = (MQC.SSLFipsTypes)qmgrconn.SSLFips; }
            catch (Exception e) { e.Message.ToString(); }
            try { SSLKeyResetCount = qmgrconn.SSLKeyResetCount; }
            catch (Exception e) { e.Message.ToString(); }
            try { StartStopEvent = (MQC.StartStopEventTypes)qmgrconn.StartStopEvent; }
            catch (Exception e) { e.Message.ToString(); }
            try { StatisticsInterval = qmgrconn.StatisticsInterval; }
            catch (Exception e) { e.Message.ToString(); }
            try { SyncPointAvailability = (MQC.SyncpointTypes)qmgrconn.SyncPointAvailability; }
            catch (Exception e) { e.Message.ToString(); }
            try { TCPName = qmgrconn.TCPName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            try { TCPStackType = (MQC.TCPStackTypeTypes)qmgrconn.TCPStackType; }
            catch (Exception e) { e.Message.ToString(); }
            try { TraceRouteRecording = (MQC.TraceRouteRecordingTypes)qmgrconn.TraceRouteRecording; }
            catch (Exception e) { e.Message.ToString(); }
            try { TransmissionQueueName = qmgrconn.TransmissionQueueName.Trim(); }
            catch (Exception e) { e.Message.ToString(); }
            // This is the last property read. Everything after it runs outside any try/catch, so a
            // failure from this point on reaches the caller.
            try { TriggerInterval = qmgrconn.TriggerInterval; }
            catch (Exception e) { e.Message.ToString(); }

            // The settings below have no matching property on the connection, so they are asked of
            // the manager through a second channel over the same connection object.
            PCFMessageAgent agent = new PCFMessageAgent();
            // The agent reuses qmgrconn and does not open a new one. No try block guards this
            // step, so a failure from here on leaves the constructor with an exception, unlike the
            // property reads above.
            agent.Connect(qmgrconn);

            // One inquire request for the whole queue manager. It carries a single integer-list
            // parameter, ALL_ATTRS, under code 1001.
            PCFMessage request = new PCFMessage(MQC.MQCMD_INQUIRE_Q_MGR);
            // ALL_ATTRS is a static field, so its initializer has already run before any instance
            // is built.
            request.AddParameter(1001, ALL_ATTRS);

            // Only the first response is read. Any further responses in the array are ignored.
            PCFMessage[] responses;
            // The finally block disconnects the agent whether Send returns or throws. A thrown
            // exception still leaves the constructor, but only after the disconnect has run.
            try { responses = agent.Send(request, true); }
            finally { agent.Disconnect(); }
            // If Send returns an empty array, this index throws IndexOutOfRangeException. The
            // constructor then fails even though every property read has already finished.
            PCFParameter[] parms = responses[0].GetParameters();

            // The agent is disconnected before the parameters are parsed. Parsing works only on
            // the array already copied out by GetParameters.

            // Parameters may come in any order and any number. Each one is matched by its code
            // alone. A code that appears twice overwrites the earlier value, and a code that is
            // missing leaves its field at its default.
            foreach (PCFParameter p in parms)
            {
                // String settings use codes in the 2000s and 3000s, and integer settings use codes
                // below 200. Each string value is taken with ToString and Trim. Each integer value
                // is unboxed with a direct (int) cast, so a non-int value would throw here.
                switch (p.Parameter)
                {
                    // If GetValue returns null, ToString throws inside the loop. Nothing here
                    // catches it, so a single null string parameter aborts the constructor.
                    case 2049:
                        SSLKeyRepository = p.GetValue().ToString().Trim();
                        break;
                    case 2050:
                        SSLCRLNamelist = p.GetValue().ToString().Trim();
                        break;
                    case 2051:
                        SSLCryptoHardware = p.GetValue().ToString().Trim();
                        break;
                    // A case label may be a named MQC constant or a bare number, and both must be
                    // compile-time constants. If two labels resolve to the same value, the switch
                    // does not compile.
                    case MQC.MQCACF_COMMAND_SCOPE:
                        Scope = p.GetValue().ToString().Trim();
                        break;
                    // The value is trimmed before it is stored, so a blank-padded identifier is
                    // saved without its padding.
                    case 2041:
                        IGQUserId = p.GetValue().ToString().Trim();
                        break;
                    case 51:
                        // The enum cast does not check range. An integer with no named member is
                        // still stored, and it prints as the bare number.
                        ConfigurationEvent = (MQC.ConfigurationEventTypes)(int)p.GetValue();
                        break;
                    // A direct (int) unbox of the parameter value, then an unchecked cast to the
                    // MQC enum.
                    case 65:
                        IGQPutAuthority = (MQC.IGQPutAuthorityTypes)(int)p.GetValue();
                        break;
                    // Same pattern as the case above: unbox to int, then cast to the enum with no
                    // range check.
                    case 64:
                        IntraGroupQueueing = (MQC.IntraGroupQueueingTypes)(int)p.GetValue();
                        break;
                    case MQC.MQIA_ACTIVE_CHANNELS:
                        // This overwrites the value read from the MaximumActiveChannels property
                        // earlier in the constructor.
                        MaximumActiveChannels = (int)p.GetValue();
                        break;
                    // A direct (int) unbox with no enum cast. If the value is not a boxed int, it
                    // throws InvalidCastException.
                    case 69:
                        SSLTasks = (int)p.GetValue();
                        break;
                    // Any code not listed is ignored, so a new field needs both a case here and a
                    // label case in GetPropertyDescription.
                    default:
                        // Every code that has no case falls here and is dropped without any
                        // record.
                        break;
                }
            }
        }

        #region utilities

        /// <summary>
        /// Holds the single code sent as the request's parameter. It is static and shared by all
        /// instances, so changing it changes every later request.
        /// </summary>
        private static int[] ALL_ATTRS = { MQC.MQIACF_ALL };

        /// <summary>
        /// Maps a numeric attribute code to a readable label. It is static, so it needs no
        /// connection. Several codes here match the cases in the constructor's parameter loop, for
        /// example 2049, 51 and 100. Keep both switches in step when a code is added.
        /// </summary>
        public static String GetPropertyDescription(int propertyid)
        {
            // Each case returns at once, so no case falls through and no case reaches another.
            switch (propertyid)
            {
                // Named constants and bare numbers share this switch. Two labels with the same
                // value would not compile, so the same code cannot be mapped to two labels.
                case MQC.MQIA_CODED_CHAR_SET_ID: return LABEL_CODEDCHARSETID;
                case 99: return LABEL_COMMANDEVENT;
                case MQC.MQIA_MAX_HANDLES: return LABEL_MAXHANDLES;
                case MQC.MQIA_MAX_MSG_LENGTH: return LABEL_MAXMSGLENGTH;
                case 2014: return LABEL_DESCR;

                // The cases are not in numeric order. Lookup depends only on the value, so a new
                // case can go anywhere in the switch.
                case 136: return LABEL_ACCOUNTINGCONNOVERRIDE;
                case 135: return LABEL_ACCOUNTINGINTERVAL;
                case 138: return LABEL_ACTIVITYRECORDING;
                case 102: return LABEL_ADOPTNEWMCACHECK;
                case 103: return LABEL_ADOPTNEWMCATYPE;
                case 47: return LABEL_AUTHORITYEVENT;
                case 74: return LABEL_BRIDGEEVENT;
                case 55: return LABEL_CHANNELAUTODEF;
                case 56: return LABEL_CHANNELAUTODEFEVENT;
                case 2026: return LABEL_CHANNELAUTODEFEXIT;
                case 73: return LABEL_CHANNELEVENT;
                case 101: return LABEL_CHINITADAPTERS;
                case 119: return LABEL_CHINITCONTROL;
                case 105: return LABEL_CHINITDISPATCHERS;
                case 117: return LABEL_CHINITTRACEAUTOSTART;
                case 118: return LABEL_CHINITTRACETABLESIZE;
                // This uses the MQC constant instead of a bare number. Its numeric value comes
                // from the library, not from this file.
                case MQC.MQIA_MONITORING_CHANNEL: return LABEL_CHANNELMONITORING;
                case MQC.MQIA_STATISTICS_CHANNEL: return LABEL_CHANNELSTATISTICS;
                case 124: return LABEL_MONITORINGAUTOCLUSSDR;
                case 130: return LABEL_STATISTICSAUTOCLUSSDR;
                case 2034: return LABEL_CLUSTERWORKLOADDATA;
                case 2033: return LABEL_CLUSTERWORKLOADEXIT;
                case 58: return LABEL_CLUSTERWORKLOADLENGTH;
                case 97: return LABEL_CLUSTERWORKLOADCHANNELS;
                case MQC.MQIA_CLWL_USEQ: return LABEL_CLUSTERWORKLOADUSEQ;
                // Code 51 is parsed into ConfigurationEvent in the constructor, and this label is
                // its display name.
                case 51: return LABEL_CONFIGEVENT;
                case 120: return LABEL_COMMANDSERVERCONTROL;
                case 2006: return LABEL_DLQNAME;
                case 2025: return LABEL_DEFXMITQNAME;
                case 2071: return LABEL_DNSGROUP;
                case 106: return LABEL_DNSWLM;
                case 39: return LABEL_EXPIRYINTERVAL;
                case 65: return LABEL_PUTAUTHORITY;
                case 2041: return LABEL_IGQUSERID;
                case 48: return LABEL_INHIBITEVENT;
                case 64: return LABEL_INTRAGROUPQUEUEING;
                case 93: return LABEL_IPADDRESSVERSION;
                case 107: return LABEL_LISTENERTIMER;
                case 49: return LABEL_LOCALEVENT;
                case 94: return LABEL_LOGGEREVENT;
                case 2072: return LABEL_LUGROUPNAME;
                case 2073: return LABEL_LUNAME;
                case 2074: return LABEL_LU62ARMSUFFIX;
                case 108: return LABEL_LU62CHANNELS;
                // This is the same constant as the parameter loop case that overwrites
                // MaximumActiveChannels, so the two switches stay matched for this code.
                case MQC.MQIA_ACTIVE_CHANNELS: return LABEL_ACTIVECHANNELS;
                case 109: return LABEL_MAXCHANNELS;
                case MQC.MQIA_MAX_UNCOMMITTED_MSGS: return LABEL_MAXUNCOMMITTEDMSGS;
                case 133: return LABEL_MQIACCOUNTING;
                case 127: return LABEL_MQISTATISTICS;
                case 140: return LABEL_OUTBOUNDPORTMAX;
                case 110: return LABEL_OUTBOUNDPORTMIN;
                case 53: return LABEL_PERFORMANCEEVENT;
                case MQC.MQIA_ACCOUNTING_Q: return LABEL_ACCOUNTINGQ;
                case MQC.MQIA_MONITORING_Q: return LABEL_MONITORINGQ;
                case MQC.MQIA_STATISTICS_Q: return LABEL_STATISTICSQ;
                case 111: return LABEL_RECEIVETIMEOUT;
                case 113: return LABEL_RECEIVETIMEOUTMIN;
                case 112: return LABEL_RECEIVETIMEOUTTYPE;
                case 50: return LABEL_REMOTEEVENT;
                case 2035: return LABEL_REPOSITORYNAME;
                case 2036: return LABEL_REPOSITORYNAMELIST;
                case 77: return LABEL_SHAREDQQMGRNAME;
                case 2050: return LABEL_SSLCRLNAMELIST;
                case 2051: return LABEL_SSLCRYPTOHARDWARE;
                case 75: return LABEL_SSLEVENT;
                case 92: return LABEL_SSLFIPSREQUIRED;
                case 2049: return LABEL_SSLKEYREPOSITORY;
                case 76: return LABEL_SSLRESETCOUNT;
                case 69: return LABEL_SSLTASKS;
                case 52: return LABEL_STARTSTOPEVENT;
                case 131: return LABEL_STATISTICSINTERVAL;
                case 114: return LABEL_TCPCHANNELS;
                case 115: return LABEL_KEEPALIVE;
                case 2075: return LABEL_TCPNAME;
                case 116: return LABEL_TCPSTACKTYPE;
                case 137: return LABEL_TRACEROUTERECORDING;
                case MQC.MQIA_TRIGGER_INTERVAL: return LABEL_TRIGGERINTERVAL;
                // Code 3080 is stored in the Scope field, but its label here is
                // LABEL_COMMANDSCOPE, not LABEL_SCOPE.
                case MQC.MQCACF_COMMAND_SCOPE: return LABEL_COMMANDSCOPE;

                // An unknown code never yields null or an exception. It returns the number as
                // text, for example 9999 gives "9999".
                default:
                    // The fallback is culture-formatted by int.ToString. A negative code such as
                    // -5 gives "-5".
                    return propertyid.ToString();
            }
        }

        /// <summary>
        /// Gets a pooled connection keyed by the Name read in the constructor. The parent cmdlet is
        /// passed on to the pool. It is virtual, so a subclass can supply its connection another
        /// way.
        /// </summary>
        public virtual IBM.WMQ.MQQueueManager GetConnection(Cmdlet parent)
        {
            // The constructor keeps no reference to qmgrconn, so the pool is the only way this
            // object can reach a live connection again.
            return ConnectionPool.GetConnectionPool().GetConnectionFromPool(parent, Name);
        }

        #endregion
    }
}
