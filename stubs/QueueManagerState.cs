// Stand-in for a queue manager (this machine cannot run one): the queue managers named in the
// environment variable WMQ_QMGRS exist in this process. Each starts empty when first connected to
// and keeps its attributes, object definitions, messages and run states for the life of the
// process. The command server (CommandServer.cs) and the queue calls (MQClient.cs) work on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace IBM.WMQ
{
    internal enum ObjectKind { Queue, Channel, Listener, Process, Namelist, Service, Topic, Subscription }

    internal class StoredMessage
    {
        public long Sequence;
        public DateTime PutTime;
        public MQMessage Message;
    }

    internal class QueueHandle
    {
        public string Name, BaseName;
        public int Options, ThreadId;
        public long BrowseSequence;
    }

    internal class QueueData
    {
        public readonly List<StoredMessage> Messages = new List<StoredMessage>();
        public readonly List<QueueHandle> Handles = new List<QueueHandle>();
        public long NextSequence = 1;
        public DateTime? LastPut, LastGet;

        public int OpenInputCount { get { return Handles.Count(h => QueueManagerState.IsInput(h.Options)); } }
        public int OpenOutputCount { get { return Handles.Count(h => (h.Options & MQC.MQOO_OUTPUT) != 0); } }
    }

    internal class QueueManagerState
    {
        static readonly Dictionary<string, QueueManagerState> started = new Dictionary<string, QueueManagerState>();

        internal readonly object Lock = new object();
        internal readonly Dictionary<int, object> Attributes = new Dictionary<int, object>();
        internal readonly Dictionary<ObjectKind, SortedDictionary<string, Dictionary<int, object>>> Objects =
            Enum.GetValues(typeof(ObjectKind)).Cast<ObjectKind>().ToDictionary(k => k, k => new SortedDictionary<string, Dictionary<int, object>>(StringComparer.Ordinal));
        internal readonly Dictionary<string, QueueData> Queues = new Dictionary<string, QueueData>();
        internal readonly Dictionary<string, int> ChannelStatus = new Dictionary<string, int>();
        internal readonly Dictionary<string, DateTime> ChannelStart = new Dictionary<string, DateTime>();
        internal readonly Dictionary<string, DateTime> RunningListeners = new Dictionary<string, DateTime>();
        internal readonly HashSet<string> RunningServices = new HashSet<string>();

        /// <summary>The queue manager names this machine has: WMQ_QMGRS, split at blanks or commas.</summary>
        internal static string[] Names()
        {
            return (Environment.GetEnvironmentVariable("WMQ_QMGRS") ?? "")
                .Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static QueueManagerState Find(string name)
        {
            if (!Names().Contains(name)) return null;
            lock (started)
            {
                QueueManagerState qm;
                if (!started.TryGetValue(name, out qm)) started[name] = qm = new QueueManagerState(name);
                return qm;
            }
        }

        QueueManagerState(string name)
        {
            // Integer attributes start at 0 (off, disabled, none) unless set below.
            foreach (int id in new[] { 25, 30, 33, 39, 47, 48, 49, 50, 51, 52, 53, 55, 56, 58, 64, 65, 69, 73, 74, 75, 76, 77,
                92, 93, 94, 97, 98, 99, 101, 102, 103, 104, 105, 106, 107, 108, 110, 111, 112, 113, 115, 116, 117, 118,
                119, 120, 122, 123, 124, 127, 128, 129, 130, 131, 133, 134, 135, 136, 137, 138, 140 })
                Attributes[id] = 0;
            foreach (int id in new[] { 2006, 2014, 2025, 2026, 2033, 2034, 2035, 2036, 2041, 2049, 2050, 2051, 2071, 2072, 2073, 2074, 2075, 3080 })
                Attributes[id] = "";
            DateTime now = DateTime.Now;
            Attributes[MQC.MQCA_Q_MGR_NAME] = name;
            Attributes[MQC.MQCA_Q_MGR_IDENTIFIER] = name + "_" + now.ToString("yyyy-MM-dd_HH.mm.ss", CultureInfo.InvariantCulture);
            Attributes[MQC.MQCA_COMMAND_INPUT_Q_NAME] = "SYSTEM.ADMIN.COMMAND.QUEUE";
            Attributes[MQC.MQIA_PLATFORM] = MQC.MQPL_UNIX;
            Attributes[MQC.MQIA_COMMAND_LEVEL] = 700;
            Attributes[MQC.MQIA_CODED_CHAR_SET_ID] = 1208;
            Attributes[MQC.MQIA_MAX_PRIORITY] = 9;
            Attributes[MQC.MQIA_MAX_MSG_LENGTH] = 4194304;
            Attributes[MQC.MQIA_MAX_HANDLES] = 256;
            Attributes[MQC.MQIA_MAX_UNCOMMITTED_MSGS] = 10000;
            Attributes[MQC.MQIA_SYNCPOINT] = 1;
            Attributes[MQC.MQIA_DIST_LISTS] = MQC.MQDL_SUPPORTED;
            Attributes[MQC.MQIA_TRIGGER_INTERVAL] = 999999999;
            Attributes[MQC.MQIA_ACTIVE_CHANNELS] = 100;
            Attributes[109] = 100;
            Attributes[114] = 200;
            Stamp(Attributes, true);
        }

        internal object Attribute(int id)
        {
            lock (Lock) return Attributes[id];
        }

        internal static void Stamp(Dictionary<int, object> attributes, bool creation)
        {
            DateTime now = DateTime.Now;
            string date = Date(now), time = Time(now);
            attributes[MQC.MQCA_ALTERATION_DATE] = date;
            attributes[MQC.MQCA_ALTERATION_TIME] = time;
            if (creation)
            {
                attributes[MQC.MQCA_CREATION_DATE] = date;
                attributes[MQC.MQCA_CREATION_TIME] = time;
            }
        }

        /// <summary>Dates and times as the queue manager reports them: "yyyy-MM-dd" and "HH.mm.ss".</summary>
        internal static string Date(DateTime t) { return t.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        internal static string Time(DateTime t) { return t.ToString("HH.mm.ss", CultureInfo.InvariantCulture); }

        internal Dictionary<int, object> Definition(ObjectKind kind, string name)
        {
            Dictionary<int, object> def;
            return name != null && Objects[kind].TryGetValue(name, out def) ? def : null;
        }

        internal static int Int(Dictionary<int, object> def, int id, int otherwise)
        {
            object v;
            if (def == null || !def.TryGetValue(id, out v)) return otherwise;
            return v is int[] ? ((int[])v)[0] : (int)v;
        }

        internal bool HasRunningTcpListener(int port)
        {
            lock (Lock)
                return RunningListeners.Keys.Select(n => Definition(ObjectKind.Listener, n)).Any(def => def != null
                    && Int(def, MQC.MQIACH_XMIT_PROTOCOL_TYPE, MQC.MQXPT_TCP) == MQC.MQXPT_TCP && Int(def, MQC.MQIACH_PORT, 1414) == port);
        }

        internal bool HasServerConnectionChannel(string name)
        {
            lock (Lock)
                return Int(Definition(ObjectKind.Channel, (name ?? "").Trim()), MQC.MQIACH_CHANNEL_TYPE, 0) == MQC.MQCHT_SVRCONN;
        }

        internal QueueData Data(string baseName)
        {
            QueueData data;
            if (!Queues.TryGetValue(baseName, out data)) Queues[baseName] = data = new QueueData();
            return data;
        }

        static bool Has(int options, int flag) { return (options & flag) != 0; }

        internal static bool IsInput(int options)
        {
            return Has(options, MQC.MQOO_INPUT_AS_Q_DEF | MQC.MQOO_INPUT_SHARED | MQC.MQOO_INPUT_EXCLUSIVE);
        }

        static MQException Fail(int reason) { return new MQException(MQC.MQCC_FAILED, reason); }

        /// <summary>
        /// Accepts only local queues and aliases of local queues, failing every other type with
        /// MQRC_UNKNOWN_OBJECT_NAME. It checks no open options, so unlike a real queue manager it
        /// lets a second handle open a queue for exclusive input.
        /// </summary>
        internal QueueHandle Open(string queueName, int options)
        {
            lock (Lock)
            {
                string name = (queueName ?? "").Trim();
                Dictionary<int, object> def = Definition(ObjectKind.Queue, name);
                string baseName = name;
                if (Int(def, MQC.MQIA_Q_TYPE, 0) == MQC.MQQT_ALIAS)
                {
                    baseName = ((string)def[MQC.MQCA_BASE_Q_NAME]).Trim();
                    def = Definition(ObjectKind.Queue, baseName);
                }
                if (Int(def, MQC.MQIA_Q_TYPE, 0) != MQC.MQQT_LOCAL) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
                var handle = new QueueHandle { Name = name, BaseName = baseName, Options = options, ThreadId = Environment.CurrentManagedThreadId };
                Data(baseName).Handles.Add(handle);
                return handle;
            }
        }

        /// <summary>An attribute of the queue as opened or of its base queue is set (inhibit get or put).</summary>
        bool Inhibited(QueueHandle handle, int id)
        {
            return Int(Definition(ObjectKind.Queue, handle.Name), id, 0) == 1 || Int(Definition(ObjectKind.Queue, handle.BaseName), id, 0) == 1;
        }

        internal void Put(QueueHandle handle, MQMessage message, int putOptions)
        {
            lock (Lock)
            {
                // Nothing checks that the handle was opened for output, which a real queue manager
                // enforces with MQRC_NOT_OPEN_FOR_OUTPUT.
                if (Inhibited(handle, MQC.MQIA_INHIBIT_PUT)) throw Fail(MQC.MQRC_PUT_INHIBITED);
                Dictionary<int, object> def = Definition(ObjectKind.Queue, handle.BaseName);
                QueueData data = Data(handle.BaseName);
                if (data.Messages.Count >= Int(def, MQC.MQIA_MAX_Q_DEPTH, int.MaxValue)) throw Fail(MQC.MQRC_Q_FULL);
                if (message.MessageLength > Int(def, MQC.MQIA_MAX_MSG_LENGTH, int.MaxValue)) throw Fail(MQC.MQRC_MSG_TOO_BIG_FOR_Q);
                MQMessage stored = message.CopyTo(new MQMessage());
                if (!Has(putOptions, MQC.MQPMO_SET_IDENTITY_CONTEXT)) stored.ApplicationIdData = "";
                data.LastPut = DateTime.Now;
                data.Messages.Add(new StoredMessage { Sequence = data.NextSequence++, PutTime = data.LastPut.Value, Message = stored });
                Monitor.PulseAll(Lock);
            }
        }

        internal void Get(QueueHandle handle, MQMessage message, MQGetMessageOptions options)
        {
            bool browse = Has(options.Options, MQC.MQGMO_BROWSE_NEXT);
            // A negative wait interval becomes zero. With MQGMO_WAIT, MQWI_UNLIMITED (-1) waits
            // forever on a real queue manager, but here it fails at once with
            // MQRC_NO_MSG_AVAILABLE when the queue is empty.
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(0, options.WaitInterval));
            lock (Lock)
            {
                while (true)
                {
                    // Nothing checks that the handle was opened for input or browse, which a real
                    // queue manager refuses with MQRC_NOT_OPEN_FOR_INPUT or
                    // MQRC_NOT_OPEN_FOR_BROWSE.
                    if (!browse && Inhibited(handle, MQC.MQIA_INHIBIT_GET)) throw Fail(MQC.MQRC_GET_INHIBITED);
                    QueueData data = Data(handle.BaseName);
                    // Messages leave strictly in put order, whereas a real queue with priority
                    // delivery hands out higher-priority messages first. Of the browse options
                    // only MQGMO_BROWSE_NEXT is read, so MQGMO_BROWSE_FIRST alone acts as a
                    // destructive get.
                    StoredMessage found = browse ? data.Messages.FirstOrDefault(m => m.Sequence > handle.BrowseSequence) : data.Messages.FirstOrDefault();
                    if (found != null)
                    {
                        if (browse) handle.BrowseSequence = found.Sequence;
                        else
                        {
                            data.Messages.Remove(found);
                            data.LastGet = DateTime.Now;
                        }
                        found.Message.CopyTo(message);
                        return;
                    }
                    TimeSpan left = deadline - DateTime.UtcNow;
                    if (!Has(options.Options, MQC.MQGMO_WAIT) || left <= TimeSpan.Zero) throw Fail(MQC.MQRC_NO_MSG_AVAILABLE);
                    Monitor.Wait(Lock, left);
                }
            }
        }

        internal void Close(QueueHandle handle)
        {
            lock (Lock)
            {
                Data(handle.BaseName).Handles.Remove(handle);
            }
        }
    }
}
