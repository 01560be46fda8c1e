/*
 * Caches messaging queue manager connections for cmdlets in one process-wide instance. Local
 * bindings connections are keyed by queue manager name, and client connections are keyed by
 * connection definition. Each lookup first scans its table and returns a cached handle on a match.
 * Otherwise it opens a new connection with the matching transport properties, stores it and
 * returns it. Messaging failures are written to the calling cmdlet as non-terminating errors and
 * produce null. When the instance is finalized, it disconnects every cached queue manager in both
 * tables.
 */
using System;

using System.Collections;
using IBM.WMQ;
using System.Management.Automation;
using System.Reflection;

namespace WebSphereMQ
{
    public class ConnectionPool
    {
        /// <summary>
        /// Shared instance, created lazily by GetConnectionPool; the constructor is private, so no
        /// other instance can be made outside this class.
        /// </summary>
        public static ConnectionPool singleton;
 
        /// <summary>
        /// Creates the instance on the first call and hands back that same object on every later
        /// call, so all cmdlets share both connection tables.
        /// </summary>
        public static ConnectionPool GetConnectionPool()
        {

            if (singleton == null)
            {
                singleton = new ConnectionPool();
            }
            return singleton;
        }

        /// <summary>
        /// Maps a queue manager name string to its bindings-transport MQQueueManager.
        /// </summary>
        Hashtable localConnections = new Hashtable();
        /// <summary>
        /// Maps MQQmgrConnDef keys to client-transport MQQueueManager handles; lookups go through
        /// the definition's Equals in a scan rather than a hashed lookup.
        /// </summary>
        Hashtable remoteConnections = new Hashtable();

        private ConnectionPool()
        {

        }

        public IBM.WMQ.MQQueueManager GetConnectionFromPool(Cmdlet parent, String qmgrname)
        {
            IBM.WMQ.MQQueueManager localQmgr = null;
            parent.WriteDebug("In the GetConnectionFromPool:" + localConnections.Count);

            if (localConnections.Count > 0)
            {
                parent.WriteDebug("Inside the GetConnectionFromPool");
                // Linear scan comparing each key's string form with the requested name using
                // ordinal, case-sensitive equality; the first match is returned.
                IDictionaryEnumerator enumerator = localConnections.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Key.ToString().Equals(qmgrname))
                    {
                        return ((IBM.WMQ.MQQueueManager)enumerator.Value);
                    }
                }
            }
            
                Hashtable allprops = new Hashtable();
                // The bindings transport needs only the queue manager name, so no host, channel or
                // port is set here.
                allprops.Add(IBM.WMQ.MQC.TRANSPORT_PROPERTY, IBM.WMQ.MQC.TRANSPORT_MQSERIES_BINDINGS);
                parent.WriteDebug("Createing connection:" +qmgrname);
                try
                {
                    localQmgr = new IBM.WMQ.MQQueueManager(qmgrname, allprops);
                    // The handle is cached only after the constructor succeeds, so a failed
                    // connect leaves nothing in the table and the next call tries again.
                    localConnections.Add(qmgrname, localQmgr);
                    return localQmgr;
                }
                catch (IBM.WMQ.MQException e1)
                {
                    // A messaging failure is written as a non-terminating error and the method
                    // returns null, so callers must handle a null queue manager.
                    parent.WriteError(new ErrorRecord(e1, "Error connecting to " + qmgrname, ErrorCategory.ConnectionError, qmgrname));
                }
                catch (Exception e)
                {
                    // Any non-messaging exception is logged at debug level and then passed on to
                    // the caller.
                    parent.WriteDebug(e.ToString());
                    throw e;
                }

            // Reached only after an MQException has been written as an error.
            return null;
        }

      public IBM.WMQ.MQQueueManager GetConnectionFromPool(Cmdlet parent, MQQmgrConnDef ConnectionDefinition)
            {
                parent.WriteDebug("Getting a connection to remote queue manager " + ConnectionDefinition.Name);
                IDictionaryEnumerator enumerator = remoteConnections.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    MQQmgrConnDef nextConn = ((MQQmgrConnDef)enumerator.Key);
                    // Whether a cached handle is reused depends entirely on MQQmgrConnDef.Equals
                    // against the requested definition.
                    if (nextConn.Equals(ConnectionDefinition))
                    {
                        parent.WriteDebug("Found a cached connection handle - will reuse");
                        return ((IBM.WMQ.MQQueueManager)enumerator.Value);
                    }
                }
                parent.WriteDebug("Unable to find cached connection handle - will create new connection now");
                Hashtable allprops = new Hashtable();
                // Client transport: the host name, channel and port all come from the definition,
                // and its Name is the queue manager to connect to.
                allprops.Add(IBM.WMQ.MQC.TRANSPORT_PROPERTY, IBM.WMQ.MQC.TRANSPORT_MQSERIES_CLIENT);
                allprops.Add(IBM.WMQ.MQC.HOST_NAME_PROPERTY, ConnectionDefinition.Hostname);
                allprops.Add(IBM.WMQ.MQC.CHANNEL_PROPERTY, ConnectionDefinition.Channel);
                allprops.Add(IBM.WMQ.MQC.PORT_PROPERTY, ConnectionDefinition.Port);
  
                parent.WriteDebug("Specified connection details");

                IBM.WMQ.MQQueueManager qmgr = null;
                try
                {
 
                    qmgr = new IBM.WMQ.MQQueueManager(ConnectionDefinition.Name, allprops);
                    parent.WriteDebug("Suuccessfully created queue manager object. Caching handle...");
                    // The definition object itself becomes the key, so later calls match it
                    // through the Equals scan above.
                    remoteConnections.Add(ConnectionDefinition, qmgr);
                    return qmgr;
                }
                catch (IBM.WMQ.MQException m)
                {
                    parent.WriteDebug(m.Message);
                    parent.WriteDebug("WMQ ERR: " + m.ReasonCode);
                    parent.WriteError(new ErrorRecord(m, "Error connecting to " + ConnectionDefinition.Name, ErrorCategory.ConnectionError, ConnectionDefinition));
                }
                catch (TargetInvocationException invokeException)
                {
                    parent.WriteDebug(invokeException.Message);
                    parent.WriteDebug(invokeException.StackTrace);
                    parent.WriteDebug(invokeException.InnerException.Message);
                    parent.WriteDebug(invokeException.InnerException.StackTrace);
                }
                catch (Exception e)
                {
                    parent.WriteDebug(e.GetType().ToString());
                    parent.WriteDebug(e.Message);
                }
                // Every failure path ends here, so a failed remote connect yields null rather than
                // an exception; a messaging failure has been written as an error.
                return null; 
            }


          /// <summary>
          /// The finalizer disconnects every cached handle, local first and then remote.
          /// </summary>
          ~ConnectionPool()
          { 
              foreach (IBM.WMQ.MQQueueManager qmgr in localConnections.Values)
              {
                  qmgr.Disconnect();
              }
              foreach (IBM.WMQ.MQQueueManager qmgr in remoteConnections.Values)
              {
                  qmgr.Disconnect();
              }
          }
    }
}
