// Stand-in for a queue manager's command server (this machine cannot run one): carries out the PCF
// commands that the module sends, on the definitions and run states in QueueManagerState.
using System;
using System.Collections.Generic;
using System.Linq;
using IBM.WMQ.PCF;

namespace IBM.WMQ
{
    internal static class CommandServer
    {
        enum Op { Create, Change, Delete, Inquire, Names }

        static readonly Dictionary<ObjectKind, int> nameIds = new Dictionary<ObjectKind, int>
        {
            { ObjectKind.Queue, MQC.MQCA_Q_NAME }, { ObjectKind.Channel, MQC.MQCACH_CHANNEL_NAME },
            { ObjectKind.Listener, MQC.MQCACH_LISTENER_NAME }, { ObjectKind.Process, MQC.MQCA_PROCESS_NAME },
            { ObjectKind.Namelist, MQC.MQCA_NAMELIST_NAME }, { ObjectKind.Service, MQC.MQCA_SERVICE_NAME },
            { ObjectKind.Topic, MQC.MQCA_TOPIC_NAME }, { ObjectKind.Subscription, MQC.MQCACF_SUB_NAME },
        };

        // The attribute that carries each kind's type, where it has one.
        static readonly Dictionary<ObjectKind, int> typeIds = new Dictionary<ObjectKind, int>
        {
            { ObjectKind.Queue, MQC.MQIA_Q_TYPE }, { ObjectKind.Channel, MQC.MQIACH_CHANNEL_TYPE },
            { ObjectKind.Listener, MQC.MQIACH_XMIT_PROTOCOL_TYPE },
        };

        static readonly Dictionary<int, Tuple<ObjectKind, Op>> objectCommands = new Dictionary<int, Tuple<ObjectKind, Op>>();

        static void Define(ObjectKind kind, int create, int change, int delete, int inquire, int names)
        {
            objectCommands[create] = Tuple.Create(kind, Op.Create);
            objectCommands[change] = Tuple.Create(kind, Op.Change);
            objectCommands[delete] = Tuple.Create(kind, Op.Delete);
            objectCommands[inquire] = Tuple.Create(kind, Op.Inquire);
            if (names != 0) objectCommands[names] = Tuple.Create(kind, Op.Names);
        }

        static CommandServer()
        {
            Define(ObjectKind.Queue, MQC.MQCMD_CREATE_Q, MQC.MQCMD_CHANGE_Q, MQC.MQCMD_DELETE_Q, MQC.MQCMD_INQUIRE_Q, MQC.MQCMD_INQUIRE_Q_NAMES);
            Define(ObjectKind.Channel, MQC.MQCMD_CREATE_CHANNEL, MQC.MQCMD_CHANGE_CHANNEL, MQC.MQCMD_DELETE_CHANNEL, MQC.MQCMD_INQUIRE_CHANNEL, MQC.MQCMD_INQUIRE_CHANNEL_NAMES);
            Define(ObjectKind.Listener, MQC.MQCMD_CREATE_LISTENER, MQC.MQCMD_CHANGE_LISTENER, MQC.MQCMD_DELETE_LISTENER, MQC.MQCMD_INQUIRE_LISTENER, 0);
            Define(ObjectKind.Process, MQC.MQCMD_CREATE_PROCESS, MQC.MQCMD_CHANGE_PROCESS, MQC.MQCMD_DELETE_PROCESS, MQC.MQCMD_INQUIRE_PROCESS, MQC.MQCMD_INQUIRE_PROCESS_NAMES);
            Define(ObjectKind.Namelist, MQC.MQCMD_CREATE_NAMELIST, MQC.MQCMD_CHANGE_NAMELIST, MQC.MQCMD_DELETE_NAMELIST, MQC.MQCMD_INQUIRE_NAMELIST, MQC.MQCMD_INQUIRE_NAMELIST_NAMES);
            Define(ObjectKind.Service, MQC.MQCMD_CREATE_SERVICE, MQC.MQCMD_CHANGE_SERVICE, MQC.MQCMD_DELETE_SERVICE, MQC.MQCMD_INQUIRE_SERVICE, 0);
            Define(ObjectKind.Topic, MQC.MQCMD_CREATE_TOPIC, MQC.MQCMD_CHANGE_TOPIC, MQC.MQCMD_DELETE_TOPIC, MQC.MQCMD_INQUIRE_TOPIC, MQC.MQCMD_INQUIRE_TOPIC_NAMES);
            Define(ObjectKind.Subscription, MQC.MQCMD_CREATE_SUBSCRIPTION, MQC.MQCMD_CHANGE_SUBSCRIPTION, MQC.MQCMD_DELETE_SUBSCRIPTION, MQC.MQCMD_INQUIRE_SUBSCRIPTION, 0);
        }

