/*
 * Wraps a queue manager reached over a client connection. It keeps the host, port and channel from
 * its connection definition and hands out pooled connections for that definition.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.Principal;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  // A custom Queue manager class for remote connections
  public class MQQueueManagerRemote : MQQueueManager
  {
    // The classes default constructor/s
    public MQQueueManagerRemote(IBM.WMQ.MQQueueManager qmgrconn, MQQmgrConnDef remoteconn) : base (qmgrconn)
    {
      this.Hostname = remoteconn.Hostname;
      this.Port = remoteconn.Port;
      this.Channel = remoteconn.Channel;
      this.ConnDef = remoteconn;
    }

    // The class fields
    public String Hostname;
    public Int32 Port;
    public String Channel;
    private MQQmgrConnDef ConnDef;

    /// <summary>
    /// Each call asks the pool from ConnectionPool.GetConnectionPool() for a connection matching
    /// the stored ConnDef.
    /// </summary>
    public override IBM.WMQ.MQQueueManager GetConnection(Cmdlet parent)
    {
      return ConnectionPool.GetConnectionPool().GetConnectionFromPool(parent, this.ConnDef);

    }
  }
}
