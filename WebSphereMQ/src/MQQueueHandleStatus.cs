/*
 * Holds the status of one open queue handle as plain public fields with no behaviour. The fields
 * cover who opened it (application, channel, connection, process, thread, user), how it was
 * opened, and any unit of work. OpenOptions keeps the raw integer beside the per-option Open
 * fields.
 */
using System.Management;
using System.Management.Automation;
using IBM.WMQ;

namespace WebSphereMQ
{
	public class MQQueueHandleStatus
	{
		public MQQueueManager				QueueManager;
		public string						ApplicationTag;
		public MQC.ApplicationTypeTypes		ApplicationType;
		public string						ChannelName;
		public string						ConnectionName;
		public MQC.HandleStateTypes			HandleState;
		public MQC.OpenBrowseTypes			OpenBrowse;
		public MQC.OpenInputTypes			OpenInput;
		public MQC.OpenInquireTypes			OpenInquire;
		public int							OpenOptions;
		public MQC.OpenOutputTypes			OpenOutput;
		public MQC.OpenSetTypes				OpenSet;
		public int							ProcessId;
		public string						QueueManagerUnitOfWorkIdentifier;
		public string						Name;
		public MQC.QueueStatusTypes			StatusType;
		public int							ThreadId;
		public string						UnitOfWorkIdentifier;
		public MQC.UnitOfWorkTypes			UnitOfWorkType;
		public string						UserIdentifier;
	}
}