        static PCFException Fail(int reason) { return new PCFException(MQC.MQCC_FAILED, reason); }

        static PCFMessage Reply(int command, IEnumerable<KeyValuePair<int, object>> parameters)
        {
            var reply = new PCFMessage(command);
            foreach (var p in parameters) reply.Parameters.Add(new PCFParameter(p.Key, p.Value));
            return reply;
        }

        static string Text(PCFMessage request, int id)
        {
            string s = request.Value(id) as string;
            return s == null ? null : s.Trim();
        }

        /// <summary>MQ generic names: a trailing '*' matches any ending.</summary>
        static bool Matches(string pattern, string name)
        {
            return pattern.EndsWith("*") ? name.StartsWith(pattern.Substring(0, pattern.Length - 1), StringComparison.Ordinal) : pattern == name;
        }

        // A queue manager keeps these as lists, however many values are sent.
        static readonly int[] listIds = { MQC.MQCA_NAMES, MQC.MQIACH_HDR_COMPRESSION, MQC.MQIACH_MSG_COMPRESSION };

        static object Clean(PCFParameter p)
        {
            object value = p.GetValue();
            if (listIds.Contains(p.Parameter) && value is string) value = new[] { (string)value };
            if (listIds.Contains(p.Parameter) && value is int) value = new[] { (int)value };
            if (value is string) return ((string)value).TrimEnd();
            if (value is string[]) return ((string[])value).Select(s => s.Trim()).ToArray();
            return value;
        }

        internal static PCFMessage[] Execute(QueueManagerState qm, PCFMessage request)
        {
            // Here every command runs at once under the state's lock and returns its replies
            // directly, while a real queue manager takes PCF requests from its command queue and
            // answers on a reply queue.
            lock (qm.Lock)
            {
                int command = request.Command;
                Tuple<ObjectKind, Op> target;
                if (objectCommands.TryGetValue(command, out target)) return Object(qm, request, target.Item1, target.Item2);
                switch (command)
                {
                    case MQC.MQCMD_INQUIRE_Q_MGR:
                        return new[] { Reply(command, qm.Attributes) };
                    case MQC.MQCMD_CHANGE_Q_MGR:
                        foreach (PCFParameter p in request.Parameters) qm.Attributes[p.Parameter] = Clean(p);
                        QueueManagerState.Stamp(qm.Attributes, false);
                        return new[] { Reply(command, new Dictionary<int, object>()) };
                    case MQC.MQCMD_PING_Q_MGR:
                        return new[] { Reply(command, new Dictionary<int, object>()) };
                    case MQC.MQCMD_CLEAR_Q:
                    case MQC.MQCMD_INQUIRE_Q_STATUS:
                        return Queue(qm, request);
                    case MQC.MQCMD_START_CHANNEL:
                    case MQC.MQCMD_STOP_CHANNEL:
                    case MQC.MQCMD_INQUIRE_CHANNEL_STATUS:
                        return Channel(qm, request);
                    case MQC.MQCMD_START_CHANNEL_LISTENER:
                    case MQC.MQCMD_STOP_CHANNEL_LISTENER:
                    case MQC.MQCMD_INQUIRE_LISTENER_STATUS:
                        return Listener(qm, request);
                    case MQC.MQCMD_START_SERVICE:
                    case MQC.MQCMD_STOP_SERVICE:
                        return Service(qm, request);
                    default:
                        // Any command missing from these tables fails here with
                        // MQRCCF_CFH_COMMAND_ERROR, although a real queue manager accepts many
                        // more PCF commands.
                        throw Fail(MQC.MQRCCF_CFH_COMMAND_ERROR);
                }
            }
        }

