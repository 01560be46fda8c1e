namespace WebSphereMQ
{
    using IBM.WMQ;

    /// <summary>
    /// Cluster receiver channel settings by property code; string and integer codes are kept in
    /// separate switches.
    /// </summary>
    public class MQClusterReceiverChannel : MQChannel
    {
        public string LocalAddress;
        public string ModeName;
        public MQC.SSLClientAuthTypes SSLClientAuthentication;
        public string TransactionProgramName;
        public string ConnectionName;
        public int BatchHeartbeat;
        public int DisconnectInterval;
        public int ShortRetryCount;
        public int ShortRetryInterval;
        public int LongRetryCount;
        public int LongRetryInterval;
        public MQC.DataConversionTypes DataConversion;
        public int BatchSize;
        public MQC.PutAuthorityTypes PutAuthority;
        public int SequenceNumberWrap;
        public string MCAUserId;
        public string MessageRetryExitName;
        public string MessageRetryExitUserData;
        public int MessageRetryCount;
        public int MessageRetryInterval;
        public int HeartbeatInterval;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public int BatchWaitInterval;
        public string ClusterName;
        public string ClusterNamelist;
        public int NetworkPriority;
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;
        public int ClusterWorkloadPriority;
        public int ClusterWorkloadRank;
        public int ClusterWorkloadWeight;

        /// <summary>
        /// Shares the connection, mode, TP, local address, MCA user and retry-exit codes with
        /// MQRequesterChannel, and adds the two cluster codes.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                // ClusterName and ClusterNamelist have their own codes, so both values are
                // returned independently.
                case 0x7ed:
                    return new string[] { this.ClusterName };

                case 0x7ee:
                    return new string[] { this.ClusterNamelist };

                case 0xdb2:
                    return new string[] { this.ConnectionName };

                case 0xdaf:
                    return new string[] { this.ModeName };

                case 0xdb0:
                    return new string[] { this.TransactionProgramName };

                case 0xdc0:
                    return new string[] { this.LocalAddress };

                case 0xdc7:
                    return new string[] { this.MCAUserId };

                case 0xdce:
                    return new string[] { this.MessageRetryExitName };

                case 0xdcf:
                    return new string[] { this.MessageRetryExitUserData };
            }
            return base.GetStrProperties(propertyid);
        }

        /// <summary>
        /// Codes must not repeat within a switch; a duplicate case label would not compile, and a
        /// missing one silently defers to MQChannel.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                // BatchHeartbeat, BatchWaitInterval and the retry values are returned as stored,
                // with no unit conversion.
                case 0x61f:
                    return new int[] { this.BatchHeartbeat };

                case 0x5de:
                    return new int[] { this.BatchSize };

                case 0x5eb:
                    return new int[] { (int) this.DataConversion };

                case 0x5df:
                    return new int[] { this.DisconnectInterval };

                case 0x5e3:
                    return new int[] { this.LongRetryCount };

                case 0x5e2:
                    return new int[] { this.LongRetryInterval };

                case 0x7a:
                    return new int[] { (int) this.OnlineMonitoringDataCollection };

                case 0x81:
                    return new int[] { (int) this.OnlineStatisticsChannel };

                case 0x5e4:
                    return new int[] { (int) this.PutAuthority };

                case 0x5e5:
                    return new int[] { this.SequenceNumberWrap };

                case 0x608:
                    return new int[] { this.MessageRetryCount };

                case 0x609:
                    return new int[] { this.MessageRetryInterval };

                case 0x61d:
                    return new int[] { this.NetworkPriority };

                case 0x61a:
                    return new int[] { (int) this.NonPersistentMessageSpeed };

                case 0x61b:
                    return new int[] { this.HeartbeatInterval };

                case 0x620:
                    return new int[] { (int) this.SSLClientAuthentication };

                case 0x5e1:
                    return new int[] { this.ShortRetryCount };

                case 0x5e0:
                    return new int[] { this.ShortRetryInterval };

                case 0x61c:
                    return new int[] { this.BatchWaitInterval };

                // The three cluster workload codes are adjacent numbers but are not in order: rank
                // 0x629, priority 0x62a, weight 0x62b.
                case 0x62a:
                    return new int[] { this.ClusterWorkloadPriority };

                case 0x629:
                    return new int[] { this.ClusterWorkloadRank };

                case 0x62b:
                    return new int[] { this.ClusterWorkloadWeight };
            }
            return base.GetIntProperties(propertyid);
        }
    }
}
