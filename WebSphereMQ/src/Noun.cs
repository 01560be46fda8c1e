namespace WebSphereMQ
{
    /// <summary>
    /// Cmdlet nouns shared by the cmdlet attributes that name them through this class.
    /// </summary>
    public static class Noun
    {
        public const string WMQChannel = "WMQChannel";
        public const string WMQListener = "WMQListener";
        public const string WMQListenerStatus = "WMQListenerStatus";
        public const string WMQMessage = "WMQMessage";
    }
}