        static IEnumerable<KeyValuePair<int, object>> Attributes(QueueManagerState qm, ObjectKind kind, Dictionary<int, object> def)
        {
            var all = def.ToList();
            if (kind == ObjectKind.Queue && QueueManagerState.Int(def, MQC.MQIA_Q_TYPE, 0) == MQC.MQQT_LOCAL)
            {
                QueueData data = qm.Data((string)def[MQC.MQCA_Q_NAME]);
                all.Add(new KeyValuePair<int, object>(MQC.MQIA_CURRENT_Q_DEPTH, data.Messages.Count));
                all.Add(new KeyValuePair<int, object>(MQC.MQIA_OPEN_INPUT_COUNT, data.OpenInputCount));
                all.Add(new KeyValuePair<int, object>(MQC.MQIA_OPEN_OUTPUT_COUNT, data.OpenOutputCount));
            }
            return all;
        }

        static PCFMessage[] Object(QueueManagerState qm, PCFMessage request, ObjectKind kind, Op op)
        {
            int nameId = nameIds[kind], typeId, command = request.Command;
            typeIds.TryGetValue(kind, out typeId);
            SortedDictionary<string, Dictionary<int, object>> objects = qm.Objects[kind];
            string name = Text(request, nameId);
            if (op == Op.Names || op == Op.Inquire)
            {
                string pattern = name ?? "*";
                var matching = objects.Where(o => Matches(pattern, o.Key)).ToList();
                if (op == Op.Names)
                    return new[] { Reply(command, new[] { new KeyValuePair<int, object>(nameId, matching.Select(o => o.Key).ToArray()) }) };
                if (!pattern.EndsWith("*") && matching.Count == 0) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
                return matching.Select(o => Reply(command, Attributes(qm, kind, o.Value))).ToArray();
            }
            if (name == null) throw Fail(MQC.MQRCCF_PARM_MISSING);
            Dictionary<int, object> def = qm.Definition(kind, name);
            object requestedType = request.Value(typeId);
            if (def != null && requestedType != null && def.ContainsKey(typeId) && !requestedType.Equals(def[typeId]))
                throw Fail(MQC.MQRCCF_OBJECT_WRONG_TYPE);
            switch (op)
            {
                case Op.Create:
                    if (def != null && !Equals(request.Value(MQC.MQIACF_REPLACE), MQC.MQRP_YES)) throw Fail(MQC.MQRCCF_OBJECT_ALREADY_EXISTS);
                    var created = new Dictionary<int, object> { { nameId, name } };
                    // A new local or model queue gets the queue manager's default limits.
                    if (kind == ObjectKind.Queue && (Equals(requestedType, MQC.MQQT_LOCAL) || Equals(requestedType, MQC.MQQT_MODEL)))
                    {
                        created[MQC.MQIA_MAX_Q_DEPTH] = 5000;
                        created[MQC.MQIA_MAX_MSG_LENGTH] = 4194304;
                    }
                    foreach (PCFParameter p in request.Parameters.Where(p => p.Parameter != nameId && p.Parameter != MQC.MQIACF_REPLACE))
                        created[p.Parameter] = Clean(p);
                    QueueManagerState.Stamp(created, kind == ObjectKind.Queue || kind == ObjectKind.Subscription);
                    if (kind == ObjectKind.Topic) created[MQC.MQIA_TOPIC_TYPE] = MQC.MQTOPT_LOCAL;
                    if (kind == ObjectKind.Subscription) Subscribe(qm, created, def);
                    objects[name] = created;
                    break;
                case Op.Change:
                    if (def == null) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
                    foreach (PCFParameter p in request.Parameters.Where(p => p.Parameter != nameId))
                        def[p.Parameter] = Clean(p);
                    QueueManagerState.Stamp(def, false);
                    break;
                case Op.Delete:
                    if (def == null) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
                    QueueData data;
                    if (kind == ObjectKind.Queue && qm.Queues.TryGetValue(name, out data))
                    {
                        // A queue that holds messages is always refused here, because the purge
                        // option that a real queue manager honours on delete is never read.
                        if (data.Messages.Count > 0) throw Fail(MQC.MQRC_Q_NOT_EMPTY);
                        if (data.Handles.Count > 0) throw Fail(MQC.MQRCCF_OBJECT_OPEN);
                        qm.Queues.Remove(name);
                    }
                    objects.Remove(name);
                    if (kind == ObjectKind.Channel) { qm.ChannelStatus.Remove(name); qm.ChannelStart.Remove(name); }
                    if (kind == ObjectKind.Listener) qm.RunningListeners.Remove(name);
                    if (kind == ObjectKind.Service) qm.RunningServices.Remove(name);
                    break;
            }
            return new[] { Reply(command, new Dictionary<int, object>()) };
        }

