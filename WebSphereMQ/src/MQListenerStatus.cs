using System;
using System.Management.Automation;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	/// <summary>
	/// Class representing a Message Queue Manager's Listener
	/// </summary>
	public class MQListenerStatus
	{
		/// <summary>
		/// The queue manager the status was read from, which lets output be traced back to its
		/// source.
		/// </summary>
		public MQQueueManager QueueManager; 
		/// <summary>Name of this listener.</summary>
		public string Name;
		/// <summary>Descriptive comment. </summary>
		public string Description;
		/// <summary>Transmission protocol.</summary>
		public MQC.TransmissionProtocolTypes TransportType;
        /// <summary>Indicates how the listener should be started.</summary>
		public MQC.StartModeTypes StartMode;
        /// <summary>Id of a process whichis performing the start-up of the listener.</summary>
        public int ProcessId;
        /// <summary>Last start time.</summary>
        public DateTime StartDateTime;
        /// <summary>Current status of the listener.</summary>
        public MQC.ServiceStatusTypes Status;
	}

	/// <summary>
	/// Class representing an TCP Transport Message Queue Manager's Listener
	/// </summary>
    public class MQTCPListenerStatus : MQListenerStatus
    {
        /// <summary>Maximum backlog for TCP/IP listener.</summary>
		public int  Backlog ;
        /// <summary>Status of a TCP listener.IPv4 address associated </summary>
		public string  IPAddress ;
        /// <summary>Port number for TCP/IP listener</summary>
		public int Port ;
    }

	/// <summary>
	/// Class representing an LU62 Transport Message Queue Manager's Listener
	/// </summary>
    public class MQLU62ListenerStatus : MQListenerStatus
    {
        /// <summary>LU6.2 transaction program name.</summary>
        public string TPName;
    }
}
