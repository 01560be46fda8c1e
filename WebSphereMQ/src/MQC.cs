/*
 * Collects the named values used by the WebSphereMQ types into enums nested in one class.
 * Properties such as MQAliasQueue.InhibitGet can then be typed and shown by name while still
 * casting to the integer the IBM MQ library works with. Most members take their value from a CMQC
 * or CMQCFC constant; some are plain literals. Every enum here has int as its underlying type, so
 * a cast in either direction is direct, and an int that matches no member still casts without
 * error and shows as a bare number.
 */
using System;
using System.Collections;
using System.Management;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;


namespace WebSphereMQ
{
	/// <summary>
	/// Because this class derives from IBM.WMQ.MQC, the name MQC inside the WebSphereMQ namespace
	/// resolves to it. Static members of the library class can still be reached through the same
	/// name, so library constants and these enums share one prefix.
	/// </summary>
	public class MQC : IBM.WMQ.MQC
	{
		/// <summary>
		/// The class declares no instance fields, so an instance created here carries nothing of
		/// its own.
		/// </summary>
		public MQC()
		{
		}

		/// <summary>
		/// Only MQMON_OFF and MQMON_ON are members. A Low, Medium or High level from the monitoring
		/// enums, cast into this type, has no name.
		/// </summary>
		public enum AccountingConnOverrideTypes
		{
			Disabled	= CMQC.MQMON_OFF,
			Enabled		= CMQC.MQMON_ON
		}

		public enum ActivityRecordingTypes
		{
			Disabled	= CMQC.MQRECORDING_DISABLED,
			Queue		= CMQC.MQRECORDING_Q,
			Message		= CMQC.MQRECORDING_MSG
		}

		public enum AdoptNewMCACheckTypes
		{
			QmgrName		= CMQCFC.MQADOPT_CHECK_Q_MGR_NAME,
			NetworkAddress	= CMQCFC.MQADOPT_CHECK_NET_ADDRESS,
			All				= CMQCFC.MQADOPT_CHECK_ALL,
			None			= CMQCFC.MQADOPT_CHECK_NONE
		}

		/// <summary>
		/// Unlike AdoptNewMCACheckTypes above, these are the literals 0 and 1 rather than CMQCFC
		/// constants. An unset field therefore reads as None.
		/// </summary>
		public enum AdoptNewMCATypeTypes
		{
			None			= 0,
			All				= 1
		}

		/// <summary>
		/// i5OS is the one literal in this list; the rest come from CMQC. An application type that
		/// matches none of them still casts and prints as a number.
		/// </summary>
		public enum ApplicationTypeTypes
		{
			i5OS			= 8,
			OS2				= CMQC.MQAT_OS2,
			DOS				= CMQC.MQAT_DOS,
			Windows			= CMQC.MQAT_WINDOWS,
			WindowsNT		= CMQC.MQAT_WINDOWS_NT,
			UNIX			= CMQC.MQAT_UNIX,
			AIX				= CMQC.MQAT_AIX,
			CICS			= CMQC.MQAT_CICS,
			MVS				= CMQC.MQAT_MVS
		}

		/// <summary>
		/// This enum and the other two-state event switches (Bridge, ChannelAutoDef, Configuration,
		/// Inhibit, Local, Logger, Performance, Remote, SSL, StartStop) map to the same
		/// MQEVR_DISABLED and MQEVR_ENABLED values. Their values therefore convert between one
		/// another by a cast through int.
		/// </summary>
		public enum AuthorityEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum BridgeEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum ChannelAutoDefEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum ChannelAutoDefTypes
		{
			Disabled		= CMQC.MQCHAD_DISABLED,
			Enabled			= CMQC.MQCHAD_ENABLED
		}

		/// <summary>
		/// ChannelEventTypes adds Exception, and CommandEventTypes adds NoDisplay, to the MQEVR
		/// pair. Either extra value, cast to a two-state event enum, has no name there.
		/// </summary>
		public enum ChannelEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED,
			Exception		= CMQC.MQEVR_EXCEPTION
		}

		public enum ChannelInitiatorControlTypes
		{
			Manual			= CMQC.MQSVC_CONTROL_MANUAL,
			Qmgr			= CMQC.MQSVC_CONTROL_Q_MGR
		}

		public enum ChannelInitiatorTraceAutoStartTypes
		{
			Yes				= CMQC.MQTRAXSTR_YES,
			No				= CMQC.MQTRAXSTR_NO
		}

		/// <summary>
		/// These are the same CMQCFC constants that ObjectTypes names CurrentChannel, SavedChannel
		/// and ShortChannel, so a member of one casts to the matching member of the other.
		/// </summary>
		public enum ChannelInstanceTypes
		{
			Current			= CMQCFC.MQOT_CURRENT_CHANNEL,
			Saved			= CMQCFC.MQOT_SAVED_CHANNEL,
			Short			= CMQCFC.MQOT_SHORT_CHANNEL
		}

