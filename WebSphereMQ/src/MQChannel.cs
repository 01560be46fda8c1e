/*
 * Exposes a channel's attributes, held in plain public fields, through lookups keyed by integer
 * PCF property codes, and maps those codes to readable labels through a static switch. MQChannel
 * answers the attributes shared by channels. MQClusterSenderChannel overrides both getters, checks
 * its own codes first and hands every other code to the base class, so a lookup walks from the
 * most derived switch down to MQChannel. Values always come back as arrays, so single values and
 * lists have one shape; an unknown code gives an empty array from the getters and its number as
 * text from GetPropertyDescription. Nothing here fills the fields, so callers must set them before
 * querying.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	/// <summary>
	/// Channel attributes common to all channel types. Callers read them through integer PCF
	/// property codes via the Get*Properties methods.
	/// </summary>
	public class MQChannel
	{
		/// <summary>
		/// Labels returned by GetPropertyDescription. They are protected so subclasses can refer to
		/// them, and as constants their text is compiled into any code that uses them.
		/// </summary>
		protected const string LABEL_NAME = "name";
        protected const string LABEL_CHANNELTYPE = "channel type";
        protected const string LABEL_BATCHHEARTBEAT = "batch heartbeat interval";
        protected const string LABEL_BATCHINTERVAL = "batch interval";
        protected const string LABEL_BATCHSIZE = "batch size";
        protected const string LABEL_DESCRIPTION = "description";
        protected const string LABEL_CHANNELMONITORING = "channel monitoring";
        protected const string LABEL_CHANNELSTATISTICS = "channel statistics";
        protected const string LABEL_CLUSTERNAME = "cluster name";
        protected const string LABEL_CLUSTERNAMELIST = "cluster namelist";
        protected const string LABEL_CLUSTERWORKLOADPRIORITY = "cluster workload priority";
        protected const string LABEL_CLUSTERWORKLOADRANK = "cluster workload rank";
        protected const string LABEL_CLUSTERWORKLOADWEIGHT = "cluster workload weight";
        protected const string LABEL_SCOPE = "command scope";
        protected const string LABEL_CONNECTIONNAME = "connection name";
        protected const string LABEL_DATACONVERSION = "data conversion";
        protected const string LABEL_DISCONNECTINTERVAL = "disconnect interval";
		protected const string LABEL_HEADERCOMPRESSION = "header compression";
        protected const string LABEL_HEARTBEATINTERVAL = "heartbeat interval";
        protected const string LABEL_KEEPALIVEINTERVAL = "keep alive interval";
        protected const string LABEL_LOCALADDRESS ="local communications address";        
        protected const string LABEL_LONGRETRYCOUNT = "long retry count";
        protected const string LABEL_LONGRETRYINTERVAL = "long retry interval";
        protected const string LABEL_MAXMSGLENGTH = "maximum message length";
        protected const string LABEL_MCANAME = "MCA name";
        protected const string LABEL_MCATYPE = "MCA type";
        protected const string LABEL_MCAUSERID = "MCA user id";
        protected const string LABEL_MESSAGECOMPRESSION = "message compression";
        protected const string LABEL_MODENAME = "mode name";
        protected const string LABEL_MESSAGEEXITNAME = "message exit name";
        protected const string LABEL_MESSAGERETRYCOUNT = "message retry count";
        protected const string LABEL_MESSAGERETRYEXITNAME = "message retry exit name";
        protected const string LABEL_MESSAGERETRYINTERVAL = "message retry interval";
        protected const string LABEL_MESSAGERETRYEXITUSERDATA = "message retry exit user data";
        protected const string LABEL_MESSAGEEXITUSERDATA = "message exit user data";
        protected const string LABEL_NETWORKPRIORITY = "network priority";
        protected const string LABEL_NPMSPEED = "non-persistent message speed";
        protected const string LABEL_PASSWORD = "password";
        protected const string LABEL_PUTAUTHORITY = "put authority";
        protected const string LABEL_QMGRNAME = "queue manager name";
        protected const string LABEL_QUEUESHARINGGROUPDISPOSITION = "queue sharing group disposition";
        protected const string LABEL_RECEIVEEXITNAME = "receive exit name";       
        protected const string LABEL_RECEIVEEXITUSERDATA = "receive exit user data";        
        protected const string LABEL_SECURITYEXITNAME = "security exit name";
        protected const string LABEL_SECURITYEXITUSERDATA = "security exit user data";
        protected const string LABEL_SENDEXITNAME = "send exit name";
        protected const string LABEL_SENDEXITUSERDATA = "send exit user data";
        protected const string LABEL_SEQUENCENUMBERWRAP = "sequence wrap number";
        protected const string LABEL_SHORTRETRYCOUNT = "short retry count";
        protected const string LABEL_SHORTRETRYINTERVAL = "short retry interval";
        protected const string LABEL_SSLCIPHERSPEC = "SSL cipher specification";
        protected const string LABEL_SSLCLIENTAUTH = "SSL client authentication";
        protected const string LABEL_SSLPEERNAME = "SSL peer name";
        protected const string LABEL_TRANSACTIONPROGRAMNAME = "transaction program name";
        protected const string LABEL_TRANSPORTTYPE = "transmission protocol type";
        protected const string LABEL_USERIDENTIFIER = "task user identifier";
        protected const string LABEL_TRANSMISSIONQUEUENAME = "transmission queue name";


		/// <summary>
		/// Public fields with no validation: whatever a caller stores is what the getters later
		/// return.
		/// </summary>
		public MQQueueManager QueueManager;
        public string Name;


        /// <summary>
        /// Stored as the enum and returned by GetIntProperties as its underlying integer, so an
        /// unset field gives the enum's zero value.
        /// </summary>
        public MQC.ChannelTypes ChannelType;
        public string SecurityExitName;
        public string SSLCipherSpec;
        public string SSLPeerName;
        public string MessageExitName;
        public string SendExitName;
        public string ReceiveExitName;
        public MQC.TransmissionProtocolTypes TransmissionProtocolType;
        /// <summary>
        /// An int field that has never been set reads as 0, so a lookup returns {0} rather than an
        /// empty array.
        /// </summary>
        public int MaximumMessageLength;
        /* 3513 */
        public string SecurityExitUserData;
        /* 3514 */
        public string MessageExitUserData;
        /* 3515 */
        public string SendExitUserData;
        public string ReceiveExitUserData;
        public string Description;
        /// <summary>
        /// Unlike the scalar fields this one can hold zero or more values, and GetIntProperties
        /// passes its length straight through to the caller.
        /// </summary>
        public MQC.MessageCompressionTypes[] SupportedDataCompression;
        /*1575*/  public MQC.HeaderCompressionTypes[] SupportedHeaderDataCompression;
        /*1566*/  public int KeepAliveInterval;

		/// <summary>
		/// DateTime.MinValue is also the type's default, so this initializer only makes the unset
		/// value explicit. Neither getter exposes the timestamp.
		/// </summary>
		public DateTime AlterationDateTime = DateTime.MinValue;

        /// <summary>
        /// Maps a PCF property code to a readable label. An unknown code comes back as its number
        /// in text, for example 9999 gives "9999", so the result is never null.
        /// </summary>
        public static string GetPropertyDescription(int propertyid){
            // C# rejects duplicate case values at compile time. Because the codes come from both
            // CMQC and CMQCFC, a new case whose constant shares a value with an existing one will
            // stop the build. A label here does not mean either getter in this file answers the
            // code: the message retry, network priority and put authority codes have labels, but
            // both getters return empty arrays for them.
            switch(propertyid){
                case CMQCFC.MQIACH_BATCH_HB: return  LABEL_BATCHHEARTBEAT;
                case CMQCFC.MQIACH_BATCH_INTERVAL: return  LABEL_BATCHINTERVAL;
                case CMQCFC.MQIACH_BATCH_SIZE: return  LABEL_BATCHSIZE;
                case CMQC.MQIA_MONITORING_CHANNEL: return  LABEL_CHANNELMONITORING;
                case CMQC.MQIA_STATISTICS_CHANNEL: return  LABEL_CHANNELSTATISTICS;
                case CMQCFC.MQIACH_CHANNEL_TYPE: return  LABEL_CHANNELTYPE;
                // The channel name is looked up by a CMQCFC code, while cluster name and namelist
                // use CMQC codes. Each case has to match the constant the getters use, or the
                // label and the value will not line up for the same attribute.
                case CMQCFC.MQCACH_CHANNEL_NAME: return  LABEL_NAME;
                case CMQCFC.MQCACH_DESC: return  LABEL_DESCRIPTION;
                case CMQC.MQCA_CLUSTER_NAME: return  LABEL_CLUSTERNAME;
                case CMQC.MQCA_CLUSTER_NAMELIST: return  LABEL_CLUSTERNAMELIST;
                case CMQCFC.MQIACH_CLWL_CHANNEL_PRIORITY: return  LABEL_CLUSTERWORKLOADPRIORITY;
                case CMQCFC.MQIACH_CLWL_CHANNEL_RANK: return  LABEL_CLUSTERWORKLOADRANK;
                case CMQCFC.MQIACH_CLWL_CHANNEL_WEIGHT: return  LABEL_CLUSTERWORKLOADWEIGHT;
                case CMQCFC.MQCACF_COMMAND_SCOPE: return  LABEL_SCOPE;
                case CMQCFC.MQCACH_CONNECTION_NAME: return  LABEL_CONNECTIONNAME;
                case CMQCFC.MQIACH_DATA_CONVERSION: return  LABEL_DATACONVERSION;
                case CMQCFC.MQIACH_DISC_INTERVAL: return  LABEL_DISCONNECTINTERVAL;
				case CMQCFC.MQIACH_HDR_COMPRESSION: return LABEL_HEADERCOMPRESSION;				
                case CMQCFC.MQIACH_HB_INTERVAL: return  LABEL_HEARTBEATINTERVAL;
                case CMQCFC.MQIACH_KEEP_ALIVE_INTERVAL: return  LABEL_KEEPALIVEINTERVAL;
                case CMQCFC.MQCACH_LOCAL_ADDRESS: return  LABEL_LOCALADDRESS;
                case CMQCFC.MQIACH_LONG_RETRY: return  LABEL_LONGRETRYCOUNT;
                case CMQCFC.MQIACH_LONG_TIMER: return  LABEL_LONGRETRYINTERVAL;
                case CMQCFC.MQIACH_MAX_MSG_LENGTH: return  LABEL_MAXMSGLENGTH;
                case CMQCFC.MQCACH_MCA_NAME: return  LABEL_MCANAME;
                case CMQCFC.MQCACH_MCA_USER_ID: return  LABEL_MCAUSERID;
                case CMQCFC.MQIACH_MCA_TYPE: return  LABEL_MCATYPE;
				case CMQCFC.MQIACH_MSG_COMPRESSION: return LABEL_MESSAGECOMPRESSION;				
                case CMQCFC.MQCACH_MODE_NAME: return  LABEL_MODENAME;
                case CMQCFC.MQCACH_MSG_EXIT_NAME: return  LABEL_MESSAGEEXITNAME;
                case CMQCFC.MQCACH_MR_EXIT_NAME: return  LABEL_MESSAGERETRYEXITNAME;
                case CMQCFC.MQCACH_MR_EXIT_USER_DATA: return  LABEL_MESSAGERETRYEXITUSERDATA;
                case CMQCFC.MQCACH_MSG_EXIT_USER_DATA: return  LABEL_MESSAGEEXITUSERDATA;
                case CMQCFC.MQIACH_MR_COUNT: return  LABEL_MESSAGERETRYCOUNT;
                case CMQCFC.MQIACH_MR_INTERVAL: return  LABEL_MESSAGERETRYINTERVAL;
                case CMQCFC.MQIACH_NETWORK_PRIORITY: return  LABEL_NETWORKPRIORITY;
                case CMQCFC.MQIACH_NPM_SPEED: return  LABEL_NPMSPEED;
                case CMQCFC.MQCACH_PASSWORD: return  LABEL_PASSWORD;
                case CMQCFC.MQIACH_PUT_AUTHORITY: return  LABEL_PUTAUTHORITY;
                case CMQC.MQCA_Q_MGR_NAME: return  LABEL_QMGRNAME;
                case CMQC.MQIA_QSG_DISP: return  LABEL_QUEUESHARINGGROUPDISPOSITION;
                case CMQCFC.MQCACH_RCV_EXIT_NAME: return  LABEL_RECEIVEEXITNAME;
                case CMQCFC.MQCACH_RCV_EXIT_USER_DATA: return  LABEL_RECEIVEEXITUSERDATA;
                case CMQCFC.MQCACH_SEC_EXIT_NAME: return  LABEL_SECURITYEXITNAME;
                case CMQCFC.MQCACH_SEC_EXIT_USER_DATA: return  LABEL_SECURITYEXITUSERDATA;
                case CMQCFC.MQCACH_SEND_EXIT_NAME: return  LABEL_SENDEXITNAME;
                case CMQCFC.MQCACH_SEND_EXIT_USER_DATA: return  LABEL_SENDEXITUSERDATA;
                case CMQCFC.MQIACH_SEQUENCE_NUMBER_WRAP: return  LABEL_SEQUENCENUMBERWRAP;
                case CMQCFC.MQIACH_SHORT_RETRY : return  LABEL_SHORTRETRYCOUNT;
                case CMQCFC.MQIACH_SHORT_TIMER: return  LABEL_SHORTRETRYINTERVAL;
                case CMQCFC.MQCACH_SSL_CIPHER_SPEC: return  LABEL_SSLCIPHERSPEC;
                case CMQCFC.MQIACH_SSL_CLIENT_AUTH: return  LABEL_SSLCLIENTAUTH;
                case CMQCFC.MQCACH_SSL_PEER_NAME: return  LABEL_SSLPEERNAME;
                case CMQCFC.MQCACH_TP_NAME: return  LABEL_TRANSACTIONPROGRAMNAME;
                case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE: return  LABEL_TRANSPORTTYPE;
                case CMQCFC.MQCACH_USER_ID: return  LABEL_USERIDENTIFIER;
                case CMQCFC.MQCACH_XMIT_Q_NAME:  return LABEL_TRANSMISSIONQUEUENAME;
                // Any code without a case, including negative ones, is simply formatted, for
                // example -5 gives "-5". Because the method is static it cannot be overridden, so
                // calling it through a subclass name still runs this switch.
                default: return propertyid.ToString();
            }                
        }
        /// <summary>
        /// Returns a property as a string array so single and list values share one shape. An
        /// unknown code gives an empty array, which is also how subclasses reach this base through
        /// their default case.
        /// </summary>
        public virtual string[] GetStrProperties(int propertyid){
            // A known code always gives a one-element array, even when the field is null. For
            // example, if Description was never set, the description code returns {null}, so an
            // array's length tells a caller whether the code is known, not whether it has a value.
            switch(propertyid){
                case CMQCFC.MQCACH_CHANNEL_NAME: return new string[] { Name };
                case CMQCFC.MQCACH_DESC: return new string[] { Description };
                case CMQCFC.MQCACH_MSG_EXIT_NAME: return new string[] { MessageExitName };
                case CMQCFC.MQCACH_MSG_EXIT_USER_DATA: return new string[] { MessageExitUserData };
                case CMQCFC.MQCACH_RCV_EXIT_NAME: return new string[] { ReceiveExitName };
                case CMQCFC.MQCACH_RCV_EXIT_USER_DATA: return new string[] { ReceiveExitUserData };
                case CMQCFC.MQCACH_SEC_EXIT_NAME: return new string[] { SecurityExitName };
                case CMQCFC.MQCACH_SEC_EXIT_USER_DATA: return new string[] { SecurityExitUserData };
                case CMQCFC.MQCACH_SEND_EXIT_NAME: return new string[] { SendExitName };
                case CMQCFC.MQCACH_SEND_EXIT_USER_DATA: return new string[] { SendExitUserData };
                case CMQCFC.MQCACH_SSL_CIPHER_SPEC: return new string[] { SSLCipherSpec };
                case CMQCFC.MQCACH_SSL_PEER_NAME: return new string[] { SSLPeerName };
                // A new empty array is made on each call, so a caller may keep or change it
                // without affecting later calls.
                default: return new string[]{};
            }
        }

        /// <summary>
        /// Integer counterpart of GetStrProperties; an unknown code gives an empty array.
        /// </summary>
        public virtual int[] GetIntProperties(int propertyid){
            // Scalar cases wrap the field in a new one-element array, while the two compression
            // cases hand back an existing array. Only the scalar results are fresh per call.
            switch(propertyid){
                case CMQCFC.MQIACH_CHANNEL_TYPE : return new int[] { (int)ChannelType }; 
                case CMQCFC.MQIACH_MAX_MSG_LENGTH: return new int[] { MaximumMessageLength };
                case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE: return new int[] { (int)TransmissionProtocolType };
                // The double cast reinterprets an enum array as int[], which the runtime allows
                // for int-based enums. The result is the stored array itself, not a copy, and it
                // is null if the field was never set.
                case CMQCFC.MQIACH_MSG_COMPRESSION: return (int[])(object)SupportedDataCompression;
                case CMQCFC.MQIACH_HDR_COMPRESSION: return (int[])(object)SupportedHeaderDataCompression;
                // Keep-alive is answered here in the base, so every subclass that reaches its
                // default case can report it.
                case CMQCFC.MQIACH_KEEP_ALIVE_INTERVAL: return new int[] { KeepAliveInterval };
                default: return new int[]{};
            }
        }
	}


	/// <summary>
	/// Adds the sender-side and cluster attributes; codes it does not know fall back to MQChannel.
	/// </summary>
	public class MQClusterSenderChannel : MQChannel
	{
        /// <summary>
        /// The sender and cluster attributes sit alongside the inherited fields. The static
        /// GetPropertyDescription is not redefined, so this class's labels come from the base map.
        /// </summary>
        public string ConnectionName;
        public string LocalAddress;
        public string ModeName;
        public string TransactionProgramName;
        /// <summary>
        /// Each of these fields is answered by exactly one case in the overrides below. A field
        /// added without a case can only be read directly, never through a PCF code.
        /// </summary>
        public int BatchHeartbeat;
        public int BatchSize;
        public MQC.DataConversionTypes DataConversion;
        public int DisconnectInterval;
        public int LongRetryCount;
        public int LongRetryInterval;
        public MQC.MCATypeTypes MCAType;
        public int SequenceNumberWrap;
        public int ShortRetryCount;
        public int ShortRetryInterval;
        /// <summary>
        /// Returned for the MCA name code, so the field name and the code's label differ.
        /// </summary>
        public string MessageChannelAgent;
        public string MCAUserId;
        /// <summary>
        /// Answered for the user id code, which GetPropertyDescription labels "task user
        /// identifier".
        /// </summary>
        public string UserId;
        /// <summary>
        /// Returned as-is for the password code, the same way as every other string field.
        /// </summary>
        public string Password;
        public int HeartbeatInterval;

        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public int BatchWaitInterval;
        public string ClusterName;
        public string ClusterNamelist;
        /// <summary>
        /// Both channel monitoring and channel statistics are stored as enums and turned into
        /// integers only when a lookup asks for them.
        /// </summary>
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;
        public int ClusterWorkloadPriority;
        public int ClusterWorkloadRank;
        public int ClusterWorkloadWeight;

        /// <summary>
        /// Subclass codes are checked first and everything else is left to the base class, so a
        /// code handled in both places returns the subclass value.
        /// </summary>
        public override string[] GetStrProperties(int propertyid){
            // Only cluster, connection, MCA, mode, transaction program and credential codes are
            // answered here. Name, description, exit and SSL codes fall to the base switch, so
            // overriding one of those would need a case added here.
            switch(propertyid){
                case CMQC.MQCA_CLUSTER_NAME: return new string[] { ClusterName };
                case CMQC.MQCA_CLUSTER_NAMELIST: return new string[] { ClusterNamelist };
                // A null ConnectionName comes back as {null}, just as in the base class.
                case CMQCFC.MQCACH_CONNECTION_NAME: return new string[] { ConnectionName };
                case CMQCFC.MQCACH_LOCAL_ADDRESS: return new string[] { LocalAddress };
                case CMQCFC.MQCACH_MCA_USER_ID: return new string[] { MCAUserId };
                case CMQCFC.MQCACH_MODE_NAME: return new string[] { ModeName };
                case CMQCFC.MQCACH_MCA_NAME: return new string[] { MessageChannelAgent };
                case CMQCFC.MQCACH_PASSWORD: return new string[] { Password };
                case CMQCFC.MQCACH_TP_NAME: return new string[] { TransactionProgramName };
                case CMQCFC.MQCACH_USER_ID: return new string[] { UserId };
                // If the base also lacks the code, the caller gets the base's empty array. For
                // example, the put authority code passes both switches and returns a length of 0.
                default: return base.GetStrProperties(propertyid);
            }
        }
        /// <summary>
        /// Codes are checked here before the base class. For example, with BatchSize set to 50, the
        /// batch size code returns {50}, while the maximum message length code is not matched and
        /// goes to the base, which returns {MaximumMessageLength}.
        /// </summary>
        public override int[] GetIntProperties(int propertyid){
            switch(propertyid){
                case CMQCFC.MQIACH_BATCH_HB: return new int[] { BatchHeartbeat };
                // The batch interval code maps to BatchWaitInterval, which is named differently
                // from its label.
                case CMQCFC.MQIACH_BATCH_INTERVAL: return new int[] { BatchWaitInterval };
                case CMQCFC.MQIACH_BATCH_SIZE: return new int[] { BatchSize } ;
                // Enum casts yield the underlying integer values, so an unset monitoring field
                // returns the enum's zero value, not an empty array.
                case CMQC.MQIA_MONITORING_CHANNEL: return new int[] { (int)OnlineMonitoringDataCollection } ;
                case CMQC.MQIA_STATISTICS_CHANNEL: return new int[] { (int)OnlineStatisticsChannel }; 
                case CMQCFC.MQIACH_CLWL_CHANNEL_PRIORITY: return new int[] { ClusterWorkloadPriority };
                case CMQCFC.MQIACH_CLWL_CHANNEL_RANK: return new int[] { ClusterWorkloadRank };
                case CMQCFC.MQIACH_CLWL_CHANNEL_WEIGHT: return new int[] { ClusterWorkloadWeight };
                case CMQCFC.MQIACH_DATA_CONVERSION: return new int[] { (int)DataConversion };
                case CMQCFC.MQIACH_DISC_INTERVAL: return new int[] { DisconnectInterval };
                case CMQCFC.MQIACH_HB_INTERVAL: return new int[] { HeartbeatInterval } ;
                case CMQCFC.MQIACH_LONG_RETRY: return new int[] { LongRetryCount } ;
                case CMQCFC.MQIACH_LONG_TIMER: return new int[] { LongRetryInterval };
                case CMQCFC.MQIACH_MCA_TYPE: return new int[] { (int)MCAType } ;
                case CMQCFC.MQIACH_NPM_SPEED: return new int[] { (int)NonPersistentMessageSpeed } ;
                case CMQCFC.MQIACH_SEQUENCE_NUMBER_WRAP: return new int[] { SequenceNumberWrap } ;
                case CMQCFC.MQIACH_SHORT_RETRY : return new int[] { ShortRetryCount } ;
                case CMQCFC.MQIACH_SHORT_TIMER: return new int[] { ShortRetryInterval } ;
                // Keep-alive, channel type, transport type and both compression codes reach this
                // line and are answered by MQChannel, so the compression arrays keep the
                // shared-array behaviour described there.
                default: return base.GetIntProperties(propertyid);
            }
        }
    }
}
