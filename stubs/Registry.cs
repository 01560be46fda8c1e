// Stand-in for the Windows registry (a Windows host facility that .NET refuses on this machine):
// only what GetWMQQueueManager.cs calls. The queue manager configuration key lists the stand-in's
// queue managers (WMQ_QMGRS), each as a subkey with the value "Name"; any other key is absent.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Win32
{
    public static class Registry
    {
        public static readonly RegistryKey LocalMachine = new RegistryKey(null, null);
    }

    public class RegistryKey : System.IDisposable
    {
        const string QueueManagers = @"SOFTWARE\IBM\MQSeries\CurrentVersion\Configuration\QueueManager";
        readonly string path;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal RegistryKey(string path, string queueManager)
        {
            this.path = path;
            if (queueManager != null) values["Name"] = queueManager;
        }

        public string[] GetSubKeyNames()
        {
            return path == QueueManagers ? IBM.WMQ.QueueManagerState.Names() : new string[0];
        }

        public RegistryKey OpenSubKey(string name) { return OpenSubKey(name, false); }

        public RegistryKey OpenSubKey(string name, bool writable)
        {
            if (path == null) return name == QueueManagers ? new RegistryKey(name, null) : null;
            return GetSubKeyNames().Contains(name) ? new RegistryKey(path + "\\" + name, name) : null;
        }

        public void Dispose() { }

        public object GetValue(string name)
        {
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }
    }
}