		/// <summary>
		/// Channel monitoring and channel statistics list the same six MQMON levels. None stands
		/// for MQMON_NOT_AVAILABLE, which the cluster-sender enums below leave out.
		/// </summary>
		public enum ChannelMonitoringTypes
		{
			None			= CMQC.MQMON_NOT_AVAILABLE,
			Off				= CMQC.MQMON_OFF,
			Low				= CMQC.MQMON_LOW,
			Medium			= CMQC.MQMON_MEDIUM,
			High			= CMQC.MQMON_HIGH,
			Qmgr			= CMQC.MQMON_Q_MGR
		}

		public enum ChannelStatisticsTypes
		{
			None			= CMQC.MQMON_NOT_AVAILABLE,
			Off				= CMQC.MQMON_OFF,
			Low				= CMQC.MQMON_LOW,
			Medium			= CMQC.MQMON_MEDIUM,
			High			= CMQC.MQMON_HIGH,
			Qmgr			= CMQC.MQMON_Q_MGR
		}

		/// <summary>
		/// The ten CMQCFC channel states have no catch-all member, so any other status value prints
		/// as a number.
		/// </summary>
		public enum ChannelStatusTypes
		{
			Binding			= CMQCFC.MQCHS_BINDING,
			Initializing	= CMQCFC.MQCHS_INITIALIZING,
			Paused			= CMQCFC.MQCHS_PAUSED,
			Requesting		= CMQCFC.MQCHS_REQUESTING,
			Retrying		= CMQCFC.MQCHS_RETRYING,
			Running			= CMQCFC.MQCHS_RUNNING,
			Starting		= CMQCFC.MQCHS_STARTING,
			Stopping		= CMQCFC.MQCHS_STOPPING,
			Inactive		= CMQCFC.MQCHS_INACTIVE,
			Stopped			= CMQCFC.MQCHS_STOPPED
		}

		public enum ChannelStopModeTypes
		{
			Quiesce			= CMQC.MQMODE_QUIESCE,
			Force			= CMQC.MQMODE_FORCE,
			Terminate		= CMQC.MQMODE_TERMINATE
		}

		public enum ChannelTypes
		{
			Sender			= CMQC.MQCHT_SENDER,
			Server			= CMQC.MQCHT_SERVER,
			Receiver		= CMQC.MQCHT_RECEIVER,
			Requester		= CMQC.MQCHT_REQUESTER,
			ServerConnection = CMQC.MQCHT_SVRCONN,
			ClientConnection = CMQC.MQCHT_CLNTCONN,
			ClusterReceiver	= CMQC.MQCHT_CLUSRCVR,
			ClusterSender	= CMQC.MQCHT_CLUSSDR
		}

		public enum ClusterQueueTypeTypes
		{
			Local 			= CMQC.MQCQT_LOCAL_Q,
			Alias 			= CMQC.MQCQT_ALIAS_Q,
			Remote			= CMQC.MQCQT_REMOTE_Q,
			QmgrAlias		= CMQC.MQCQT_Q_MGR_ALIAS
		}

		/// <summary>
		/// Cluster-sender monitoring and statistics list the same five MQMON levels, without the
		/// MQMON_NOT_AVAILABLE value the channel enums call None.
		/// </summary>
		public enum ClusterSenderMonitoringTypes
		{
			Qmgr			= CMQC.MQMON_Q_MGR,
			Off				= CMQC.MQMON_OFF,
			Low				= CMQC.MQMON_LOW,
			Medium			= CMQC.MQMON_MEDIUM,
			High			= CMQC.MQMON_HIGH
		}

		public enum ClusterSenderStatisticsTypes
		{
			Off				= CMQC.MQMON_OFF,
			Low				= CMQC.MQMON_LOW,
			Medium			= CMQC.MQMON_MEDIUM,
			High			= CMQC.MQMON_HIGH,
			Qmgr			= CMQC.MQMON_Q_MGR
		}

		public enum ClusterWorkloadUseQueueTypes
		{
			Any				= CMQC.MQCLWL_USEQ_ANY,
			AsQmgr			= CMQC.MQCLWL_USEQ_AS_Q_MGR,
			Local			= CMQC.MQCLWL_USEQ_LOCAL
		}

