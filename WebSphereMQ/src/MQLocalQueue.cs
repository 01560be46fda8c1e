/*
 * Holds the attributes of a local queue as public fields, added to the name, type, description and
 * put settings kept by MQQueue. GetIntProperties and GetStrProperties turn a numeric attribute id
 * into the matching field value. Each override checks the local-queue ids first and passes any
 * other id to the MQQueue version, which knows only the shared ids and returns an empty array for
 * anything else. The fields are plain public state, so the lookups report whatever was last
 * assigned and do no loading or checking of their own.
 */
using System;

namespace WebSphereMQ
{
	/// <summary>
	/// WebSphere MQ local queue class
	/// </summary>
	public class MQLocalQueue : MQQueue
	{

		// members from MQSC display queue command
		public MQC.InhibitGetTypes InhibitGet;
		/// <summary>
		/// String fields start as null, so asking GetStrProperties for one that was never set
		/// returns a one-element array holding null, not an empty array.
		/// </summary>
		public string ProcessName;
		/// <summary>
		/// Integer fields start at 0 and GetIntProperties returns them unchanged, so a caller
		/// cannot tell an unset value from a real zero.
		/// </summary>
		public int MaximumDepth=0;
		public int MaximumMessageLength=0;
		public int BackoutThreshold=0;
		public string BackoutRequeueName;
		/// <summary>
		/// Enum-typed fields have no initializer and start at the enum's zero value;
		/// GetIntProperties reports them through an (int) cast, which gives the underlying number
		/// rather than a name.
		/// </summary>
		public MQC.ShareabilityTypes Shareability;
		public MQC.DefaultInputOpenOptionTypes DefaultInputOpenOption;
		public MQC.HardenGetBackoutTypes HardenGetBackout;
		public MQC.MsgDeliverySeqType MessageDeliverySequence;
		public int RetentionInterval=0;
		public MQC.DefinitionTypes DefinitionType;
		public MQC.UsageTypes Usage;
		public int OpenInputCount=0;
		public int OpenOutputCount=0;
		public int CurrentDepth=0;
		/// <summary>
		/// Starts at DateTime.MinValue until assigned; neither GetIntProperties nor
		/// GetStrProperties has a case that returns it, so it is reached only through the field.
		/// </summary>
		public DateTime CreationDateTime=DateTime.MinValue;
		public string InitiationQueueName;
		public MQC.TriggerControlTypes TriggerControl;
		public MQC.TriggerTypeTypes TriggerType;
		public int TriggerMessagePriority=0;
		public int TriggerDepth=0;
		public string TriggerData;
		public MQC.ScopeTypes Scope;
		public int DepthHighEvent=0;
		public int DepthHighLimit=0;
		public int DepthLowEvent=0;
		public int DepthLowLimit=0;
		public int DepthMaximumEvent=0;
		public int ServiceInterval=0;
		public MQC.ServiceIntervalEventTypes ServiceIntervalEvent;
		public string ClusterName;
		public string ClusterNamelist;
		public MQC.DefaultBindTypes DefaultBind;
		public int ClusterWorkLoadRank=0;
		public int ClusterWorkLoadPriority=0;
		public MQC.ClusterWorkloadUseQueueTypes ClusterWorkLoadUseQ;
		/// <summary>
		/// Returned by GetStrProperties for MQCA_TPIPE_NAME; GetPropertyDescription has no case for
		/// that id, so its description comes back as the id's number in text.
		/// </summary>
		public string TPIPE;
		public MQC.QueueAccountingTypes QueueAccounting;
		public MQC.QueueMonitoringTypes QueueMonitoring;
		public MQC.QueueStatisticsTypes QueueStatistics;
		public MQC.NonPersistentMessageClassTypes NonPersistentMessageClass;
		public int PagesetId=0;

		public MQC.ReadAheadTypes DefaultReadAhead;

		public MQC.DistListsTypes DistributionLists;

		public MQC.PropertyControlTypes PropertyControl;

		public MQC.DefPutResponseTypes DefaultPutResponseType;

