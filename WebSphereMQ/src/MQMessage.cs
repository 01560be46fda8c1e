namespace WebSphereMQ
{
    /// <summary>
    /// Represents a WMQ Message object.
    /// </summary>
    public class MQMessage : IBM.WMQ.MQMessage
    {
        /// <summary>
        /// Parameterless constructor so PowerShell can create a message with New-Object.
        /// </summary>
        public MQMessage()
            : base()
        {
        }
    }
}
