// Stand-in for the messaging client library (this machine cannot have it): the connection,
// queue, message and option types that the module calls, over the in-process queue manager in
// QueueManagerState.cs. Only the members the module and its users call are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace IBM.WMQ
{
    public class MQException : Exception
    {
        public MQException(int compCode, int reasonCode)
            : base("MQ call failed: completion code " + compCode + ", reason " + ReasonName(reasonCode) + " (" + reasonCode + ")")
        {
            CompCode = compCode;
            ReasonCode = reasonCode;
        }

        public int CompCode { get; private set; }
        public int ReasonCode { get; private set; }

        static string ReasonName(int reasonCode)
        {
            var field = typeof(MQC).GetFields().FirstOrDefault(f => f.IsLiteral && f.FieldType == typeof(int)
                && (f.Name.StartsWith("MQRC_") || f.Name.StartsWith("MQRCCF_")) && (int)f.GetRawConstantValue() == reasonCode);
            return field == null ? "unknown" : field.Name;
        }
    }

    public class MQPutMessageOptions
    {
        public int Options { get; set; }
    }

    public class MQGetMessageOptions
    {
        public int Options { get; set; }
        public int WaitInterval { get; set; }
        public int MatchOptions { get; set; }
    }

    public class MQMessage
    {
        byte[] data = new byte[0];
        int position;

        public MQMessage() { Format = "        "; }

        public string Format { get; set; }
        public string ApplicationIdData { get; set; }
        public int MessageLength { get { return data.Length; } }

        /// <summary>
        /// Always encodes as UTF-8 and appends. The library's MQMessage converts the string to the
        /// codeset named by its CharacterSet property, which this stub does not have.
        /// </summary>
        public void WriteString(string s)
        {
            data = data.Concat(Encoding.UTF8.GetBytes(s)).ToArray();
        }

        /// <summary>Reads the given number of characters from the current position.</summary>
        public string ReadString(int length)
        {
            // Decodes as UTF-8 only, to match WriteString. The library reads in the codeset of the
            // message's CharacterSet.
            string rest = Encoding.UTF8.GetString(data, position, data.Length - position);
            if (length > rest.Length) throw new System.IO.EndOfStreamException();
            string s = rest.Substring(0, length);
            position += Encoding.UTF8.GetByteCount(s);
            return s;
        }

        internal MQMessage CopyTo(MQMessage target)
        {
            target.data = (byte[])data.Clone();
            target.position = 0;
            target.Format = Format;
            target.ApplicationIdData = ApplicationIdData;
            return target;
        }
    }

    public class MQQueue
    {
        readonly QueueManagerState qmgr;
        internal readonly QueueHandle Handle;

        internal MQQueue(QueueManagerState qmgr, QueueHandle handle) { this.qmgr = qmgr; Handle = handle; }

        public void Put(MQMessage message, MQPutMessageOptions options) { qmgr.Put(Handle, message, options.Options); }

        public void Get(MQMessage message, MQGetMessageOptions options) { qmgr.Get(Handle, message, options); }

        public void Close() { qmgr.Close(Handle); }
    }

    public class MQQueueManager
    {
        internal readonly QueueManagerState State;
        bool connected = true;

        public MQQueueManager(string queueManagerName, Hashtable properties)
        {
            string name = (queueManagerName ?? "").Trim();
            IsClient = MQC.TRANSPORT_MQSERIES_CLIENT.Equals(properties[MQC.TRANSPORT_PROPERTY]);
            // Names come only from WMQ_QMGRS, so a blank name finds nothing here and fails. The
            // library takes a blank name as the default queue manager.
            State = QueueManagerState.Find(name);
            if (!IsClient)
            {
                if (State == null) throw new MQException(MQC.MQCC_FAILED, MQC.MQRC_Q_MGR_NAME_ERROR);
                return;
            }
            // Only a host that resolves to a loopback or local address is accepted. The library
            // connects to any reachable host, but this stub opens no connection and instead checks
            // the listener and channel definitions of the in-process queue manager.
            if (!IsThisMachine((string)properties[MQC.HOST_NAME_PROPERTY]))
                throw new MQException(MQC.MQCC_FAILED, MQC.MQRC_HOST_NOT_AVAILABLE);
            if (State == null || !State.HasRunningTcpListener(Convert.ToInt32(properties[MQC.PORT_PROPERTY])))
                throw new MQException(MQC.MQCC_FAILED, MQC.MQRC_Q_MGR_NOT_AVAILABLE);
            if (!State.HasServerConnectionChannel((string)properties[MQC.CHANNEL_PROPERTY]))
                throw new MQException(MQC.MQCC_FAILED, MQC.MQRC_UNKNOWN_CHANNEL_NAME);
        }

        static bool IsThisMachine(string host)
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host ?? "");
                return addresses.Any(IPAddress.IsLoopback) || addresses.Intersect(Dns.GetHostAddresses(Dns.GetHostName())).Any();
            }
            catch (Exception) { return false; }
        }

        internal QueueManagerState Connected()
        {
            if (!connected) throw new MQException(MQC.MQCC_FAILED, 2018);
            return State;
        }

        public bool IsClient { get; private set; }
        public bool IsConnected { get { return connected; } }

        public void Disconnect() { connected = false; }

        public MQQueue AccessQueue(string queueName, int openOptions)
        {
            QueueManagerState qm = Connected();
            return new MQQueue(qm, qm.Open(queueName, openOptions));
        }

        int I(int id) { return (int)State.Attribute(id); }
        string S(int id) { return (string)State.Attribute(id); }
        DateTime D(int date, int time)
        {
            return DateTime.ParseExact(S(date) + " " + S(time), "yyyy-MM-dd HH.mm.ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        public int AccountingConnOverride { get { return I(136); } }
        public int AccountingInterval { get { return I(135); } }
        public int ActivityRecording { get { return I(138); } }
        public int AdoptNewMCACheck { get { return I(102); } }
        public int AdoptNewMCAInterval { get { return I(104); } }
        public int AdoptNewMCAType { get { return I(103); } }
        public int AuthorityEvent { get { return I(47); } }
        public int BeginOptions { get { return 0; } }
        public int BridgeEvent { get { return I(74); } }
        public int ChannelAutoDefinition { get { return I(55); } }
        public int ChannelAutoDefinitionEvent { get { return I(56); } }
        public int ChannelEvent { get { return I(73); } }
        public int ChannelInitiatorAdapters { get { return I(101); } }
        public int ChannelInitiatorControl { get { return I(119); } }
        public int ChannelInitiatorDispatchers { get { return I(105); } }
        public int ChannelInitiatorTraceAutoStart { get { return I(117); } }
        public int ChannelInitiatorTraceTableSize { get { return I(118); } }
        public int ChannelMonitoring { get { return I(122); } }
        public int ChannelStatistics { get { return I(129); } }
        public int CharacterSet { get { return I(2); } }
        public int ClusterSenderMonitoring { get { return I(124); } }
        public int ClusterSenderStatistics { get { return I(130); } }
        public int ClusterWorkLoadLength { get { return I(58); } }
        public int ClusterWorkLoadMRU { get { return I(97); } }
        public int ClusterWorkLoadUseQ { get { return I(98); } }
        public int CodedCharSetId { get { return I(2); } }
        public int CommandEvent { get { return I(99); } }
        public int CommandLevel { get { return I(31); } }
        public int CommandServer { get { return I(120); } }
        public int DNSWLM { get { return I(106); } }
        public int ExpiryInterval { get { return I(39); } }
        public int IPAddressVersion { get { return I(93); } }
        public int InhibitEvent { get { return I(48); } }
        public int KeepAlive { get { return I(115); } }
        public int ListenerTimer { get { return I(107); } }
        public int LocalEvent { get { return I(49); } }
        public int LoggerEvent { get { return I(94); } }
        public int MQIAccounting { get { return I(133); } }
        public int MQIStatistics { get { return I(127); } }
        public int MaximumActiveChannels { get { return I(100); } }
        public int MaximumCurrentChannels { get { return I(109); } }
        public int MaximumHandles { get { return I(11); } }
        public int MaximumLU62Channels { get { return I(108); } }
        public int MaximumMessageLength { get { return I(13); } }
        public int MaximumPriority { get { return I(14); } }
        public int MaximumTCPChannels { get { return I(114); } }
        public int MaximumUncommittedMessages { get { return I(33); } }
        public int OutboundPortMax { get { return I(140); } }
        public int OutboundPortMin { get { return I(110); } }
        public int PerformanceEvent { get { return I(53); } }
        public int Platform { get { return I(32); } }
        public int QueueAccounting { get { return I(134); } }
        public int QueueMonitoring { get { return I(123); } }
        public int QueueStatistics { get { return I(128); } }
        public int ReceiveTimeout { get { return I(111); } }
        public int ReceiveTimeoutMin { get { return I(113); } }
        public int ReceiveTimeoutType { get { return I(112); } }
        public int RemoteEvent { get { return I(50); } }
        public int SSLEvent { get { return I(75); } }
        public int SSLFips { get { return I(92); } }
        public int SSLKeyResetCount { get { return I(76); } }
        public int SharedQueueQueueManagerName { get { return I(77); } }
        public int StartStopEvent { get { return I(52); } }
        public int StatisticsInterval { get { return I(131); } }
        public int SyncPointAvailability { get { return I(30); } }
        public int TCPStackType { get { return I(116); } }
        public int TraceRouteRecording { get { return I(137); } }
        public int TriggerInterval { get { return I(25); } }

        public string ChannelAutoDefinitionExit { get { return S(2026); } }
        public string ClusterWorkLoadData { get { return S(2034); } }
        public string ClusterWorkLoadExit { get { return S(2033); } }
        public string CommandInputQueueName { get { return S(2003); } }
        public string DNSGroup { get { return S(2071); } }
        public string DeadLetterQueueName { get { return S(2006); } }
        public string DefaultTranmissionQueueName { get { return S(2025); } }
        public string LU62ARMSuffix { get { return S(2074); } }
        public string LUGroupName { get { return S(2072); } }
        public string LUName { get { return S(2073); } }
        public string Name { get { return S(2015); } }
        public string QueueManagerDescription { get { return S(2014); } }
        public string QueueManagerIdentifier { get { return S(2032); } }
        public string RepositoryName { get { return S(2035); } }
        public string RepositoryNameList { get { return S(2036); } }
        public string TCPName { get { return S(2075); } }
        public string TransmissionQueueName { get { return S(2025); } }

        public DateTime AlterationDateTime { get { return D(2027, 2028); } }
        public DateTime CreationDateTime { get { return D(2004, 2005); } }
        public bool DistributionListCapable { get { return I(34) == MQC.MQDL_SUPPORTED; } }
    }
}
