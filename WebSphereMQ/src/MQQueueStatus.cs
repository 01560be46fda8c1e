/*
 * Holds a queue's status as plain public fields with no behaviour: depth, open counts, last get
 * and put times, message ages, uncommitted count, and the owning QueueManager.
 */
using System;
using System.Management;
using System.Management.Automation;
using IBM.WMQ;

namespace WebSphereMQ
{
	public class MQQueueStatus
	{
		public MQQueueManager				QueueManager;
		public int							CurrentQDepth;
		/// <summary>
		/// A date that was never set holds DateTime.MinValue.
		/// </summary>
		public DateTime						LastGetDateTime;
		public DateTime						LastPutDateTime;
		public string						MediaRecoveryLogExtent;
		public int  						OldestMsgAge;
		public int							OnQTimeRecent;
		public int							OnQTime;
		public int							OpenInputCount;
		public int							OpenOutputCount;
		public string						Name;
		public MQC.QueueMonitoringTypes		QueueMonitoring;
		public MQC.QueueStatusTypes			StatusType;
		public int  						UncommittedMsgs;
	}
}
