using System;

namespace WebSphereMQ
{
  /// <exclude/>
  public class MQQmgrConnDef
  {
    /// <exclude/>
    public string Name;
    /// <exclude/>
    public string Hostname;
    /// <exclude/>
    public int Port;
    /// <exclude/>
    public string Channel;
    /// <exclude/>
    public override bool Equals(System.Object obj)
    {
      // Non-matching types and null give false. A null Name, Hostname or Channel on the other
      // object throws NullReferenceException.
      if (obj is MQQmgrConnDef)
      {
        MQQmgrConnDef other = (MQQmgrConnDef)obj;
        // Equals is overridden without GetHashCode, so two equal definitions can still land in
        // different hash buckets.
        if ((other.Name.Equals(this.Name)) &&
          (other.Hostname.Equals(this.Hostname)) &&
          (other.Port == this.Port) &&
          (other.Channel.Equals(this.Channel)))
          return true;
      }
      return false;
    }
  }
}
