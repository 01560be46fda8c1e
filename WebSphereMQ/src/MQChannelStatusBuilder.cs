/*
 * Queries a queue manager for the status of one channel and turns each PCF reply into an
 * MQChannelStatus object. CreateChannelStatus opens a PCF agent on the host's connection and sends
 * two inquiries in turn, one for the current instance and one for the saved instance. It passes
 * the first reply's parameters to CreateStatusObjectFromPcfResponse. That method starts every
 * field at a default, overwrites those whose parameter id appears in the reply, and builds the
 * result. MQ errors go to the calling cmdlet as error records or debug lines, so the returned
 * array may hold zero, one or two entries.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;
using System.Threading;

namespace WebSphereMQ {
    public class MQChannelStatusBuilder {
        /// <summary>
        /// Selector list holding only MQIACF_ALL, which requests all channel-instance attributes;
        /// both inquiries share it and nothing modifies it.
        /// </summary>
        private static int[] ALL_ATTRS = new int[] { MQC.MQIACF_ALL };

        /// <summary>
        /// Returns up to two statuses for the named channel, the current instance first and then
        /// the saved one. Reason codes listed in errorsToIgnore are only written as debug output,
        /// and any other MQException becomes a non-terminating error on parent.
        /// </summary>
        public static MQChannelStatus[] CreateChannelStatus(Cmdlet parent, String name, MQQueueManager host, Int32[] errorsToIgnore) {
            // Capacity two matches the at most two entries the inquiries below can add.
            List<MQChannelStatus> list = new List<MQChannelStatus>(2);
            PCFMessageAgent agent = new PCFMessageAgent();
            // The agent uses the connection obtained from host for this cmdlet; both requests go
            // over it, and it is disconnected once at the end.
            agent.Connect(host.GetConnection(parent));
            try {
                PCFMessage request = new PCFMessage(IBM.WMQ.MQC.MQCMD_INQUIRE_CHANNEL_STATUS);

                request.AddParameter(IBM.WMQ.MQC.MQCACH_CHANNEL_NAME, name);
                // MQOT_CURRENT_CHANNEL restricts this inquiry to the current channel instance.
                request.AddParameter(IBM.WMQ.MQC.MQIACH_CHANNEL_INSTANCE_TYPE, IBM.WMQ.MQC.MQOT_CURRENT_CHANNEL);
                request.AddParameter(IBM.WMQ.MQC.MQIACH_CHANNEL_INSTANCE_ATTRS, MQChannelStatusBuilder.ALL_ATTRS);

                // Only responses[0] is converted; any further replies in the array are ignored.
                PCFMessage[] responses = agent.Send(request, true);
                // GetParameters yields the reply's parameters, which
                // CreateStatusObjectFromPcfResponse scans in order.
                PCFParameter[] pcfParms = responses[0].GetParameters();

                list.Add(CreateStatusObjectFromPcfResponse(parent, name, host, pcfParms));
            } catch (MQException mqex) {
                // Array.IndexOf returns -1 when the reason code is not in errorsToIgnore, so only
                // unlisted codes become errors and listed ones are demoted to debug output.
                if (Array.IndexOf<Int32>(errorsToIgnore, mqex.ReasonCode) == -1) {
                    parent.WriteError(
                        new ErrorRecord(
                        new RuntimeException("WMQ Error " + mqex.ReasonCode + " accessing current status of " + name + " on " + host.Name.Trim(), mqex),
                        "Error accessing channel statuses",
                        ErrorCategory.ObjectNotFound, null));
                } else {
                    // Listed reason codes produce only a debug line, which is visible when the
                    // cmdlet runs with debug output enabled.
                    parent.WriteDebug("WMQ Error " + mqex.ReasonCode + " accessing current status of " + name + " on " + host.Name);
                }
            }

            // The saved-status inquiry sits in its own try block, so a failed current-status
            // inquiry does not stop it; the result list keeps current before saved.
            try {
                PCFMessage request = new PCFMessage(IBM.WMQ.MQC.MQCMD_INQUIRE_CHANNEL_STATUS);

                request.AddParameter(IBM.WMQ.MQC.MQCACH_CHANNEL_NAME, name);
                // MQOT_SAVED_CHANNEL asks for the saved status instead; the request is otherwise
                // identical to the one above.
                request.AddParameter(IBM.WMQ.MQC.MQIACH_CHANNEL_INSTANCE_TYPE, IBM.WMQ.MQC.MQOT_SAVED_CHANNEL);
                request.AddParameter(IBM.WMQ.MQC.MQIACH_CHANNEL_INSTANCE_ATTRS, MQChannelStatusBuilder.ALL_ATTRS);

                PCFMessage[] responses = agent.Send(request, true);
                PCFParameter[] pcfParms = responses[0].GetParameters();

                list.Add(CreateStatusObjectFromPcfResponse(parent, name, host, pcfParms));
            } catch (MQException mqex) {
                if (Array.IndexOf<Int32>(errorsToIgnore, mqex.ReasonCode) == -1) {
                    parent.WriteError(
                        new ErrorRecord(
                        new RuntimeException("WMQ Error " + mqex.ReasonCode + " accessing saved status of " + name + " on " + host.Name.Trim(), mqex),
                        "Error accessing channel statuses",
                        ErrorCategory.ObjectNotFound, null));
                } else {
                    parent.WriteDebug("WMQ Error " + mqex.ReasonCode + " accessing saved status of " + name + " on " + host.Name);
                }
            }
            // Disconnect runs after both inquiries, whether or not either failed with an
            // MQException.
            agent.Disconnect();
            // When both inquiries failed, callers receive an empty array rather than an exception.
            return list.ToArray();
        }

        /// <summary>
        /// Maps the PCF parameters of one status reply onto a new MQChannelStatus. Each local below
        /// holds the value kept when the reply lacks that parameter: zero, an empty string,
        /// DateTime.MinValue or a neutral enum member. Parameter ids that no branch of the loop
        /// matches are ignored.
        /// </summary>
        private static MQChannelStatus CreateStatusObjectFromPcfResponse(Cmdlet parent, String name, MQQueueManager host, PCFParameter[] pcfParms) {
            int batches = 0;
            int batchSize = 0;
            int batchSizeIndicatorRecent = 0;
            int batchSizeIndicator = 0;
            int buffersReceived = 0;
            int buffersSent = 0;
            int bytesReceived = 0;
            int bytesSent = 0;
            MQC.ChannelInstanceTypes channelInstanceType = 0;
            MQC.ChannelMonitoringTypes channelMonitoring = MQC.ChannelMonitoringTypes.Off;
            // DateTime.MinValue doubles as the marker that neither the start date nor the start
            // time has been read yet; the date and time branches below rely on it to decide
            // whether to merge.
            DateTime channelStartDateTime = DateTime.MinValue;
            MQC.ChannelStatusTypes channelStatus = MQC.ChannelStatusTypes.Inactive;
            MQC.ChannelTypes channelType = 0;
            int compressionRateRecent = 0;
            int compressionRate = 0;
            int compressionTimeRecent = 0;
            int compressionTime = 0;
            String connectionName = "";
            String currentLogicalUnitOfWorkId = "";
            int currentMsgs = 0;
            int currentSequenceNumber = 0;
            int exitTimeRecent = 0;
            int exitTime = 0;
            MQC.HeaderCompressionTypes defaultHeaderDataCompression = MQC.HeaderCompressionTypes.None;
            MQC.HeaderCompressionTypes lastMessageHeaderDataCompression = MQC.HeaderCompressionTypes.None;
            int heartbeatInterval = 0;
            MQC.InDoubtStatusTypes inDoubtStatus = MQC.InDoubtStatusTypes.NotInDoubt;
            int keepAliveInterval = 0;
            String lastLogicalUnitOfWorkId = "";
            DateTime lastMsgDateTime = DateTime.MinValue;
            int lastSequenceNumber = 0;
            String localAddress = "";
            int longRetriesLeft = 0;
            int maximumMessageLength = 0;
            String mcaJobName = "";
            MQC.MCAStatusTypes mcaStatus = MQC.MCAStatusTypes.Stopped;
            String mcaUserIdentifier = "";
            MQC.MessageCompressionTypes defaultDataCompression = MQC.MessageCompressionTypes.None;
            MQC.MessageCompressionTypes lastMessageDataCompression = MQC.MessageCompressionTypes.None;
            int messages = 0;
            int messagesAvailable = 0;
            int networkTimeRecent = 0;
            int networkTime = 0;
            MQC.NonPersistentMessageSpeedTypes nonPersistentMsgSpeed = 0;
            String queueManagerName = "";
            String remoteApplTag = "";
            String remoteQueueManagerName = "";
            int shortRetriesLeft = 0;
            String sslCertRemoteIssuerName = "";
            String sslCertUserId = "";
            DateTime sslKeyResetDateTime = DateTime.MinValue;
            int sslKeyResets = 0;
            String sslShortPeerName = "";
            MQC.StopRequestedTypes stopRequested = MQC.StopRequestedTypes.NotRequested;
            MQC.SubStateTypes subState = MQC.SubStateTypes.Undefined;
            String transmissionQueueName = "";
            int transmissionQueueTimeRecent = 0;
            int transmissionQueueTime = 0;

            // Parameters are matched one at a time, some by MQC constant and some by bare numeric
            // id. Each match casts the boxed value to the expected type, so a value of another
            // type throws InvalidCastException.
            foreach (PCFParameter pcfParm in pcfParms) {
                if (pcfParm.Parameter == 1537) {
                    batches = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_BATCH_SIZE) {
                    batchSize = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1607) {
                    // Array-valued parameters carry a pair: element 0 is stored in the Recent
                    // variable and element 1 in the other. An array shorter than two throws
                    // IndexOutOfRangeException.
                    int[] indicatorValues = (int[])pcfParm.GetValue();
                    batchSizeIndicatorRecent = indicatorValues[0];
                    batchSizeIndicator = indicatorValues[1];
                } else if (pcfParm.Parameter == 1539) {
                    buffersReceived = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1538) {
                    buffersSent = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1536) {
                    bytesReceived = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1535) {
                    bytesSent = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_CHANNEL_INSTANCE_TYPE) {
                    // Enum-typed parameters are unboxed straight into the enum, so an integer
                    // outside its named members still converts without error.
                    channelInstanceType = (MQC.ChannelInstanceTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIA_MONITORING_CHANNEL) {
                    channelMonitoring = (MQC.ChannelMonitoringTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCACH_CHANNEL_START_DATE) {
                    // Start date and start time arrive as separate parameters in either order. A
                    // date parsed first sets midnight on that day, and the later time fills in the
                    // clock. A time parsed first carries today's date, which the later date
                    // replaces while the time of day is kept. So time 10.15.30 followed by date D
                    // gives D at 10:15:30, the same as date D followed by that time.
                    DateTime date = DateTime.Parse(((String)pcfParm.GetValue()).Trim());
                    if ( channelStartDateTime == DateTime.MinValue) {
                        channelStartDateTime = date;
                    } else {
                        channelStartDateTime = new DateTime(date.Year, date.Month, date.Day, channelStartDateTime.Hour, channelStartDateTime.Minute, channelStartDateTime.Second, channelStartDateTime.Millisecond);
                    }

                } else if (pcfParm.Parameter == MQC.MQCACH_CHANNEL_START_TIME) {
                    // The time must be in HH.mm.ss form with dots, such as 10.15.30; any other
                    // form makes ParseExact throw FormatException.
                    DateTime time = DateTime.ParseExact(((String)pcfParm.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
                    if ( channelStartDateTime == DateTime.MinValue) {
                        channelStartDateTime = time;
                    } else {
                        channelStartDateTime = new DateTime(channelStartDateTime.Year, channelStartDateTime.Month, channelStartDateTime.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
                    }
                } else if (pcfParm.Parameter == MQC.MQIACH_CHANNEL_STATUS) {
                    channelStatus = (MQC.ChannelStatusTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_CHANNEL_TYPE) {
                    channelType = (MQC.ChannelTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1612) {
                    int[] compressionValues = (int[])pcfParm.GetValue();
                    compressionTimeRecent = compressionValues[0];
                    compressionTime = compressionValues[1];
                } else if (pcfParm.Parameter == 1611) {
                    int[] compressionValues = (int[])pcfParm.GetValue();
                    compressionRateRecent = compressionValues[0];
                    compressionRate = compressionValues[1];
                } else if (pcfParm.Parameter == MQC.MQCACH_CONNECTION_NAME) {
                    // Connection name, issuer name and short peer name are trimmed; the other
                    // string values assigned directly are kept as received, including any padding.
                    connectionName = ((String)pcfParm.GetValue()).Trim();
                } else if (pcfParm.Parameter == 3532) {
                    currentLogicalUnitOfWorkId = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1531) {
                    currentMsgs = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1532) {
                    currentSequenceNumber = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1606) {
                    int[] exitTimes = (int[])pcfParm.GetValue();
                    exitTimeRecent = exitTimes[0];
                    exitTime = exitTimes[1];
                } else if (pcfParm.Parameter == MQC.MQIACH_HDR_COMPRESSION) {
                    // Header compression is read as a pair of enum values: the first is stored as
                    // the default and the second as the last message's.
                    MQC.HeaderCompressionTypes[] headerCompressions = (MQC.HeaderCompressionTypes[])pcfParm.GetValue();
                    defaultHeaderDataCompression = headerCompressions[0];
                    lastMessageHeaderDataCompression = headerCompressions[1];
                } else if (pcfParm.Parameter == MQC.MQIACH_HB_INTERVAL) {
                    heartbeatInterval = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1528) {
                    inDoubtStatus = (MQC.InDoubtStatusTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_KEEP_ALIVE_INTERVAL) {
                    keepAliveInterval = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3531) {
                    lastLogicalUnitOfWorkId = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3525) {
                    // Last-message date and time are merged in the same way as the start date and
                    // time, except that a blank string leaves lastMsgDateTime unchanged, so blank
                    // values keep DateTime.MinValue.
                    String str = ((String)pcfParm.GetValue()).Trim();
                    if (str != null && str.Trim() != "") {
                        DateTime date = DateTime.Parse(str);
                        if (lastMsgDateTime == DateTime.MinValue) {
                            lastMsgDateTime = date;
                        } else {
                            lastMsgDateTime = new DateTime(date.Year, date.Month, date.Day, lastMsgDateTime.Hour, lastMsgDateTime.Minute, lastMsgDateTime.Second, lastMsgDateTime.Millisecond);
                        }
                    }
                } else if (pcfParm.Parameter == 3524) {
                    // A blank time is skipped; otherwise it must be in HH.mm.ss form or ParseExact
                    // throws.
                    String str = ((String)pcfParm.GetValue()).Trim();
                    if (str != null && str.Trim() != "") {
                        DateTime time = DateTime.ParseExact(str, "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
                        if (lastMsgDateTime == DateTime.MinValue) {
                            lastMsgDateTime = time;
                        } else {
                            lastMsgDateTime = new DateTime(lastMsgDateTime.Year, lastMsgDateTime.Month, lastMsgDateTime.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
                        }
                    }
                } else if (pcfParm.Parameter == 1529) {
                    lastSequenceNumber = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCACH_LOCAL_ADDRESS) {
                    localAddress = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1540) {
                    longRetriesLeft = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_MAX_MSG_LENGTH) {
                    maximumMessageLength = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3530) {
                    mcaJobName = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1542) {
                    mcaStatus = (MQC.MCAStatusTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCACH_MCA_USER_ID) {
                    mcaUserIdentifier = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQIACH_MSG_COMPRESSION) {
                    // Message compression uses the same pairing as header compression, with the
                    // default first and the last message's value second.
                    MQC.MessageCompressionTypes[] messageCompressions = (MQC.MessageCompressionTypes[])pcfParm.GetValue();
                    defaultDataCompression = messageCompressions[0];
                    lastMessageDataCompression = messageCompressions[1];
                } else if (pcfParm.Parameter == 1534) {
                    messages = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1608) {
                    messagesAvailable = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1605) {
                    int[] networkTimes = (int[])pcfParm.GetValue();
                    networkTimeRecent = networkTimes[0];
                    networkTime = networkTimes[1];
                } else if (pcfParm.Parameter == MQC.MQIACH_NPM_SPEED) {
                    nonPersistentMsgSpeed = (MQC.NonPersistentMessageSpeedTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCA_Q_MGR_NAME) {
                    queueManagerName = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3548) {
                    remoteApplTag = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCA_REMOTE_Q_MGR_NAME) {
                    remoteQueueManagerName = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1541) {
                    shortRetriesLeft = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3550) {
                    sslCertRemoteIssuerName = ((String)pcfParm.GetValue()).Trim();
                } else if (pcfParm.Parameter == 3549) {
                    sslCertUserId = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3558) {
                    // SSL key reset date and time follow the same merge as the last-message pair;
                    // when the date arrives second, only its day replaces the stored value's day.
                    String str = ((String)pcfParm.GetValue()).Trim();
                    if (str != null && str.Trim() != "") {
                        DateTime date = DateTime.Parse(str);
                        // If the reset time came first, its time of day is kept.
                        if (sslKeyResetDateTime == DateTime.MinValue) {
                            sslKeyResetDateTime = date;
                        } else {
                            sslKeyResetDateTime = new DateTime(date.Year, date.Month, date.Day, sslKeyResetDateTime.Hour, sslKeyResetDateTime.Minute, sslKeyResetDateTime.Second, sslKeyResetDateTime.Millisecond);
                        }
                    }

                } else if (pcfParm.Parameter == 3559) {
                    // A time arriving after the date replaces the clock part of the stored day,
                    // and blank strings change nothing.
                    String str = ((String)pcfParm.GetValue()).Trim();
                    if (str != null && str.Trim() != "") {
                        DateTime time = DateTime.ParseExact(str, "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
                        if (sslKeyResetDateTime == DateTime.MinValue) {
                            sslKeyResetDateTime = time;
                        } else {
                            sslKeyResetDateTime = new DateTime(sslKeyResetDateTime.Year, sslKeyResetDateTime.Month, sslKeyResetDateTime.Day, time.Hour, time.Minute, time.Second, time.Millisecond);
                        }
                    }

                } else if (pcfParm.Parameter == 1610) {
                    sslKeyResets = (int)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 3547) {
                    sslShortPeerName = ((String)pcfParm.GetValue()).Trim();
                } else if (pcfParm.Parameter == 1543) {
                    stopRequested = (MQC.StopRequestedTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1609) {
                    subState = (MQC.SubStateTypes)pcfParm.GetValue();
                } else if (pcfParm.Parameter == MQC.MQCACH_XMIT_Q_NAME) {
                    transmissionQueueName = (String)pcfParm.GetValue();
                } else if (pcfParm.Parameter == 1604) {
                    int[] transmissionQueueTimes = (int[])pcfParm.GetValue();
                    transmissionQueueTimeRecent = transmissionQueueTimes[0];
                    transmissionQueueTime = transmissionQueueTimes[1];
                }
            }

            // Name and QueueManager always come from the arguments passed in rather than from the
            // reply; every other property comes from the locals filled above.
            return new MQChannelStatus {
                QueueManager = host,
                Name = name,
                Batches = batches,
                BatchSize = batchSize,
                BatchSizeIndicatorRecent = batchSizeIndicatorRecent,
                BatchSizeIndicator = batchSizeIndicator,
                BuffersReceived = buffersReceived,
                BuffersSent = buffersSent,
                BytesReceived = bytesReceived,
                BytesSent = bytesSent,
                ChannelInstanceType = channelInstanceType,
                ChannelMonitoring = channelMonitoring,
                ChannelStartDateTime = channelStartDateTime,
                ChannelStatus = channelStatus,
                ChannelType = channelType,
                CompressionRateRecent = compressionRateRecent,
                CompressionRate = compressionRate,
                CompressionTimeRecent = compressionTimeRecent,
                CompressionTime = compressionTime,
                ConnectionName = connectionName,
                CurrentLogicalUnitOfWorkId = currentLogicalUnitOfWorkId,
                CurrentMsgs = currentMsgs,
                CurrentSequenceNumber = currentSequenceNumber,
                ExitTimeRecent = exitTimeRecent,
                ExitTime = exitTime,
                DefaultHeaderDataCompression = defaultHeaderDataCompression,
                LastMessageHeaderDataCompression = lastMessageHeaderDataCompression,
                HeartbeatInterval = heartbeatInterval,
                InDoubtStatus = inDoubtStatus,
                KeepAliveInterval = keepAliveInterval,
                LastLogicalUnitOfWorkId = lastLogicalUnitOfWorkId,
                LastMsgDateTime = lastMsgDateTime,
                LastSequenceNumber = lastSequenceNumber,
                LocalAddress = localAddress,
                LongRetriesLeft = longRetriesLeft,
                MaximumMessageLength = maximumMessageLength,
                MCAJobName = mcaJobName,
                MCAStatus = mcaStatus,
                MCAUserIdentifier = mcaUserIdentifier,
                DefaultDataCompression = defaultDataCompression,
                LastMessageDataCompression = lastMessageDataCompression,
                Messages = messages,
                MessagesAvailable = messagesAvailable,
                NetworkTimeRecent = networkTimeRecent,
                NetworkTime = networkTime,
                NonPersistentMsgSpeed = nonPersistentMsgSpeed,
                QueueManagerName = queueManagerName,
                RemoteApplTag = remoteApplTag,
                RemoteQueueManagerName = remoteQueueManagerName,
                ShortRetriesLeft = shortRetriesLeft,
                SSLCertRemoteIssuerName = sslCertRemoteIssuerName,
                SSLCertUserId = sslCertUserId,
                SSLKeyResetDateTime = sslKeyResetDateTime,
                SSLKeyResets = sslKeyResets,
                SSLShortPeerName = sslShortPeerName,
                StopRequested = stopRequested,
                SubState = subState,
                TransmissionQueueName = transmissionQueueName,
                TransmissionQueueTimeRecent = transmissionQueueTimeRecent,
                TransmissionQueueTime = transmissionQueueTime
            };
        }
    }
}