        /// <summary>
        /// As a queue manager does: the topic object defaults to the base topic, the full topic
        /// string joins the object's string and the one given, and a managed subscription gets a
        /// destination queue of its own.
        /// </summary>
        static void Subscribe(QueueManagerState qm, Dictionary<int, object> sub, Dictionary<int, object> replaced)
        {
            string id = replaced != null ? (string)replaced[MQC.MQBACF_SUB_ID] : Guid.NewGuid().ToString("N").ToUpperInvariant();
            sub[MQC.MQBACF_SUB_ID] = id;
            if (!sub.ContainsKey(MQC.MQCA_TOPIC_NAME)) sub[MQC.MQCA_TOPIC_NAME] = "SYSTEM.BASE.TOPIC";
            object objectString, given;
            Dictionary<int, object> topic = qm.Definition(ObjectKind.Topic, (string)sub[MQC.MQCA_TOPIC_NAME]);
            string prefix = topic != null && topic.TryGetValue(MQC.MQCA_TOPIC_STRING, out objectString) ? (string)objectString : "";
            string rest = sub.TryGetValue(MQC.MQCA_TOPIC_STRING, out given) ? (string)given : "";
            sub[MQC.MQCA_TOPIC_STRING] = prefix == "" ? rest : rest == "" ? prefix : prefix + "/" + rest;
            if (!sub.ContainsKey(MQC.MQCACF_DESTINATION)) sub[MQC.MQCACF_DESTINATION] = "SYSTEM.MANAGED.DURABLE." + id.Substring(0, 16);
        }