		public override int[] GetIntProperties(int propertyid)
		{
			// Each recognised id yields a new one-element array, so a caller can change the array
			// without touching the field. For example, with MaximumDepth set to 5000,
			// MQIA_MAX_Q_DEPTH gives {5000}. The base switch handles none of these ids. A case
			// added here for one of the base ids would be answered here and never reach the base.
			switch (propertyid)
			{
				case ((int)MQC.IntAttribute.MQIA_INHIBIT_GET_REQUESTS):
				{
					return new int[]{ ((int)this.InhibitGet)};
				}
				case ((int)MQC.IntAttribute.MQIA_MAX_Q_DEPTH):
				{
					return new int[]{ this.MaximumDepth};
				}
				case ((int)MQC.IntAttribute.MQIA_MAX_MSG_LENGTH):
				{
					return new int[]{ this.MaximumMessageLength};
				}
				case ((int)MQC.IntAttribute.MQIA_BACKOUT_THRESHOLD):
				{
					return new int[]{ this.BackoutThreshold};
				}
				case ((int)MQC.IntAttribute.MQIA_SHAREABILITY):
				{
					return new int[]{ ((int)this.Shareability)};
				}
				case ((int)MQC.IntAttribute.MQIA_DEF_INPUT_OPEN_OPTION):
				{
					return new int[]{ ((int)this.DefaultInputOpenOption)};
				}
				case ((int)MQC.IntAttribute.MQIA_HARDEN_GET_BACKOUT):
				{
					return new int[]{ ((int)this.HardenGetBackout)};
				}
				case ((int)MQC.IntAttribute.MQIA_MSG_DELIVERY_SEQUENCE):
				{
					return new int[]{ ((int)this.MessageDeliverySequence)};
				}
				case ((int)MQC.IntAttribute.MQIA_RETENTION_INTERVAL):
				{
					return new int[]{ this.RetentionInterval};
				}
				case ((int)MQC.IntAttribute.MQIA_DEFINITION_TYPE):
				{
					return new int[]{ ((int)this.DefinitionType)};
				}
				case ((int)MQC.IntAttribute.MQIA_USAGE):
				{
					return new int[]{ ((int)this.Usage)};
				}
				case ((int)MQC.IntAttribute.MQIA_OPEN_INPUT_COUNT):
				{
					return new int[]{ this.OpenInputCount};
				}
				case ((int)MQC.IntAttribute.MQIA_OPEN_OUTPUT_COUNT):
				{
					return new int[]{ this.OpenOutputCount};
				}
				case ((int)MQC.IntAttribute.MQIA_CURRENT_Q_DEPTH):
				{
					return new int[]{ this.CurrentDepth};
				}
				case ((int)MQC.IntAttribute.MQIA_TRIGGER_CONTROL):
				{
					return new int[]{ ((int)this.TriggerControl)};
				}
				case ((int)MQC.IntAttribute.MQIA_TRIGGER_TYPE):
				{
					return new int[]{ ((int)this.TriggerType)};
				}
				case ((int)MQC.IntAttribute.MQIA_TRIGGER_MSG_PRIORITY):
				{
					return new int[]{ this.TriggerMessagePriority};
				}
				case ((int)MQC.IntAttribute.MQIA_TRIGGER_DEPTH):
				{
					return new int[]{ this.TriggerDepth};
				}
				case ((int)MQC.IntAttribute.MQIA_SCOPE):
				{
					return new int[]{ ((int)this.Scope)};
				}
				case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_HIGH_EVENT):
				{
					return new int[]{ this.DepthHighEvent};
				}
				case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_HIGH_LIMIT):
				{
					return new int[]{ this.DepthHighLimit};
				}
				case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_LOW_EVENT):
				{
					return new int[]{ this.DepthLowEvent};
				}
				case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_LOW_LIMIT):
				{
					return new int[]{ this.DepthLowLimit};
				}
				case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_MAX_EVENT):
				{
					return new int[]{ this.DepthMaximumEvent};
				}
				case ((int)MQC.IntAttribute.MQIA_SERVICE_INTERVAL):
				{
					return new int[]{ this.ServiceInterval};
				}
				case ((int)MQC.IntAttribute.MQIA_SERVICE_INTERVAL_EVENT):
				{
					return new int[]{ ((int)this.ServiceIntervalEvent)};
				}
				case ((int)MQC.IntAttribute.MQIA_DEF_BIND):
				{
					return new int[]{ ((int)this.DefaultBind)};
				}
				case ((int)MQC.IntAttribute.MQIA_CLUSTER_WORKLOAD_RANK):
				{
					return new int[]{ this.ClusterWorkLoadRank};
				}
				case ((int)MQC.IntAttribute.MQIA_CLUSTER_WORKLOAD_PRIORITY):
				{
					return new int[]{ this.ClusterWorkLoadPriority};
				}
				case ((int)MQC.IntAttribute.MQIA_CLWL_USEQ):
				{
					return new int[]{ ((int)this.ClusterWorkLoadUseQ)};
				}
				case ((int)MQC.IntAttribute.MQIA_QUEUE_ACCOUNTING):
				{
					return new int[]{ ((int)this.QueueAccounting)};
				}
				case ((int)MQC.IntAttribute.MQIA_QUEUE_MONITORING):
				{
					return new int[]{ ((int)this.QueueMonitoring)};
				}
				case ((int)MQC.IntAttribute.MQIA_QUEUE_STATISTICS):
				{
					return new int[]{ ((int)this.QueueStatistics)};
				}
				case ((int)MQC.IntAttribute.MQIA_NPM_CLASS):
				{
					return new int[]{ ((int)this.NonPersistentMessageClass)};
				}
				case ((int)MQC.IntAttribute.MQIA_PAGESET_ID):
				{
					return new int[]{ this.PagesetId};
				}
				case ((int)MQC.IntAttribute.MQIA_DEF_READ_AHEAD):
				{
					return new int[]{ ((int)this.DefaultReadAhead)};
				}
				case ((int)MQC.IntAttribute.MQIA_DIST_LISTS):
				{
					return new int[]{ ((int)this.DistributionLists)};
				}
				case ((int)MQC.IntAttribute.MQIA_PROPERTY_CONTROL):
				{
					return new int[]{ ((int)this.PropertyControl)};
				}
				case ((int)MQC.IntAttribute.MQIA_DEF_PUT_RESPONSE_TYPE):
				{
					return new int[]{ ((int)this.DefaultPutResponseType)};
				}
				default :
				{
					// Unmatched ids go to MQQueue.GetIntProperties, which answers MQIA_QUEUE_TYPE,
					// MQIA_DEF_PRIORITY, MQIA_INHIBIT_PUT_REQUESTS and MQIA_DEF_PERSISTENCE and
					// returns an empty array for anything else, so a caller can spot an unknown id
					// by a Length of 0.
					return base.GetIntProperties(propertyid);
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for character attributes: a known id returns a one-element
		/// array holding the field, which may be null if unset. MQCA_Q_NAME and MQCA_Q_DESC fall
		/// through to the base, and any other id ends as an empty array.
		/// </summary>
		public override string[] GetStrProperties(int propertyid)
		{
			switch (propertyid)
			{
				case ((int)MQC.CharAttribute.MQCA_INITIATION_Q_NAME):
				{
					return new string[]{ this.InitiationQueueName};
				}
				case ((int)MQC.CharAttribute.MQCA_PROCESS_NAME):
				{
					return new string[]{ this.ProcessName};
				}
				case ((int)MQC.CharAttribute.MQCA_BACKOUT_REQ_Q_NAME):
				{
					return new string[]{ this.BackoutRequeueName};
				}
				case ((int)MQC.CharAttribute.MQCA_TRIGGER_DATA):
				{
					return new string[]{ this.TriggerData};
				}
				case ((int)MQC.CharAttribute.MQCA_CLUSTER_NAME):
				{
					return new string[]{ this.ClusterName};
				}
				case ((int)MQC.CharAttribute.MQCA_CLUSTER_NAMELIST):
				{
					return new string[]{ this.ClusterNamelist};
				}
				case ((int)MQC.CharAttribute.MQCA_TPIPE_NAME):
				{
					return new string[]{ this.TPIPE};
				}
				default :
				{
					return base.GetStrProperties(propertyid);
				}
			}
		}
	}
}
