namespace WebSphereMQ
{
  /// <summary> Status of a NetBIOS listener. </summary>
  /// <exclude/>
  public class MQNetBIOSListenerStatus : MQListenerStatus
  {
    /// <exclude/>
    public int Adapter;

    /// <exclude/>
    public int Commands;

    /// <exclude/>
    public string LocalName;

    /// <exclude/>
    public int NetBIOSNames;

    /// <exclude/>
    public int Sessions;
  }
}
