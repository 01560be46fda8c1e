namespace WebSphereMQ
{
    using IBM.WMQ;

    /// <summary>
    /// Requester channel settings exposed by numeric property code; codes not handled here fall
    /// through to MQChannel.
    /// </summary>
    public class MQRequesterChannel : MQChannel
    {
        public string MessageChannelAgent;
        public string ModeName;
        public MQC.SSLClientAuthTypes SSLClientAuthentication;
        public string TransactionProgramName;
        public int BatchSize;
        public int SequenceNumberWrap;
        public MQC.PutAuthorityTypes PutAuthority;
        public string MessageRetryExitName;
        public string MessageRetryExitUserData;
        public int MessageRetryCount;
        public int MessageRetryInterval;
        public MQC.MCATypeTypes MCAType;
        public string MCAUserId;
        public string LocalAddress;
        public string ConnectionName;
        public string UserId;
        public string Password;
        public int HeartbeatInterval;
        public MQC.NonPersistentMessageSpeedTypes NonPersistentMessageSpeed;
        public MQC.ChannelMonitoringTypes OnlineMonitoringDataCollection;
        public MQC.ChannelStatisticsTypes OnlineStatisticsChannel;

        /// <summary>
        /// Returns a one-element array for each code this class owns; any other code is answered by
        /// the base class.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 0xdb3:
                    return new string[] { this.MessageChannelAgent };

                case 0xdaf:
                    return new string[] { this.ModeName };

                case 0xdb0:
                    return new string[] { this.TransactionProgramName };

                // Password is handed back as plain text to any caller that asks for this code.
                case 0xdbe:
                    return new string[] { this.Password };

                case 0xdb2:
                    return new string[] { this.ConnectionName };

                case 0xdbd:
                    return new string[] { this.UserId };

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
        /// Enum fields are cast to int, so each returned value is the enum's underlying constant.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 0x5de:
                    return new int[] { this.BatchSize };

                // The monitoring and statistics codes here are numerically small next to the 0x5xx
                // and 0x6xx channel codes, yet they are still handled in this switch.
                case 0x7a:
                    return new int[] { (int) this.OnlineMonitoringDataCollection };

                case 0x81:
                    return new int[] { (int) this.OnlineStatisticsChannel };

                case 0x620:
                    return new int[] { (int) this.SSLClientAuthentication };

                case 0x5ed:
                    return new int[] { (int) this.MCAType };

                case 0x608:
                    return new int[] { this.MessageRetryCount };

                case 0x609:
                    return new int[] { this.MessageRetryInterval };

                case 0x5e4:
                    return new int[] { (int) this.PutAuthority };

                case 0x5e5:
                    return new int[] { this.SequenceNumberWrap };

                case 0x61b:
                    return new int[] { this.HeartbeatInterval };

                case 0x61a:
                    return new int[] { (int) this.NonPersistentMessageSpeed };
            }
            // A code that appears in neither switch is resolved entirely by MQChannel.
            return base.GetIntProperties(propertyid);
        }
    }
}
