/*
 * Holds the status of one channel as plain public fields, with no methods and no checks, so any
 * code that has an instance can read or overwrite any field. Values are stored as ints, strings,
 * DateTimes and MQC enum types, and the queue manager is kept both as an object and as a name.
 */
using System;

using IBM.WMQ;

namespace WebSphereMQ
{
    public class MQChannelStatus
    {
        /// <summary>
        /// Nothing here ties this object to QueueManagerName below; the two are set separately and
        /// can disagree.
        /// </summary>
        public MQQueueManager QueueManager;

        public string Name;
        public int Batches;
        public int BatchSize;
        public int BatchSizeIndicatorRecent;
        public int BatchSizeIndicator;
        public int BuffersReceived;
        public int BuffersSent;
        public int BytesReceived;
        public int BytesSent;
        /// <summary>
        /// Enum-typed fields accept any integer cast to the enum, so a value with no named member
        /// can still be stored.
        /// </summary>
        public MQC.ChannelInstanceTypes ChannelInstanceType;
        public MQC.ChannelMonitoringTypes ChannelMonitoring;
        /// <summary>
        /// DateTime fields that are never assigned hold DateTime.MinValue, the default for the
        /// type.
        /// </summary>
        public DateTime ChannelStartDateTime;
        public MQC.ChannelStatusTypes ChannelStatus;
        public MQC.ChannelTypes ChannelType;
        /// <summary>
        /// Each field ending in Recent sits beside a field with the same base name; no code here
        /// derives one from the other.
        /// </summary>
        public int CompressionRateRecent;
        public int CompressionRate;
        public int CompressionTimeRecent;
        public int CompressionTime;
        public string ConnectionName;
        public string CurrentLogicalUnitOfWorkId;
        public int CurrentMsgs;
        public int CurrentSequenceNumber;
        public int ExitTimeRecent;
        public int ExitTime;
        public MQC.HeaderCompressionTypes DefaultHeaderDataCompression;
        public MQC.HeaderCompressionTypes LastMessageHeaderDataCompression;
        public int HeartbeatInterval;
        public MQC.InDoubtStatusTypes InDoubtStatus;
        public int KeepAliveInterval;
        public string LastLogicalUnitOfWorkId;
        public DateTime LastMsgDateTime;
        public int LastSequenceNumber;
        public string LocalAddress;
        public int LongRetriesLeft;
        public int MaximumMessageLength;
        public string MCAJobName;
        public MQC.MCAStatusTypes MCAStatus;
        public string MCAUserIdentifier;
        public MQC.MessageCompressionTypes DefaultDataCompression;
        public MQC.MessageCompressionTypes LastMessageDataCompression;
        public int Messages;
        public int MessagesAvailable;
        public int NetworkTimeRecent;
        public int NetworkTime;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMsgSpeed;
        public string QueueManagerName;
        public string RemoteApplTag;
        public string RemoteQueueManagerName;
        public int ShortRetriesLeft;
        public string SSLCertRemoteIssuerName;
        public string SSLCertUserId;
        public DateTime SSLKeyResetDateTime;
        public int SSLKeyResets;
        public string SSLShortPeerName;
        public MQC.StopRequestedTypes StopRequested;
        public MQC.SubStateTypes SubState;
        public string TransmissionQueueName;
        public int TransmissionQueueTimeRecent;
        public int TransmissionQueueTime;
    }
}
