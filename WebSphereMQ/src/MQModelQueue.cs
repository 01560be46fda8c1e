using System;
using System.Collections.Generic;

using IBM.WMQ;

namespace WebSphereMQ
{
    /// <summary>
    /// MQ ModelQueue Object based on PCF Inquire Queue (v5)
    /// </summary>
    public class MQModelQueue : MQQueue
    {
        public MQC.InhibitGetTypes InhibitGet;
        public string ProcessName;
        public int MaximumDepth;
        public int MaximumMessageLength;
        public string BackoutRequeueName;
        public int BackoutThreshold;
        public MQC.ShareabilityTypes Shareability;
        public MQC.DefaultInputOpenOptionTypes DefaultInputOpenOption;
        public MQC.HardenGetBackoutTypes HardenGetBackout;
        public MQC.MsgDeliverySeqType MessageDeliverySequence;
        public int RetentionInterval;
        public MQC.DefinitionTypes DefinitionType;
        public MQC.UsageTypes Usage;
        public string InitiationQueueName;
        public MQC.TriggerControlTypes TriggerControl;
        public string TriggerData;
        public int TriggerDepth;
        public int TriggerMessagePriority;
        public MQC.TriggerTypeTypes TriggerType;
        public int DepthHighEvent;
        public int DepthHighLimit;
        public int DepthLowEvent;
        public int DepthLowLimit;
        public int DepthMaximumEvent;
        public MQC.ServiceIntervalEventTypes ServiceIntervalEvent;
        public int ServiceInterval;
        public MQC.QueueAccountingTypes QueueAccounting;
        public MQC.QueueMonitoringTypes QueueMonitoring;
        public MQC.QueueStatisticsTypes QueueStatistics;
        public MQC.NonPersistentMessageClassTypes NonPersistentMessageClass;
        public MQC.ReadAheadTypes DefaultReadAhead;
        public MQC.DistListsTypes DistributionLists;
        public MQC.PropertyControlTypes PropertyControl;
        public MQC.DefPutResponseTypes DefaultPutResponseType;


        /// <summary>
        /// DateTime.MinValue means no creation time has been set.
        /// </summary>
        public DateTime CreationDateTime = DateTime.MinValue;

        /// <summary>
        /// Maps PCF integer attribute ids to this model queue's fields; ids not listed here are
        /// resolved by MQQueue.
        /// </summary>
        public override int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 9: return new int[] { (int)InhibitGet };
                case 29: return new int[] { TriggerDepth };
                case 26: return new int[] { TriggerMessagePriority };
                case 28: return new int[] { (int)TriggerType };
                case 43: return new int[] { DepthHighEvent };
                case 40: return new int[] { DepthHighLimit };
                case 44: return new int[] { DepthLowEvent };
                case 41: return new int[] { DepthLowLimit };
                case 42: return new int[] { DepthMaximumEvent };
                case 54: return new int[] { ServiceInterval };
                case 46: return new int[] { (int)ServiceIntervalEvent };
                case 134: return new int[] { (int)QueueAccounting };
                case 123: return new int[] { (int)QueueMonitoring };
                case 128: return new int[] { (int)QueueStatistics };
                case 78: return new int[] { (int)NonPersistentMessageClass };
                case 15: return new int[] { MaximumDepth };
                case 13: return new int[] { MaximumMessageLength };
                case 22: return new int[] { BackoutThreshold };
                case 23: return new int[] { (int)Shareability };
                case 4: return new int[] { (int)DefaultInputOpenOption };
                case 8: return new int[] { (int)HardenGetBackout };
                case 16: return new int[] { (int)MessageDeliverySequence };
                case 21: return new int[] { RetentionInterval };
                case 7: return new int[] { (int)DefinitionType };
                case 12: return new int[] { (int)Usage };
                case 24: return new int[] { (int)TriggerControl };
                case 34: return new int[] { (int)DistributionLists };
                case 188: return new int[] { (int)DefaultReadAhead };
                case 184: return new int[] { (int)DefaultPutResponseType };
                case 190: return new int[] { (int)PropertyControl };
                default: return base.GetIntProperties(propertyid);
            }
        }

        /// <summary>
        /// Four string attribute ids map to this queue's fields; others fall back to the base
        /// class. A field that was never set comes back as a one-element array holding null.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case 2012: return new string[] { ProcessName };
                case 2019: return new string[] { BackoutRequeueName };
                case 2008: return new string[] { InitiationQueueName };
                case 2023: return new string[] { TriggerData };
                default: return base.GetStrProperties(propertyid);
            }
        }
    }
}
