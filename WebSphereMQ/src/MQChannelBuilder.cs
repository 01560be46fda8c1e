/*
 * Fetches one channel's definition from a queue manager with a PCF inquire-channel request and
 * turns it into a typed channel object. CreateChannel first gives every attribute a local default.
 * It then opens a PCF agent on the host's connection for the calling cmdlet, sends a request
 * filtered by the channel name with the all-attributes selector, and disconnects. It walks the
 * parameters of the first response message, storing each recognised attribute in its local. The
 * channel-type attribute then picks which subclass to create and which locals it copies, and a
 * shared block sets the attributes common to every type before the object is returned.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// <summary>
  /// Reads one channel's full definition from a queue manager and builds the matching typed channel
  /// object.
  /// </summary>
  public class MQChannelBuilder
  {
    /// <summary>
    /// Asking for MQIACF_ALL makes the inquiry return every attribute the channel has, not a chosen
    /// subset.
    /// </summary>
    private static int[] ALL_ATTRS = {
      CMQCFC.MQIACF_ALL
    };

    /// <summary>
    /// Any attribute missing from the response keeps the default set below, so callers see empty
    /// strings, zeros or the listed enum defaults rather than nulls.
    /// </summary>
    public static MQChannel CreateChannel(Cmdlet parent, string name, MQQueueManager host)
    {
      // The type starts at 0. If the response carries no channel type, the later type switch takes
      // its default branch, unless one of the listed channel-type cases also has the value 0.
      MQC.ChannelTypes channelType = 0;
      // A few defaults are not zero or empty: the transport starts as TCP, SSL client
      // authentication as Required, and data conversion, monitoring and statistics as None or Off,
      // so a response that omits them yields those values.
      MQC.TransmissionProtocolTypes transportType = MQC.TransmissionProtocolTypes.TCP;
      string description = "";
      string securityExit = "";
      string cipherSpec = "";
      string sslPeerName = "";
      string messageExit = "";
      string sendExit = "";
      string receiveExit = "";
      int maxMsgLength = 0;
      string securityExitData = "";
      string messageExitData = "";
      string sendExitData = "";
      string receiveExitData = "";
      // MinValue doubles as a marker: the date and time cases below test for it to tell whether
      // the other half of the timestamp has already been stored.
      DateTime alterationDate = DateTime.MinValue;
      string transmissionQueue = "";
      string xmitAddress = "";
      string mcaAgent = "";
      string modename = "";
      string transactionProgram = "";
      int batchHeartbeatInterval = 0;
      int batchSize = 0;
      int disconnectInterval = 0;
      int shortRetryCount = 0;
      int shortRetryInterval = 0;
      int longRetryCount = 0;
      int longRetryInterval = 0;
      int sequenceWrap = 0;
      MQC.DataConversionTypes dataConversion = MQC.DataConversionTypes.None;
      MQC.MCATypeTypes mcaType = 0;
      string mcaUser = "";
      string connectionName = "";
      string userId = "";
      string password = "";
      int batchWaitInterval = 0;
      int heartbeatInterval = 0;
      MQC.NonPersistentMessageSpeedTypes npmSpeed = 0;
      MQC.SSLClientAuthTypes sslAuth = MQC.SSLClientAuthTypes.Required;
      MQC.PutAuthorityTypes putauth = 0;
      string msgRetryExit = "";
      string msgRetryData = "";
      int msgRetryCount = 0;
      int msgRetryInterval = 0;
      string qmanager = "";
      int netPriority = 0;
      MQC.ChannelMonitoringTypes channelMonitor = MQC.ChannelMonitoringTypes.Off;
      MQC.ChannelStatisticsTypes channelStats = MQC.ChannelStatisticsTypes.Off;
      string clusterName = "";
      string clusterNamelist = "";
      int clusterPriority = 0;
      int clusterRank = 0;
      int clusterWeight = 0;
      // These start as zero-length arrays rather than null, so the compression properties are
      // empty arrays when the response has no compression list.
      MQC.HeaderCompressionTypes[] headerComp = new MQC.HeaderCompressionTypes[0];
      int keepAliveInterval = 0;
      MQC.MessageCompressionTypes[] messageComp = new MQC.MessageCompressionTypes[0];

      // If the connect, send or parse throws, the exception reaches the caller; a sent request
      // always disconnects.
      PCFMessageAgent pcfAgent = new PCFMessageAgent();
      // Each call creates, connects and closes its own agent, so nothing carries over between
      // calls. Connect sits before the try, so if it throws, Disconnect is never reached.
      pcfAgent.Connect(host.GetConnection(parent));
      // The request is an inquire-channel command filtered by the channel name passed in; the name
      // is sent as given, with no trimming or case change.
      PCFMessage pcfCmd = new PCFMessage(CMQCFC.MQCMD_INQUIRE_CHANNEL);
      pcfCmd.AddParameter(CMQCFC.MQCACH_CHANNEL_NAME, name);
      // The attribute selector is the single-entry static array, so the reply holds every
      // attribute the queue manager reports for the channel.
      pcfCmd.AddParameter(CMQCFC.MQIACF_CHANNEL_ATTRS, ALL_ATTRS);
      // Only the first response message is read, so the name is expected to match a single
      // channel.
      PCFMessage[] pcfResponse;
      // Disconnect runs as soon as Send returns or throws, so the rest of the method works only on
      // the returned array, with no connection held open.
      try { pcfResponse = pcfAgent.Send(pcfCmd, true); }
      finally { pcfAgent.Disconnect(); }
      // Only element 0 is read. An empty response array makes this index throw
      // IndexOutOfRangeException before any channel object is built, and any further messages in
      // the array are ignored.
      PCFParameter[] pcfParams = pcfResponse[0].GetParameters();

      // Attributes can arrive in any order; unknown ones fall through the switch and are ignored.
      foreach (PCFParameter p in pcfParams)
      {
        // Each case writes one local. If the same attribute id appears twice, the later value
        // overwrites the earlier one, except in the date and time cases, which merge into one
        // value. Numbers are unboxed straight to int or an enum with no range check, so a value
        // outside an enum's named members is kept as that number.
        switch (p.Parameter)
        {
          // Every integer attribute follows one pattern: read, unbox, store. A new attribute needs
          // a case here and an assignment in each type case below that should carry it, or its
          // value is read and then dropped.
          case CMQCFC.MQIACH_BATCH_SIZE:
            batchSize = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_SHORT_RETRY:
            shortRetryCount = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_SHORT_TIMER:
            shortRetryInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_LONG_RETRY:
            longRetryCount = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_LONG_TIMER:
            longRetryInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_DISC_INTERVAL:
            disconnectInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_SEQUENCE_NUMBER_WRAP:
            sequenceWrap = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_DATA_CONVERSION:
            dataConversion = (MQC.DataConversionTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_MCA_TYPE:
            mcaType = (MQC.MCATypeTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_HB_INTERVAL:
            heartbeatInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_BATCH_INTERVAL:
            batchWaitInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_KEEP_ALIVE_INTERVAL:
            keepAliveInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_NPM_SPEED:
            npmSpeed = (MQC.NonPersistentMessageSpeedTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_SSL_CLIENT_AUTH:
            sslAuth = (MQC.SSLClientAuthTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_PUT_AUTHORITY:
            putauth = (MQC.PutAuthorityTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_MR_COUNT:
            msgRetryCount = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_MR_INTERVAL:
            msgRetryInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQCACH_CONNECTION_NAME:
            // String attributes come back padded to their fixed field length, so each one is
            // trimmed.
            connectionName = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQIACH_NETWORK_PRIORITY:
            netPriority = (int)p.GetValue();
            break;
          // The monitoring, statistics, alteration, cluster and queue-manager-name ids come from
          // CMQC, while the rest come from CMQCFC. All share this one switch, so two equal ids
          // from the two sets would not compile as case labels.
          case CMQC.MQIA_MONITORING_CHANNEL:
            channelMonitor = (MQC.ChannelMonitoringTypes)p.GetValue();
            break;
          case CMQC.MQIA_STATISTICS_CHANNEL:
            channelStats = (MQC.ChannelStatisticsTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_BATCH_HB:
            batchHeartbeatInterval = (int)p.GetValue();
            break;
          case CMQCFC.MQCACH_DESC:
            // Trim removes leading as well as trailing whitespace, so a description that starts
            // with spaces loses them too.
            description = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SEC_EXIT_NAME:
            securityExit = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_LOCAL_ADDRESS:
            xmitAddress = ((string)p.GetValue()).Trim();
            break;
          // DateTime.Parse reads the date with the current culture, so a date string that culture
          // cannot read throws FormatException and ends the whole call.
          case CMQC.MQCA_ALTERATION_DATE:
            // Date and time arrive as separate attributes in either order. Whichever comes second
            // keeps the other's part: a date of 2010-03-05 after a time of 14.30.15 gives
            // 2010-03-05 14:30:15.
            DateTime alterDate = DateTime.Parse(((string)p.GetValue()).Trim());
            // MinValue marks that neither part has been seen yet.
            if (alterationDate == DateTime.MinValue)
            {
              // With the date first, the value is that date at midnight, for example 2010-03-05
              // 00:00:00, until a time attribute replaces the clock part.
              alterationDate = alterDate;
            }
            else
            {
              // The date supplies year, month and day, while hours, minutes, seconds and
              // milliseconds come from the time stored earlier, which was parsed against the
              // current date.
              alterationDate = new DateTime(alterDate.Year, alterDate.Month, alterDate.Day,
                                            alterationDate.Hour, alterationDate.Minute, alterationDate.Second, alterationDate.Millisecond);
            }
            break;
          // In the "HH.mm.ss" pattern the dots are literal characters, so a time using any other
          // separator, such as colons, throws FormatException.
          case CMQC.MQCA_ALTERATION_TIME:
            // The time is given as hours, minutes and seconds separated by dots, such as 14.30.15.
            // Parsed alone, it takes today's date until a date attribute replaces it.
            DateTime alterTime = DateTime.ParseExact(((string)p.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);
            // This uses the same MinValue test as the date case: a time arriving first is stored
            // alone, and a later date keeps its clock part.
            if (alterationDate == DateTime.MinValue)
            {
              alterationDate = alterTime;
            }
            else
            {
              // The stored date keeps its year, month and day, and only the clock part comes from
              // the time. With 2010-03-05 00:00:00 stored and 14.30.15 arriving, the result is
              // 2010-03-05 14:30:15.
              alterationDate = new DateTime(alterationDate.Year, alterationDate.Month, alterationDate.Day,
                                            alterTime.Hour, alterTime.Minute, alterTime.Second, alterTime.Millisecond);
            }
            break;
          case CMQCFC.MQCACH_MCA_NAME:
            mcaAgent = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MODE_NAME:
            modename = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_USER_ID:
            userId = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_PASSWORD:
            password = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_XMIT_Q_NAME:
            transmissionQueue = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SEC_EXIT_USER_DATA:
            securityExitData = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SEND_EXIT_NAME:
            sendExit = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SEND_EXIT_USER_DATA:
            sendExitData = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_RCV_EXIT_NAME:
            receiveExit = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_RCV_EXIT_USER_DATA:
            receiveExitData = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MCA_USER_ID:
            mcaUser = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MSG_EXIT_NAME:
            messageExit = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MSG_EXIT_USER_DATA:
            messageExitData = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_TP_NAME:
            transactionProgram = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MR_EXIT_NAME:
            msgRetryExit = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_MR_EXIT_USER_DATA:
            msgRetryData = ((string)p.GetValue()).Trim();
            break;
          // The cluster name and namelist are copied only onto the two cluster channel types; for
          // every other type they are read and dropped.
          case CMQC.MQCA_CLUSTER_NAME:
            clusterName = ((string)p.GetValue()).Trim();
            break;
          case CMQC.MQCA_CLUSTER_NAMELIST:
            clusterNamelist = ((string)p.GetValue()).Trim();
            break;
          // The queue manager name is read for every type but copied only onto client-connection
          // channels.
          case CMQC.MQCA_Q_MGR_NAME:
            qmanager = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SSL_CIPHER_SPEC:
            cipherSpec = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQCACH_SSL_PEER_NAME:
            sslPeerName = ((string)p.GetValue()).Trim();
            break;
          case CMQCFC.MQIACH_MAX_MSG_LENGTH:
            maxMsgLength = (int)p.GetValue();
            break;
          // The type is read inside the loop but used only after it, so its position among the
          // attributes makes no difference.
          case CMQCFC.MQIACH_CHANNEL_TYPE:
            channelType = (MQC.ChannelTypes)p.GetValue();
            break;
          case CMQCFC.MQIACH_XMIT_PROTOCOL_TYPE:
            transportType = (MQC.TransmissionProtocolTypes)p.GetValue();
            break;
          // The three workload values reach only the cluster sender and cluster receiver objects.
          case CMQCFC.MQIACH_CLWL_CHANNEL_PRIORITY:
            clusterPriority = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_CLWL_CHANNEL_RANK:
            clusterRank = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_CLWL_CHANNEL_WEIGHT:
            clusterWeight = (int)p.GetValue();
            break;
          case CMQCFC.MQIACH_HDR_COMPRESSION:
            // The compression lists arrive as fixed-size int arrays. NOT_AVAILABLE entries only
            // pad the unused slots and are dropped, so only real choices remain.
            int[] headerCompression = (int[])p.GetValue();
            // The remaining entries keep their response order. For example, an array of five
            // holding two real values followed by three NOT_AVAILABLE entries becomes a
            // two-element array with those values in the same order.
            List<MQC.HeaderCompressionTypes> comp = new List<MQC.HeaderCompressionTypes>();
            foreach (int v in headerCompression)
            {
              // With no real entries this gives an empty array, not null.
              if (v != CMQXC.MQCOMPRESS_NOT_AVAILABLE)
              {
                comp.Add((MQC.HeaderCompressionTypes)v);
              }
            }
            // ToArray builds a new array, so a second header-compression attribute would replace
            // the first list rather than extend it.
            headerComp = comp.ToArray();
            break;
          case CMQCFC.MQIACH_MSG_COMPRESSION:
            // This uses the same filtering as the header list: slots equal to
            // MQCOMPRESS_NOT_AVAILABLE are skipped and the rest keep their order. The cast throws
            // InvalidCastException if the value is not an int array.
            int[] msgCompression = (int[])p.GetValue();
            List<MQC.MessageCompressionTypes> mComp = new List<MQC.MessageCompressionTypes>();
            foreach (int v in msgCompression)
            {
              if (v != CMQXC.MQCOMPRESS_NOT_AVAILABLE)
              {
                mComp.Add((MQC.MessageCompressionTypes)v);
              }
            }
            messageComp = mComp.ToArray();
            break;
        }
      }

      // Each channel type copies only the attributes that type carries. Values read for any other
      // attribute are dropped for that type.
      MQChannel channel = null;
      switch (channelType)
      {
        // Sender and Server get the same set of attributes.
        case MQC.ChannelTypes.Sender:
          // channel is typed as the base class, so every assignment casts it back. In each case,
          // the cast type must match the class created at the top of that case, or the cast throws
          // InvalidCastException at run time.
          channel = new MQSenderChannel();
          ((MQSenderChannel)channel).TransmissionQueueName = transmissionQueue;
          ((MQSenderChannel)channel).LocalAddress = xmitAddress;
          ((MQSenderChannel)channel).MessageChannelAgent = mcaAgent;
          ((MQSenderChannel)channel).ModeName = modename;
          ((MQSenderChannel)channel).TransactionProgramName = transactionProgram;
          ((MQSenderChannel)channel).BatchHeartbeat = batchHeartbeatInterval;
          ((MQSenderChannel)channel).BatchSize = batchSize;
          ((MQSenderChannel)channel).DisconnectInterval = disconnectInterval;
          ((MQSenderChannel)channel).ShortRetryCount = shortRetryCount;
          ((MQSenderChannel)channel).ShortRetryInterval = shortRetryInterval;
          ((MQSenderChannel)channel).LongRetryCount = longRetryCount;
          ((MQSenderChannel)channel).LongRetryInterval = longRetryInterval;
          ((MQSenderChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQSenderChannel)channel).DataConversion = dataConversion;
          ((MQSenderChannel)channel).MCAType = mcaType;
          ((MQSenderChannel)channel).MCAUserId = mcaUser;
          ((MQSenderChannel)channel).ConnectionName = connectionName;
          ((MQSenderChannel)channel).UserId = userId;
          ((MQSenderChannel)channel).Password = password;
          ((MQSenderChannel)channel).BatchWaitInterval = batchWaitInterval;
          ((MQSenderChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQSenderChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQSenderChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQSenderChannel)channel).OnlineStatisticsChannel = channelStats;
          break;
        case MQC.ChannelTypes.Server:
          // This list mirrors the sender list line for line, so adding an attribute to one without
          // the other makes the two types differ.
          channel = new MQServerChannel();
          ((MQServerChannel)channel).TransmissionQueueName = transmissionQueue;
          ((MQServerChannel)channel).LocalAddress = xmitAddress;
          ((MQServerChannel)channel).MessageChannelAgent = mcaAgent;
          ((MQServerChannel)channel).ModeName = modename;
          ((MQServerChannel)channel).TransactionProgramName = transactionProgram;
          ((MQServerChannel)channel).BatchHeartbeat = batchHeartbeatInterval;
          ((MQServerChannel)channel).BatchSize = batchSize;
          ((MQServerChannel)channel).DisconnectInterval = disconnectInterval;
          ((MQServerChannel)channel).ShortRetryCount = shortRetryCount;
          ((MQServerChannel)channel).ShortRetryInterval = shortRetryInterval;
          ((MQServerChannel)channel).LongRetryCount = longRetryCount;
          ((MQServerChannel)channel).LongRetryInterval = longRetryInterval;
          ((MQServerChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQServerChannel)channel).DataConversion = dataConversion;
          ((MQServerChannel)channel).MCAType = mcaType;
          ((MQServerChannel)channel).MCAUserId = mcaUser;
          ((MQServerChannel)channel).ConnectionName = connectionName;
          ((MQServerChannel)channel).UserId = userId;
          ((MQServerChannel)channel).Password = password;
          ((MQServerChannel)channel).BatchWaitInterval = batchWaitInterval;
          ((MQServerChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQServerChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQServerChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQServerChannel)channel).OnlineStatisticsChannel = channelStats;
          break;
        // Requester adds put authority, message retry and SSL client auth, but has no transmission
        // queue, retry timers or disconnect interval.
        case MQC.ChannelTypes.Requester:
          // Besides the fields listed above, the requester also gets no data conversion, batch
          // heartbeat or batch wait interval. It does take MCA type, local address, connection
          // name and user credentials, as the sender does.
          channel = new MQRequesterChannel();
          ((MQRequesterChannel)channel).MessageChannelAgent = mcaAgent;
          ((MQRequesterChannel)channel).ModeName = modename;
          ((MQRequesterChannel)channel).SSLClientAuthentication = sslAuth;
          ((MQRequesterChannel)channel).TransactionProgramName = transactionProgram;
          ((MQRequesterChannel)channel).BatchSize = batchSize;
          ((MQRequesterChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQRequesterChannel)channel).PutAuthority = putauth;
          ((MQRequesterChannel)channel).MessageRetryExitName = msgRetryExit;
          ((MQRequesterChannel)channel).MessageRetryExitUserData = msgRetryData;
          ((MQRequesterChannel)channel).MessageRetryCount = msgRetryCount;
          ((MQRequesterChannel)channel).MessageRetryInterval = msgRetryInterval;
          ((MQRequesterChannel)channel).MCAType = mcaType;
          ((MQRequesterChannel)channel).MCAUserId = mcaUser;
          ((MQRequesterChannel)channel).LocalAddress = xmitAddress;
          ((MQRequesterChannel)channel).ConnectionName = connectionName;
          ((MQRequesterChannel)channel).UserId = userId;
          ((MQRequesterChannel)channel).Password = password;
          ((MQRequesterChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQRequesterChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQRequesterChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQRequesterChannel)channel).OnlineStatisticsChannel = channelStats;
          break;
        // Receiver has no connection name or local address; it only accepts inbound connections.
        case MQC.ChannelTypes.Receiver:
          // Beyond the missing network fields, the receiver gets no MCA type, message channel
          // agent, mode name, transaction program, user ID or password. Its put authority, message
          // retry and SSL client auth match the requester's.
          channel = new MQReceiverChannel();
          ((MQReceiverChannel)channel).BatchSize = batchSize;
          ((MQReceiverChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQReceiverChannel)channel).PutAuthority = putauth;
          ((MQReceiverChannel)channel).MessageRetryExitName = msgRetryExit;
          ((MQReceiverChannel)channel).MessageRetryExitUserData = msgRetryData;
          ((MQReceiverChannel)channel).MessageRetryCount = msgRetryCount;
          ((MQReceiverChannel)channel).MessageRetryInterval = msgRetryInterval;
          ((MQReceiverChannel)channel).MCAUserId = mcaUser;
          ((MQReceiverChannel)channel).SSLClientAuthentication = sslAuth;
          ((MQReceiverChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQReceiverChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQReceiverChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQReceiverChannel)channel).OnlineStatisticsChannel = channelStats;
          break;
        // Server-connection channels carry only the MCA user, SSL client auth and monitoring
        // settings.
        case MQC.ChannelTypes.ServerConnection:
          // Statistics are not set for this type, so a statistics value read from the response is
          // dropped here.
          channel = new MQServerConnectionChannel();
          ((MQServerConnectionChannel)channel).MCAUserId = mcaUser;
          ((MQServerConnectionChannel)channel).SSLClientAuthentication = sslAuth;
          ((MQServerConnectionChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          break;
        // Client-connection is the only type that records the queue manager name.
        case MQC.ChannelTypes.ClientConnection:
          // Unlike the other outbound types, no MCA user, SSL client auth, heartbeat, monitoring
          // or statistics value is copied here.
          channel = new MQClientConnectionChannel();
          ((MQClientConnectionChannel)channel).LocalAddress = xmitAddress;
          ((MQClientConnectionChannel)channel).ModeName = modename;
          ((MQClientConnectionChannel)channel).TransactionProgramName = transactionProgram;
          ((MQClientConnectionChannel)channel).QueueManagerName = qmanager;
          ((MQClientConnectionChannel)channel).ConnectionName = connectionName;
          ((MQClientConnectionChannel)channel).UserId = userId;
          ((MQClientConnectionChannel)channel).Password = password;
          break;
        // Cluster channels also carry the cluster name, namelist and workload priority, rank and
        // weight; only the receiver side sets network priority.
        case MQC.ChannelTypes.ClusterReceiver:
          // The cluster receiver takes put authority, message retry and SSL client auth as the
          // receiver does. It does not take MCA type, message channel agent, user ID or password,
          // which only the cluster sender of the two has.
          channel = new MQClusterReceiverChannel();
          ((MQClusterReceiverChannel)channel).LocalAddress = xmitAddress;
          ((MQClusterReceiverChannel)channel).ModeName = modename;
          ((MQClusterReceiverChannel)channel).SSLClientAuthentication = sslAuth;
          ((MQClusterReceiverChannel)channel).TransactionProgramName = transactionProgram;
          ((MQClusterReceiverChannel)channel).ConnectionName = connectionName;
          ((MQClusterReceiverChannel)channel).BatchHeartbeat = batchHeartbeatInterval;
          ((MQClusterReceiverChannel)channel).DisconnectInterval = disconnectInterval;
          ((MQClusterReceiverChannel)channel).ShortRetryCount = shortRetryCount;
          ((MQClusterReceiverChannel)channel).ShortRetryInterval = shortRetryInterval;
          ((MQClusterReceiverChannel)channel).LongRetryCount = longRetryCount;
          ((MQClusterReceiverChannel)channel).LongRetryInterval = longRetryInterval;
          ((MQClusterReceiverChannel)channel).DataConversion = dataConversion;
          ((MQClusterReceiverChannel)channel).BatchSize = batchSize;
          ((MQClusterReceiverChannel)channel).PutAuthority = putauth;
          ((MQClusterReceiverChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQClusterReceiverChannel)channel).MCAUserId = mcaUser;
          ((MQClusterReceiverChannel)channel).MessageRetryExitName = msgRetryExit;
          ((MQClusterReceiverChannel)channel).MessageRetryExitUserData = msgRetryData;
          ((MQClusterReceiverChannel)channel).MessageRetryCount = msgRetryCount;
          ((MQClusterReceiverChannel)channel).MessageRetryInterval = msgRetryInterval;
          ((MQClusterReceiverChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQClusterReceiverChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQClusterReceiverChannel)channel).BatchWaitInterval = batchWaitInterval;
          ((MQClusterReceiverChannel)channel).ClusterName = clusterName;
          ((MQClusterReceiverChannel)channel).ClusterNamelist = clusterNamelist;
          ((MQClusterReceiverChannel)channel).NetworkPriority = netPriority;
          ((MQClusterReceiverChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQClusterReceiverChannel)channel).OnlineStatisticsChannel = channelStats;
          ((MQClusterReceiverChannel)channel).ClusterWorkloadPriority = clusterPriority;
          ((MQClusterReceiverChannel)channel).ClusterWorkloadRank = clusterRank;
          ((MQClusterReceiverChannel)channel).ClusterWorkloadWeight = clusterWeight;
          break;
        case MQC.ChannelTypes.ClusterSender:
          // The cluster sender gets no network priority, put authority, message retry settings or
          // SSL client auth; values read for those are dropped.
          channel = new MQClusterSenderChannel();
          ((MQClusterSenderChannel)channel).ConnectionName = connectionName;
          ((MQClusterSenderChannel)channel).LocalAddress = xmitAddress;
          ((MQClusterSenderChannel)channel).ModeName = modename;
          ((MQClusterSenderChannel)channel).TransactionProgramName = transactionProgram;
          ((MQClusterSenderChannel)channel).BatchHeartbeat = batchHeartbeatInterval;
          ((MQClusterSenderChannel)channel).BatchSize = batchSize;
          ((MQClusterSenderChannel)channel).DataConversion = dataConversion;
          ((MQClusterSenderChannel)channel).DisconnectInterval = disconnectInterval;
          ((MQClusterSenderChannel)channel).LongRetryCount = longRetryCount;
          ((MQClusterSenderChannel)channel).LongRetryInterval = longRetryInterval;
          ((MQClusterSenderChannel)channel).MCAType = mcaType;
          ((MQClusterSenderChannel)channel).SequenceNumberWrap = sequenceWrap;
          ((MQClusterSenderChannel)channel).ShortRetryCount = shortRetryCount;
          ((MQClusterSenderChannel)channel).ShortRetryInterval = shortRetryInterval;
          ((MQClusterSenderChannel)channel).MessageChannelAgent = mcaAgent;
          ((MQClusterSenderChannel)channel).MCAUserId = mcaUser;
          ((MQClusterSenderChannel)channel).UserId = userId;
          ((MQClusterSenderChannel)channel).Password = password;
          ((MQClusterSenderChannel)channel).HeartbeatInterval = heartbeatInterval;
          ((MQClusterSenderChannel)channel).NonPersistentMessageSpeed = npmSpeed;
          ((MQClusterSenderChannel)channel).BatchWaitInterval = batchWaitInterval;
          ((MQClusterSenderChannel)channel).ClusterName = clusterName;
          ((MQClusterSenderChannel)channel).ClusterNamelist = clusterNamelist;
          ((MQClusterSenderChannel)channel).OnlineMonitoringDataCollection = channelMonitor;
          ((MQClusterSenderChannel)channel).OnlineStatisticsChannel = channelStats;
          ((MQClusterSenderChannel)channel).ClusterWorkloadPriority = clusterPriority;
          ((MQClusterSenderChannel)channel).ClusterWorkloadRank = clusterRank;
          ((MQClusterSenderChannel)channel).ClusterWorkloadWeight = clusterWeight;
          break;
        // An unrecognised or missing channel type still returns a base MQChannel with the common
        // fields below, so the result is never null.
        default:
          // Every type-specific local is dropped in this branch; only the common block below fills
          // the object.
          channel = new MQChannel();
          break;
      }
      // These common attributes are set on every channel type after the type-specific ones.
      channel.QueueManager = host;
      // The name comes from the argument, not the response. The loop has no case for the
      // channel-name attribute, so the object shows what the caller passed.
      channel.Name = name;
      channel.ChannelType = channelType;
      channel.TransmissionProtocolType = transportType;
      channel.Description = description;
      channel.SecurityExitName = securityExit;
      channel.SSLCipherSpec = cipherSpec;
      channel.SSLPeerName = sslPeerName;
      channel.MessageExitName = messageExit;
      channel.SendExitName = sendExit;
      channel.ReceiveExitName = receiveExit;
      // The length is 0 when the response omits it, the same value as an explicit 0.
      channel.MaximumMessageLength = maxMsgLength;
      channel.SecurityExitUserData = securityExitData;
      channel.MessageExitUserData = messageExitData;
      channel.SendExitUserData = sendExitData;
      channel.ReceiveExitUserData = receiveExitData;
      // This stays DateTime.MinValue when neither date nor time arrived. With only a time, it
      // carries the date on which that time was parsed.
      channel.AlterationDateTime = alterationDate;
      // Both compression properties always receive a non-null array: either the empty default or
      // the filtered list.
      channel.SupportedHeaderDataCompression = headerComp;
      channel.KeepAliveInterval = keepAliveInterval;
      channel.SupportedDataCompression = messageComp;

      // The result is never null, and its runtime class follows the channel-type attribute, so
      // callers can test it with is or as to reach type-specific properties.
      return channel;
    }
  }
}