        static PCFMessage[] Queue(QueueManagerState qm, PCFMessage request)
        {
            string name = Text(request, MQC.MQCA_Q_NAME);
            Dictionary<int, object> def = qm.Definition(ObjectKind.Queue, name);
            if (QueueManagerState.Int(def, MQC.MQIA_Q_TYPE, 0) != MQC.MQQT_LOCAL) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            QueueData data = qm.Data(name);
            int command = request.Command;
            if (command == MQC.MQCMD_CLEAR_Q)
            {
                if (data.Handles.Count > 0) throw Fail(MQC.MQRC_OBJECT_IN_USE);
                data.Messages.Clear();
                return new[] { Reply(command, new Dictionary<int, object>()) };
            }
            if (!Equals(request.Value(MQC.MQIACF_Q_STATUS_TYPE), MQC.MQIACF_Q_HANDLE))
            {
                // Uncommitted messages are always given as 0 here, because this stub keeps no
                // units of work, whereas a real queue manager counts messages put or got under
                // syncpoint and not yet committed.
                var status = new Dictionary<int, object>
                {
                    { MQC.MQCA_Q_NAME, name }, { MQC.MQIACF_Q_STATUS_TYPE, MQC.MQIACF_Q_STATUS },
                    { MQC.MQIA_CURRENT_Q_DEPTH, data.Messages.Count },
                    { MQC.MQIA_OPEN_INPUT_COUNT, data.OpenInputCount },
                    { MQC.MQIA_OPEN_OUTPUT_COUNT, data.OpenOutputCount },
                    { MQC.MQIACF_OLDEST_MSG_AGE, data.Messages.Count == 0 ? 0 : (int)(DateTime.Now - data.Messages[0].PutTime).TotalSeconds },
                    { MQC.MQIACF_UNCOMMITTED_MSGS, 0 },
                    { MQC.MQIA_MONITORING_Q, QueueManagerState.Int(def, MQC.MQIA_MONITORING_Q, MQC.MQMON_Q_MGR) },
                };
                // Blank, as a queue manager sends them, until there was a put or a get.
                status[MQC.MQCACF_LAST_PUT_DATE] = data.LastPut.HasValue ? QueueManagerState.Date(data.LastPut.Value) : new string(' ', 12);
                status[MQC.MQCACF_LAST_PUT_TIME] = data.LastPut.HasValue ? QueueManagerState.Time(data.LastPut.Value) : new string(' ', 8);
                status[MQC.MQCACF_LAST_GET_DATE] = data.LastGet.HasValue ? QueueManagerState.Date(data.LastGet.Value) : new string(' ', 12);
                status[MQC.MQCACF_LAST_GET_TIME] = data.LastGet.HasValue ? QueueManagerState.Time(data.LastGet.Value) : new string(' ', 8);
                return new[] { Reply(command, status) };
            }
            if (data.Handles.Count == 0) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            return data.Handles.Select(h => Reply(command, new Dictionary<int, object>
            {
                { MQC.MQCA_Q_NAME, name }, { MQC.MQIACF_Q_STATUS_TYPE, MQC.MQIACF_Q_HANDLE },
                { MQC.MQIACF_OPEN_OPTIONS, h.Options },
                { MQC.MQIACF_OPEN_INPUT_TYPE, (h.Options & MQC.MQOO_INPUT_EXCLUSIVE) != 0 ? 2 : QueueManagerState.IsInput(h.Options) ? 1 : 0 },
                { MQC.MQIACF_OPEN_OUTPUT, (h.Options & MQC.MQOO_OUTPUT) != 0 ? 1 : 0 },
                { MQC.MQIACF_OPEN_BROWSE, (h.Options & MQC.MQOO_BROWSE) != 0 ? 1 : 0 },
                { MQC.MQIACF_OPEN_INQUIRE, (h.Options & MQC.MQOO_INQUIRE) != 0 ? 1 : 0 },
                { MQC.MQIACF_OPEN_SET, (h.Options & MQC.MQOO_SET) != 0 ? 1 : 0 },
                { MQC.MQIACF_PROCESS_ID, Environment.ProcessId }, { MQC.MQIACF_THREAD_ID, h.ThreadId },
                { MQC.MQIACF_HANDLE_STATE, 1 },
                // No unit of work: the byte-string identifiers are all zeros.
                { MQC.MQBACF_Q_MGR_UOW_ID, new byte[8] }, { MQC.MQBACF_EXTERNAL_UOW_ID, new byte[8] },
            })).ToArray();
        }

