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
      // Non-matching types and null give false; unset fields compare equal only to unset ones.
      if (obj is MQQmgrConnDef)
      {
        MQQmgrConnDef other = (MQQmgrConnDef)obj;
        if ((string.Equals(other.Name, this.Name)) &&
          (string.Equals(other.Hostname, this.Hostname)) &&
          (other.Port == this.Port) &&
          (string.Equals(other.Channel, this.Channel)))
          return true;
      }
      return false;
    }
    /// <exclude/>
    public override int GetHashCode()
    {
      return HashCode.Combine(Name, Hostname, Port, Channel);
    }
  }
}