		public enum CommandEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED,
			NoDisplay		= CMQC.MQEVR_NO_DISPLAY
		}

		public enum CommandServerControlTypes
		{
			Manual			= CMQC.MQSVC_CONTROL_MANUAL,
			Qmgr			= CMQC.MQSVC_CONTROL_Q_MGR
		}

		public enum ConfigurationEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		/// <summary>
		/// Both values are literal numbers, whereas QueueStatusTypes takes its members from CMQCFC.
		/// </summary>
		public enum ConnectionInfoTypes
		{
			Connection		= 1111,
			Handle			= 1112
		}

		/// <summary>
		/// Standard is MQCNO_NONE, and each other member names one binding option. Because the enum
		/// has no Flags attribute, an option value that combines bits prints as a number, not as a
		/// list of names.
		/// </summary>
		public enum ConnectionOptionTypes
		{
			Standard		= CMQC.MQCNO_NONE,
			Fastpath		= CMQC.MQCNO_FASTPATH_BINDING,
			Shared			= CMQC.MQCNO_SHARED_BINDING,
			Isolated		= CMQC.MQCNO_ISOLATED_BINDING
		}

		public enum DNSWLMTypes
		{
			Yes				= CMQCFC.MQDNSWLM_YES,
			No				= CMQCFC.MQDNSWLM_NO
		}

		public enum DataConversionTypes
		{
			None			= CMQC.MQCDC_NO_SENDER_CONVERSION,
			Sender			= CMQC.MQCDC_SENDER_CONVERSION
		}

		public enum DefPutResponseTypes
		{
			AsParent		= CMQC.MQPRT_RESPONSE_AS_PARENT,
			Async			= CMQC.MQPRT_ASYNC_RESPONSE,
			Sync			= CMQC.MQPRT_SYNC_RESPONSE
		}

		public enum DefaultBindTypes
		{
			OnOpen			= CMQC.MQBND_BIND_ON_OPEN,
			NotFixed		= CMQC.MQBND_BIND_NOT_FIXED
		}

		public enum DefaultInputOpenOptionTypes
		{
			Shared			= CMQC.MQOO_INPUT_SHARED,
			Exclusive		= CMQC.MQOO_INPUT_EXCLUSIVE
		}

		public enum DefaultMessagePersistenceTypes
		{
			NotPersistent	= CMQC.MQPER_NOT_PERSISTENT,
			Persistent		= CMQC.MQPER_PERSISTENT
		}

		/// <summary>
		/// SharedDynamic comes from CMQCFC, while the other three come from CMQC.
		/// </summary>
		public enum DefinitionTypes
		{
			Predefined		= CMQC.MQQDT_PREDEFINED,
			PermanentDynamic= CMQC.MQQDT_PERMANENT_DYNAMIC,
			TemporaryDynamic= CMQC.MQQDT_TEMPORARY_DYNAMIC,
			SharedDynamic	= CMQCFC.MQQDT_SHARED_DYNAMIC
		}

		public enum DistListsTypes
		{
			Supported		= CMQC.MQDL_SUPPORTED,
			NotSupported	= CMQC.MQDL_NOT_SUPPORTED
		}

		public enum DurableSubscriptionTypes
		{
			AsParent		= CMQC.MQSUB_DURABLE_AS_PARENT,
			Allowed 		= CMQC.MQSUB_DURABLE_ALLOWED,
			Inhibited 		= CMQC.MQSUB_DURABLE_INHIBITED
		}

		/// <summary>
		/// With Active as 1 and Inactive as 0, default(HandleStateTypes) is Inactive. That is what
		/// MQQueueHandleStatus.HandleState holds until it is set.
		/// </summary>
		public enum HandleStateTypes
		{
			Active 			= 1,
			Inactive		= 0
		}

		public enum HardenGetBackoutTypes
		{
			NotHardened		= CMQC.MQQA_BACKOUT_NOT_HARDENED,
			Hardened		= CMQC.MQQA_BACKOUT_HARDENED
		}

		/// <summary>
		/// Literals 0 and 8; an unset field reads as None.
		/// </summary>
		public enum HeaderCompressionTypes
		{
			None			= 0,
			System			= 8
		}

		public enum IGQPutAuthorityTypes
		{
			Default			= CMQC.MQIGQPA_DEFAULT,
			Context			= CMQC.MQIGQPA_CONTEXT,
			IGQUser			= CMQC.MQIGQPA_ONLY_IGQ,
			AlternateOrIGQ	= CMQC.MQIGQPA_ALTERNATE_OR_IGQ
		}

		public enum IPAddressVersionTypes
		{
			IPv4			= CMQCFC.MQIPADDR_IPV4,
			IPv6			= CMQCFC.MQIPADDR_IPV6
		}

		public enum InDoubtStatusTypes
		{
			NotInDoubt		= 0,
			InDoubt			= 1
		}

		public enum InhibitEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum InhibitGetTypes
		{
			Allowed		 	= CMQC.MQQA_GET_ALLOWED,
			Inhibited    	= CMQC.MQQA_GET_INHIBITED
		}

		/// <summary>
		/// These members come from the CMQC MQTA constants. InhibitSubTypes below uses the same
		/// three names but maps them to the literals 0, 1 and 2, so the two enums do not convert
		/// into each other by name.
		/// </summary>
		public enum InhibitPubTypes
		{
			AsParent		= CMQC.MQTA_PUB_AS_PARENT,
			Disabled		= CMQC.MQTA_PUB_INHIBITED,
			Enabled  		= CMQC.MQTA_PUB_ALLOWED
		}

		public enum InhibitPutTypes
		{
			Allowed		 	= CMQC.MQQA_PUT_ALLOWED,
			Inhibited    	= CMQC.MQQA_PUT_INHIBITED
		}

		public enum InhibitSubTypes
		{
			AsParent		= 0,
			Disabled		= 1,
			Enabled  		= 2
		}

		public enum IntraGroupQueueingTypes
		{
			Enabled			= CMQC.MQIGQ_ENABLED,
			Disabled		= CMQC.MQIGQ_DISABLED
		}

		public enum LocalEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum LoggerEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		/// <summary>
		/// Stopped comes from CMQCFC, while Running is the literal 3.
		/// </summary>
		public enum MCAStatusTypes
		{
			Stopped 		= CMQCFC.MQSVC_STATUS_STOPPED,
			Running     	= 3
		}

		public enum MCATypeTypes
		{
			Process 		= CMQC.MQMCAT_PROCESS,
			Thread      	= CMQC.MQMCAT_THREAD
		}

		public enum MQIAccountingTypes
		{
			Off				= CMQC.MQMON_OFF,
			On				= CMQC.MQMON_ON
		}

		public enum MQIStatisticsTypes
		{
			Off				= CMQC.MQMON_OFF,
			On				= CMQC.MQMON_ON
		}

		public enum MasterAdministrationTypes
		{
			No				= 0,
			Yes				= 1
		}

		public enum MessageCompressionTypes
		{
			None			= CMQCFC.MQCOMPRESS_NONE,
			RunLengthEncoding=	CMQCFC.MQCOMPRESS_RLE,
			ZLIBfast		= CMQCFC.MQCOMPRESS_ZLIBFAST,
			ZLIBhigh		= CMQCFC.MQCOMPRESS_ZLIBHIGH,
			Any				= CMQCFC.MQCOMPRESS_ANY
		}

		public enum MsgDeliverySeqType
		{
			Priority		= CMQC.MQMDS_PRIORITY,
			Fifo			= CMQC.MQMDS_FIFO
		}
		public enum MsgDeliveryTypes
		{
			AsParent		= CMQC.MQDLV_AS_PARENT,
			All				= CMQC.MQDLV_ALL,
			AllDurable		= CMQC.MQDLV_ALL_DUR,
			AllAvailable	= CMQC.MQDLV_ALL_AVAIL
		}

		public enum NamelistTypeTypes
		{
			None			= CMQC.MQNT_NONE,
			Queue			= CMQC.MQNT_Q,
			Cluster     	= CMQC.MQNT_CLUSTER,
			AuthInfo  		= CMQC.MQNT_AUTH_INFO
		}

		public enum NonPersistentMessageClassTypes
		{
			Normal			= 0,
			High			= 10
		}

		public enum NonPersistentMessageSpeedTypes
		{
			Normal			= CMQC.MQNPMS_NORMAL,
			Fast 			= CMQC.MQNPMS_FAST
		}

		/// <summary>
		/// Generic object kinds and specific queue and channel kinds sit together in this enum,
		/// drawn from both CMQC and CMQCFC. AliasQueue, LocalQueue and the other specific kinds are
		/// separate members from the generic Queue and Channel.
		/// </summary>
		public enum ObjectTypes
		{
			Queue 			= CMQC.MQOT_Q,
			Topic 			= CMQC.MQOT_TOPIC,
			Namelist		= CMQC.MQOT_NAMELIST,
			Process			= CMQC.MQOT_PROCESS,
			StorageClass    = CMQC.MQOT_STORAGE_CLASS,
			QueueManager	= CMQC.MQOT_Q_MGR,
			Channel			= CMQC.MQOT_CHANNEL,
			AuthenticationInfo= CMQC.MQOT_AUTH_INFO,
			CouplingFacility = CMQC.MQOT_CF_STRUC,
			Listener		= CMQCFC.MQOT_LISTENER,
			Service			= CMQCFC.MQOT_SERVICE,
			AliasQueue 		= CMQC.MQOT_ALIAS_Q,
			ModelQueue 		= CMQC.MQOT_MODEL_Q,
			LocalQueue 		= CMQC.MQOT_LOCAL_Q,
			RemoteQueue		= CMQC.MQOT_REMOTE_Q,
			SenderChannel	= CMQC.MQOT_SENDER_CHANNEL,
			ServerChannel   = CMQC.MQOT_SERVER_CHANNEL,
			RequesterChannel= CMQC.MQOT_REQUESTER_CHANNEL,
			ReceiverChannel = CMQC.MQOT_RECEIVER_CHANNEL,
			CurrentChannel  = CMQCFC.MQOT_CURRENT_CHANNEL,
			SavedChannel    = CMQCFC.MQOT_SAVED_CHANNEL,
			ServerConnectionChannel = CMQC.MQOT_SVRCONN_CHANNEL,
			ClientConnectionChannel = CMQC.MQOT_CLNTCONN_CHANNEL,
			ShortChannel	= CMQCFC.MQOT_SHORT_CHANNEL
		}

		/// <summary>
		/// OpenBrowseTypes and the Inquire, Output and Set variants below all use Yes = 1 and No =
		/// 0. An unset field in MQQueueHandleStatus therefore reads as No.
		/// </summary>
		public enum OpenBrowseTypes
		{
			Yes				= 1,
			No				= 0
		}

		/// <summary>
		/// The literals 0, 1 and 2 are all distinct, and No is 0, so an unset OpenInput reads as
		/// No.
		/// </summary>
		public enum OpenInputTypes
		{
			No				= 0,
			Shared			= 1,
			Exclusive		= 2
		}

		public enum OpenInquireTypes
		{
			Yes				= 1,
			No				= 0
		}
		public enum OpenOutputTypes
		{
			Yes				= 1,
			No				= 0
		}

		public enum OpenSetTypes
		{
			Yes				= 1,
			No				= 0
		}

		public enum PerformanceEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum PlatformTypes
		{
			AIX				= CMQC.MQPL_AIX,
			NonStop			= CMQC.MQPL_NSK,
			i5OS			= CMQC.MQPL_OS400,
			UNIX			= CMQC.MQPL_UNIX,
			OpenVMS			= CMQC.MQPL_VMS,
			Windows			= CMQC.MQPL_WINDOWS_NT,
			zOS				= CMQC.MQPL_MVS
		}

		public enum PropertyControlTypes
		{
			Compat			= CMQC.MQPROP_COMPATIBILITY,
			None			= CMQC.MQPROP_NONE,
			All				= CMQC.MQPROP_ALL,
			Force			= CMQC.MQPROP_FORCE_MQRFH2
		}

		public enum ProxySubscriptionsTypes
		{
			Force			= CMQC.MQTA_PROXY_SUB_FORCE,
			FirstUse		= CMQC.MQTA_PROXY_SUB_FIRSTUSE
		}

		public enum PubOnReq
		{
			Yes				= 1,
			No				= 0
		}

		/// <summary>
		/// The literals 0 to 3 run in declaration order, and None is 0.
		/// </summary>
		public enum PubSubProp
		{
			None			= 0,
			Compat			= 1,
			RFH2			= 2,
			MSgProp			= 3
		}

		/// <summary>
		/// The values 0, 1 and 4 leave gaps, so 2 and 3 cast to unnamed values. All is 0, so an
		/// unset field reads as All.
		/// </summary>
		public enum PubSubScopeTypes
		{
			All				= 0,
			AsParent		= 1,
			Qmgr			= 4
		}

		public enum PutAuthorityTypes
		{
			Default			= CMQC.MQPA_DEFAULT,
			Context			= CMQC.MQPA_CONTEXT
		}

		/// <summary>
		/// This enum and QueueSharingGroupDispositionTypes both take Copy, Group and Qmgr from the
		/// MQQSGD constants. This one adds Private as the literal 4, while the other adds Shared
		/// from MQQSGD_SHARED.
		/// </summary>
		public enum QSGDispositionTypes
		{
			Copy			= CMQC.MQQSGD_COPY,
			Group			= CMQC.MQQSGD_GROUP,
			Private 		= 4,
			Qmgr			= CMQC.MQQSGD_Q_MGR
		}

		/// <summary>
		/// QueueAccountingTypes and QueueStatisticsTypes list the same four MQMON values under the
		/// same names.
		/// </summary>
		public enum QueueAccountingTypes
		{
			Qmgr			= CMQC.MQMON_Q_MGR,
			Off				= CMQC.MQMON_OFF,
			On				= CMQC.MQMON_ON,
			None			= CMQC.MQMON_NOT_AVAILABLE
		}

		public enum QueueMonitoringTypes
		{
			Off				= CMQC.MQMON_OFF,
			None			= CMQC.MQMON_NOT_AVAILABLE,
			Low				= CMQC.MQMON_LOW,
			Medium			= CMQC.MQMON_MEDIUM,
			High			= CMQC.MQMON_HIGH,
			Qmgr			= CMQC.MQMON_Q_MGR
		}

		public enum QueueSharingGroupDispositionTypes
		{
			Qmgr			= CMQC.MQQSGD_Q_MGR,
			Copy			= CMQC.MQQSGD_COPY,
			Shared			= CMQC.MQQSGD_SHARED,
			Group			= CMQC.MQQSGD_GROUP
		}

		public enum QueueStatisticsTypes
		{
			Qmgr			= CMQC.MQMON_Q_MGR,
			Off				= CMQC.MQMON_OFF,
			On				= CMQC.MQMON_ON,
			None			= CMQC.MQMON_NOT_AVAILABLE
		}

		/// <summary>
		/// These members are CMQCFC parameter ids rather than attribute values. MQQueueStatus and
		/// MQQueueHandleStatus each keep one in StatusType.
		/// </summary>
		public enum QueueStatusTypes
		{
			Handle			= CMQCFC.MQIACF_Q_HANDLE,
			Status			= CMQCFC.MQIACF_Q_STATUS,
		}

		/// <summary>
		/// Unknown is the literal 0 and sits beside the CMQC MQQT constants, so a QueueTypes field
		/// that was never set reads as Unknown.
		/// </summary>
		public enum QueueTypes
		{
			Unknown			= 0,
			All				= CMQC.MQQT_ALL,
			Local			= CMQC.MQQT_LOCAL,
			Model			= CMQC.MQQT_MODEL,
			Alias			= CMQC.MQQT_ALIAS,
			Remote			= CMQC.MQQT_REMOTE,
			Cluster			= CMQC.MQQT_CLUSTER
		}

		public enum ReadAheadTypes
		{
			Yes				= CMQC.MQREADA_YES,
			No				= CMQC.MQREADA_NO,
			Disabled		= CMQC.MQREADA_DISABLED
		}

		public enum ReceiveTimeoutTypeTypes
		{
			Multiply		= CMQC.MQRCVTIME_MULTIPLY,
			Add				= CMQC.MQRCVTIME_ADD,
			Equal			= CMQC.MQRCVTIME_EQUAL
		}

		public enum RemoteEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		/// <summary>
		/// Required is 0, so an unset field reads as Required rather than Optional.
		/// </summary>
		public enum SSLClientAuthTypes
		{
			Required		= 0,
			Optional		= 1
		}

		public enum SSLEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum SSLFipsTypes
		{
			No				= 0,
			Yes				= 1
		}

		/// <summary>
		/// There is no member for 0, so a field that was never set, such as MQAliasQueue.Scope,
		/// holds an unnamed 0. GetIntProperties then returns {0} for CMQC.MQIA_SCOPE.
		/// </summary>
		public enum ScopeTypes
		{
			Qmgr			= 1,
			Cell			= 2
		}

		/// <summary>
		/// The literals 0, 1 and 2 leave None as the unset value.
		/// </summary>
		public enum ServiceIntervalEventTypes
		{
			None			= 0,
			High			= 1,
			OK				= 2
		}

		public enum ServiceStatusTypes
		{
			Starting		= CMQCFC.MQSVC_STATUS_STARTING,
			Running			= CMQCFC.MQSVC_STATUS_RUNNING,
			Stopping		= CMQCFC.MQSVC_STATUS_STOPPING
		}

		public enum ServiceTypeTypes
		{
			Command			= CMQC.MQSVC_TYPE_COMMAND,
			Server			= CMQC.MQSVC_TYPE_SERVER
		}

		public enum ShareabilityTypes
		{
			Shareable		= CMQC.MQQA_SHAREABLE,
			NotShareable	= CMQC.MQQA_NOT_SHAREABLE
		}

		/// <summary>
		/// Use is 0, so an unset field reads as Use.
		/// </summary>
		public enum SharedQQmgrNameTypes
		{
			Use				= 0,
			Ignore			= 1
		}

		public enum StartModeTypes
		{
			Manual			= CMQC.MQSVC_CONTROL_MANUAL,
			Qmgr			= CMQC.MQSVC_CONTROL_Q_MGR,
			QmgrStart		= CMQC.MQSVC_CONTROL_Q_MGR_START
		}

		public enum StartStopEventTypes
		{
			Disabled		= CMQC.MQEVR_DISABLED,
			Enabled			= CMQC.MQEVR_ENABLED
		}

		public enum StopRequestedTypes
		{
			NotRequested	= 0,
			Requested		= 1
		}

		public enum SubDestClass
		{
			Managed			= 1,
			Provided		= 2
		}

		public enum SubScope
		{
			All				= CMQC.MQTSCOPE_ALL,
			QMGR			= CMQC.MQTSCOPE_QMGR
		}

		/// <summary>
		/// Every member has an explicit literal value, so the out-of-order listing does not change
		/// any value. Undefined = 0 is what an unset field holds.
		/// </summary>
		public enum SubStateTypes
		{
			ChannelAutoDefinitionExit	= 1200,
			Compressing					= 1800,
			EndOfBatch					= 100,
			SSLHandshaking				= 1300,
			Heartbeating				= 600,
			MQGET						= 1600,
			MQICall						= 1700,
			MQPUT						= 1500,
			MessageRetryExit			= 1100,
			MessageExit					= 1000,
			NameserverRequest			= 1400,
			NetworkConnect				= 1250,
			Undefined					= 0,
			ReceiveExit					= 800,
			NetworkReceive				= 300,
			Resyncing					= 500,
			SecurityExit				= 700,
			SendExit					= 900,
			NetworkSending				= 200,
			Serializing					= 400
		}

		public enum SyncpointTypes
		{
			Available		= 1,
			NotAvailable	= 0
		}

		public enum TCPKeepAliveTypes
		{
			Yes				= CMQCFC.MQTCPKEEP_YES,
			No				= CMQCFC.MQTCPKEEP_NO
		}

		public enum TCPStackTypeTypes
		{
			Single			= CMQCFC.MQTCPSTACK_SINGLE,
			Multiple		= CMQCFC.MQTCPSTACK_MULTIPLE
		}

		/// <summary>
		/// AsParent is -1, so an unset field holds 0, which reads as No rather than AsParent.
		/// </summary>
		public enum TopicDefaultPersistentTypes
		{
			AsParent		= -1,
			Yes 			= 1,
			No				= 0
		}

		public enum TopicTypes
		{
			Local			= CMQC.MQTOPT_LOCAL,
			Cluster			= CMQC.MQTOPT_CLUSTER,
			All				= CMQC.MQTOPT_ALL
		}

		public enum TraceRouteRecordingTypes
		{
			Disabled		= CMQC.MQRECORDING_DISABLED,
			Queue			= CMQC.MQRECORDING_Q,
			Message			= CMQC.MQRECORDING_MSG
		}

		public enum TransmissionProtocolTypes
		{
			LU62			= CMQC.MQXPT_LU62,
			TCP				= CMQC.MQXPT_TCP,
			NetBIOS			= CMQC.MQXPT_NETBIOS,
			SPX				= CMQC.MQXPT_SPX,
			DECNET			= CMQC.MQXPT_DECNET
		}

		public enum TriggerControlTypes
		{
			Off				= CMQC.MQTC_OFF,
			On				= CMQC.MQTC_ON
		}

		public enum TriggerTypeTypes
		{
			None			= CMQC.MQTT_NONE,
			First			= CMQC.MQTT_FIRST,
			Every			= CMQC.MQTT_EVERY,
			Depth			= CMQC.MQTT_DEPTH
		}

		/// <summary>
		/// None is the literal 0, while the other states come from CMQCFC.
		/// </summary>
		public enum UnitOfWorkStateTypes
		{
			None			= 0,
			Active			= CMQCFC.MQUOWST_ACTIVE,
			Prepared		= CMQCFC.MQUOWST_PREPARED,
			Unresolved		= CMQCFC.MQUOWST_UNRESOLVED
		}

		public enum UnitOfWorkTypes
		{
			QueueManager	= CMQCFC.MQUOWT_Q_MGR,
			CICS			= CMQCFC.MQUOWT_CICS,
			RRS				= CMQCFC.MQUOWT_RRS,
			IMS				= CMQCFC.MQUOWT_IMS,
			XA				= CMQCFC.MQUOWT_XA
		}

		public enum UsageTypes
		{
			Normal			= CMQC.MQUS_NORMAL,
			Transmission	= CMQC.MQUS_TRANSMISSION
		}

		public enum VariUser
		{
			Any				= CMQC.MQVU_ANY_USER,
			Fixed			= CMQC.MQVU_FIXED_USER
		}

		public enum WildcardOperationTypes
		{
			Block			= CMQC.MQTA_BLOCK,
			PassThru		= CMQC.MQTA_PASSTHRU
		}

		public enum WildcardSchema
		{
			Char			= CMQC.MQWS_CHAR,
			Topic			= CMQC.MQWS_TOPIC,
			Default			= CMQC.MQWS_DEFAULT
		}

		/// <summary>
		/// Queue integer attribute ids, as the queue classes switch on them.
		/// </summary>
		public enum IntAttribute
		{
			/// <summary>
			/// Several names here differ from the CMQC constant they take. For example,
			/// MQIA_QUEUE_TYPE holds CMQC.MQIA_Q_TYPE and MQIA_QUEUE_ACCOUNTING holds
			/// MQIA_ACCOUNTING_Q, so ToString gives these names, not the library's. The values
			/// match the cases in MQAliasQueue: (int)MQC.IntAttribute.MQIA_DEF_BIND equals
			/// CMQC.MQIA_DEF_BIND.
			/// </summary>
			MQIA_QUEUE_TYPE						= CMQC.MQIA_Q_TYPE,
			MQIA_DEF_PERSISTENCE				= CMQC.MQIA_DEF_PERSISTENCE,
			MQIA_DEF_PRIORITY					= CMQC.MQIA_DEF_PRIORITY,
			MQIA_INHIBIT_PUT_REQUESTS			= CMQC.MQIA_INHIBIT_PUT,
			MQIA_INHIBIT_GET_REQUESTS			= CMQC.MQIA_INHIBIT_GET,
			MQIA_MAX_Q_DEPTH					= CMQC.MQIA_MAX_Q_DEPTH,
			MQIA_MAX_MSG_LENGTH					= CMQC.MQIA_MAX_MSG_LENGTH,
			MQIA_BACKOUT_THRESHOLD				= CMQC.MQIA_BACKOUT_THRESHOLD,
			MQIA_SHAREABILITY					= CMQC.MQIA_SHAREABILITY,
			MQIA_DEF_INPUT_OPEN_OPTION			= CMQC.MQIA_DEF_INPUT_OPEN_OPTION,
			MQIA_HARDEN_GET_BACKOUT				= CMQC.MQIA_HARDEN_GET_BACKOUT,
			MQIA_MSG_DELIVERY_SEQUENCE			= CMQC.MQIA_MSG_DELIVERY_SEQUENCE,
			MQIA_RETENTION_INTERVAL				= CMQC.MQIA_RETENTION_INTERVAL,
			MQIA_DEFINITION_TYPE				= CMQC.MQIA_DEFINITION_TYPE,
			MQIA_USAGE							= CMQC.MQIA_USAGE,
			MQIA_OPEN_INPUT_COUNT				= CMQC.MQIA_OPEN_INPUT_COUNT,
			MQIA_OPEN_OUTPUT_COUNT				= CMQC.MQIA_OPEN_OUTPUT_COUNT,
			MQIA_CURRENT_Q_DEPTH				= CMQC.MQIA_CURRENT_Q_DEPTH,
			MQIA_TRIGGER_CONTROL				= CMQC.MQIA_TRIGGER_CONTROL,
			MQIA_TRIGGER_TYPE					= CMQC.MQIA_TRIGGER_TYPE,
			MQIA_TRIGGER_MSG_PRIORITY			= CMQC.MQIA_TRIGGER_MSG_PRIORITY,
			MQIA_TRIGGER_DEPTH					= CMQC.MQIA_TRIGGER_DEPTH,
			MQIA_SCOPE							= CMQC.MQIA_SCOPE,
			MQIA_Q_DEPTH_HIGH_EVENT				= CMQC.MQIA_Q_DEPTH_HIGH_EVENT,
			MQIA_Q_DEPTH_HIGH_LIMIT				= CMQC.MQIA_Q_DEPTH_HIGH_LIMIT,
			MQIA_Q_DEPTH_LOW_EVENT				= CMQC.MQIA_Q_DEPTH_LOW_EVENT,
			MQIA_Q_DEPTH_LOW_LIMIT				= CMQC.MQIA_Q_DEPTH_LOW_LIMIT,
			MQIA_Q_DEPTH_MAX_EVENT				= CMQC.MQIA_Q_DEPTH_MAX_EVENT,
			MQIA_SERVICE_INTERVAL				= CMQC.MQIA_Q_SERVICE_INTERVAL,
			MQIA_SERVICE_INTERVAL_EVENT			= CMQC.MQIA_Q_SERVICE_INTERVAL_EVENT,
			MQIA_DEF_BIND						= CMQC.MQIA_DEF_BIND,
			MQIA_CLUSTER_WORKLOAD_RANK			= CMQC.MQIA_CLWL_Q_RANK,
			MQIA_CLUSTER_WORKLOAD_PRIORITY		= CMQC.MQIA_CLWL_Q_PRIORITY,
			MQIA_CLWL_USEQ						= CMQC.MQIA_CLWL_USEQ,
			MQIA_QUEUE_ACCOUNTING				= CMQC.MQIA_ACCOUNTING_Q,
			MQIA_QUEUE_MONITORING				= CMQC.MQIA_MONITORING_Q,
			MQIA_QUEUE_STATISTICS				= CMQC.MQIA_STATISTICS_Q,
			MQIA_NPM_CLASS						= CMQC.MQIA_NPM_CLASS,
			MQIA_INDEX_TYPE						= CMQC.MQIA_INDEX_TYPE,
			MQIA_QSG_DISP						= CMQC.MQIA_QSG_DISP,
			MQIA_PAGESET_ID						= CMQC.MQIA_PAGESET_ID,
			MQIA_DEF_READ_AHEAD					= CMQC.MQIA_DEF_READ_AHEAD,
			MQIA_DIST_LISTS						= CMQC.MQIA_DIST_LISTS,
			MQIA_DEF_PUT_RESPONSE_TYPE			= CMQC.MQIA_DEF_PUT_RESPONSE_TYPE,
			MQIA_PROPERTY_CONTROL				= CMQC.MQIA_PROPERTY_CONTROL
		}

		/// <summary>
		/// Queue character attribute ids; none equals an IntAttribute id.
		/// </summary>
		public enum CharAttribute
		{
			/// <summary>
			/// Each name here matches its CMQC constant. MQCA_BASE_Q_NAME, MQCA_CLUSTER_NAME and
			/// MQCA_CLUSTER_NAMELIST are the ids that MQAliasQueue.GetStrProperties answers itself.
			/// </summary>
			MQCA_Q_NAME							= CMQC.MQCA_Q_NAME,
			MQCA_Q_DESC							= CMQC.MQCA_Q_DESC,
			MQCA_PROCESS_NAME					= CMQC.MQCA_PROCESS_NAME,
			MQCA_BACKOUT_REQ_Q_NAME				= CMQC.MQCA_BACKOUT_REQ_Q_NAME,
			MQCA_INITIATION_Q_NAME				= CMQC.MQCA_INITIATION_Q_NAME,
			MQCA_TRIGGER_DATA					= CMQC.MQCA_TRIGGER_DATA,
			MQCA_CLUSTER_NAME					= CMQC.MQCA_CLUSTER_NAME,
			MQCA_CLUSTER_NAMELIST				= CMQC.MQCA_CLUSTER_NAMELIST,
			MQCA_REMOTE_Q_NAME					= CMQC.MQCA_REMOTE_Q_NAME,
			MQCA_REMOTE_Q_MGR_NAME				= CMQC.MQCA_REMOTE_Q_MGR_NAME,
			MQCA_XMIT_Q_NAME					= CMQC.MQCA_XMIT_Q_NAME,
			MQCA_BASE_Q_NAME					= CMQC.MQCA_BASE_Q_NAME,
			MQCA_STORAGE_CLASS					= CMQC.MQCA_STORAGE_CLASS,
			MQCA_CF_STRUC_NAME					= CMQC.MQCA_CF_STRUC_NAME,
			MQCA_TPIPE_NAME						= CMQC.MQCA_TPIPE_NAME
		}
	}

}