        static PCFMessage[] Channel(QueueManagerState qm, PCFMessage request)
        {
            string name = Text(request, MQC.MQCACH_CHANNEL_NAME);
            Dictionary<int, object> def = qm.Definition(ObjectKind.Channel, name);
            if (def == null) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            int command = request.Command, status;
            bool known = qm.ChannelStatus.TryGetValue(name, out status);
            switch (command)
            {
                case MQC.MQCMD_START_CHANNEL:
                    // Here a start sets RUNNING at once, while on a real queue manager a channel
                    // first passes through states such as STARTING or BINDING and may never reach
                    // RUNNING.
                    qm.ChannelStatus[name] = MQC.MQCHS_RUNNING;
                    qm.ChannelStart[name] = DateTime.Now;
                    break;
                case MQC.MQCMD_STOP_CHANNEL:
                    if (!known || status != MQC.MQCHS_RUNNING) throw Fail(MQC.MQRCCF_CHANNEL_NOT_ACTIVE);
                    if (Equals(request.Value(MQC.MQIACH_CHANNEL_STATUS), MQC.MQCHS_INACTIVE)) qm.ChannelStatus.Remove(name);
                    else qm.ChannelStatus[name] = MQC.MQCHS_STOPPED;
                    break;
                default:
                    if (!known || Equals(request.Value(MQC.MQIACH_CHANNEL_INSTANCE_TYPE), MQC.MQOT_SAVED_CHANNEL))
                        throw Fail(MQC.MQRCCF_CHL_STATUS_NOT_FOUND);
                    var reply = new Dictionary<int, object>
                    {
                        { MQC.MQCACH_CHANNEL_NAME, name }, { MQC.MQIACH_CHANNEL_STATUS, status },
                        { MQC.MQIACH_CHANNEL_TYPE, def[MQC.MQIACH_CHANNEL_TYPE] },
                        { MQC.MQIACH_CHANNEL_INSTANCE_TYPE, MQC.MQOT_CURRENT_CHANNEL },
                        { MQC.MQCACH_CHANNEL_START_DATE, QueueManagerState.Date(qm.ChannelStart[name]) },
                        { MQC.MQCACH_CHANNEL_START_TIME, QueueManagerState.Time(qm.ChannelStart[name]) },
                    };
                    foreach (int id in new[] { MQC.MQCACH_CONNECTION_NAME, MQC.MQCACH_XMIT_Q_NAME })
                        if (def.ContainsKey(id)) reply[id] = def[id];
                    return new[] { Reply(command, reply) };
            }
            return new[] { Reply(command, new Dictionary<int, object>()) };
        }

        static PCFMessage[] Listener(QueueManagerState qm, PCFMessage request)
        {
            string name = Text(request, MQC.MQCACH_LISTENER_NAME);
            Dictionary<int, object> def = qm.Definition(ObjectKind.Listener, name);
            if (def == null) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            int command = request.Command;
            bool running = qm.RunningListeners.ContainsKey(name);
            if (command == MQC.MQCMD_START_CHANNEL_LISTENER && !running) qm.RunningListeners[name] = DateTime.Now;
            if (command == MQC.MQCMD_STOP_CHANNEL_LISTENER)
            {
                if (!running) throw Fail(MQC.MQRCCF_LISTENER_STOPPED);
                qm.RunningListeners.Remove(name);
            }
            if (command != MQC.MQCMD_INQUIRE_LISTENER_STATUS) return new[] { Reply(command, new Dictionary<int, object>()) };
            if (!running) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            DateTime start = qm.RunningListeners[name];
            var status = new Dictionary<int, object>(def);
            status[MQC.MQIACH_LISTENER_STATUS] = MQC.MQSVC_STATUS_RUNNING;
            // The process id given is this process's own, whereas a real queue manager reports the
            // separate process that runs the listener.
            status[MQC.MQIACF_PROCESS_ID] = Environment.ProcessId;
            status[MQC.MQCACH_LISTENER_START_DATE] = QueueManagerState.Date(start);
            status[MQC.MQCACH_LISTENER_START_TIME] = QueueManagerState.Time(start);
            return new[] { Reply(command, status) };
        }

        static PCFMessage[] Service(QueueManagerState qm, PCFMessage request)
        {
            string name = Text(request, MQC.MQCA_SERVICE_NAME);
            if (qm.Definition(ObjectKind.Service, name) == null) throw Fail(MQC.MQRC_UNKNOWN_OBJECT_NAME);
            if (request.Command == MQC.MQCMD_START_SERVICE) qm.RunningServices.Add(name);
            else if (!qm.RunningServices.Remove(name)) throw Fail(MQC.MQRCCF_SERVICE_STOPPED);
            return new[] { Reply(request.Command, new Dictionary<int, object>()) };
        }
    }
}
