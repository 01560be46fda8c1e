// Stand-in for the messaging client library's PCF classes (this machine cannot have the library):
// messages of typed parameters, and an agent that hands them to the in-process queue manager's
// command server (CommandServer.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace IBM.WMQ.PCF
{
    public class PCFException : MQException
    {
        public PCFException(int compCode, int reasonCode) : base(compCode, reasonCode) { }
    }

    public class PCFParameter
    {
        readonly object value;

        internal PCFParameter(int parameter, object value) { Parameter = parameter; this.value = value; }

        public int Parameter { get; private set; }

        /// <summary>A boxed int, int[], string, string[] or byte[] (a byte string).</summary>
        public object GetValue() { return value; }
    }

    public class PCFMessage
    {
        internal readonly List<PCFParameter> Parameters = new List<PCFParameter>();

        public PCFMessage(int command) { Command = command; }

        public int Command { get; private set; }

        public void AddParameter(int parameter, string value) { Parameters.Add(new PCFParameter(parameter, value)); }
        public void AddParameter(int parameter, int value) { Parameters.Add(new PCFParameter(parameter, value)); }
        public void AddParameter(int parameter, int[] value) { Parameters.Add(new PCFParameter(parameter, value)); }
        public void AddParameter(int parameter, string[] value) { Parameters.Add(new PCFParameter(parameter, value)); }

        public PCFParameter[] GetParameters() { return Parameters.ToArray(); }

        public string GetStringParameterValue(int parameter)
        {
            PCFParameter p = Parameters.FirstOrDefault(x => x.Parameter == parameter && x.GetValue() is string);
            if (p == null) throw new PCFException(MQC.MQCC_FAILED, MQC.MQRCCF_PARM_MISSING);
            return (string)p.GetValue();
        }

        /// <summary>The value of a parameter, or null when the message does not carry it.</summary>
        internal object Value(int parameter)
        {
            PCFParameter p = Parameters.FirstOrDefault(x => x.Parameter == parameter);
            return p == null ? null : p.GetValue();
        }
    }

    public class PCFMessageAgent
    {
        MQQueueManager qmgr;

        public PCFMessageAgent() { }

        public void Connect(MQQueueManager queueManager) { qmgr = queueManager; }

        public void Disconnect() { qmgr = null; }

        public PCFMessage[] Send(PCFMessage request) { return Send(request, true); }

        public PCFMessage[] Send(PCFMessage request, bool check)
        {
            if (qmgr == null) throw new PCFException(MQC.MQCC_FAILED, 2018);
            return CommandServer.Execute(qmgr.Connected(), request);
        }
    }
}
