/*
 * Holds a model queue's attributes as public fields and answers lookups of them by PCF attribute
 * id. GetIntProperties and GetStrProperties each switch on the id, wrap the matching field in a
 * new one-element array, and hand any id they do not list to MQQueue's version of the same method.
 * Enum fields are cast to int on the way out, so callers see only the raw number. Neither method
 * sets a field, so an unassigned field reports its default: 0 for int and enum fields, and null
 * for string fields.
 */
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
        /// <summary>
        /// This and the other enum-typed fields are returned by GetIntProperties as their
        /// underlying integer, not as the enum type.
        /// </summary>
        public MQC.InhibitGetTypes InhibitGet;
        /// <summary>
        /// Returned by GetStrProperties under MQCA_PROCESS_NAME and stays null until assigned.
        /// </summary>
        public string ProcessName;
        /// <summary>
        /// Reported under MQIA_MAX_Q_DEPTH, an id whose name differs in word order from this
        /// field's name.
        /// </summary>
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
        /// <summary>
        /// The five depth fields are plain ints, so GetIntProperties returns them exactly as
        /// stored, with no cast.
        /// </summary>
        public int DepthHighEvent;
        public int DepthHighLimit;
        public int DepthLowEvent;
        public int DepthLowLimit;
        public int DepthMaximumEvent;
        public MQC.ServiceIntervalEventTypes ServiceIntervalEvent;
        /// <summary>
        /// Reported under MQIA_Q_SERVICE_INTERVAL, while the enum above it has a separate id,
        /// MQIA_Q_SERVICE_INTERVAL_EVENT.
        /// </summary>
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
            // Each matching case builds a fresh array, so a caller that changes the returned
            // element does not change the field. For example, TriggerDepth of 5 asked for with
            // MQIA_TRIGGER_DEPTH yields {5}.
            switch (propertyid)
            {
                // The cast exposes the enum's numeric value, so an InhibitGet never assigned
                // returns {0}.
                case MQC.MQIA_INHIBIT_GET: return new int[] { (int)InhibitGet };
                case MQC.MQIA_TRIGGER_DEPTH: return new int[] { TriggerDepth };
                case MQC.MQIA_TRIGGER_MSG_PRIORITY: return new int[] { TriggerMessagePriority };
                case MQC.MQIA_TRIGGER_TYPE: return new int[] { (int)TriggerType };
                case MQC.MQIA_Q_DEPTH_HIGH_EVENT: return new int[] { DepthHighEvent };
                case MQC.MQIA_Q_DEPTH_HIGH_LIMIT: return new int[] { DepthHighLimit };
                case MQC.MQIA_Q_DEPTH_LOW_EVENT: return new int[] { DepthLowEvent };
                case MQC.MQIA_Q_DEPTH_LOW_LIMIT: return new int[] { DepthLowLimit };
                case MQC.MQIA_Q_DEPTH_MAX_EVENT: return new int[] { DepthMaximumEvent };
                case MQC.MQIA_Q_SERVICE_INTERVAL: return new int[] { ServiceInterval };
                case MQC.MQIA_Q_SERVICE_INTERVAL_EVENT: return new int[] { (int)ServiceIntervalEvent };
                case MQC.MQIA_ACCOUNTING_Q: return new int[] { (int)QueueAccounting };
                case MQC.MQIA_MONITORING_Q: return new int[] { (int)QueueMonitoring };
                case MQC.MQIA_STATISTICS_Q: return new int[] { (int)QueueStatistics };
                case MQC.MQIA_NPM_CLASS: return new int[] { (int)NonPersistentMessageClass };
                // The case order has no effect on the result, because each id matches at most one
                // case label.
                case MQC.MQIA_MAX_Q_DEPTH: return new int[] { MaximumDepth };
                case MQC.MQIA_MAX_MSG_LENGTH: return new int[] { MaximumMessageLength };
                case MQC.MQIA_BACKOUT_THRESHOLD: return new int[] { BackoutThreshold };
                case MQC.MQIA_SHAREABILITY: return new int[] { (int)Shareability };
                case MQC.MQIA_DEF_INPUT_OPEN_OPTION: return new int[] { (int)DefaultInputOpenOption };
                case MQC.MQIA_HARDEN_GET_BACKOUT: return new int[] { (int)HardenGetBackout };
                case MQC.MQIA_MSG_DELIVERY_SEQUENCE: return new int[] { (int)MessageDeliverySequence };
                case MQC.MQIA_RETENTION_INTERVAL: return new int[] { RetentionInterval };
                case MQC.MQIA_DEFINITION_TYPE: return new int[] { (int)DefinitionType };
                case MQC.MQIA_USAGE: return new int[] { (int)Usage };
                case MQC.MQIA_TRIGGER_CONTROL: return new int[] { (int)TriggerControl };
                case MQC.MQIA_DIST_LISTS: return new int[] { (int)DistributionLists };
                case MQC.MQIA_DEF_READ_AHEAD: return new int[] { (int)DefaultReadAhead };
                case MQC.MQIA_DEF_PUT_RESPONSE_TYPE: return new int[] { (int)DefaultPutResponseType };
                case MQC.MQIA_PROPERTY_CONTROL: return new int[] { (int)PropertyControl };
                // Any id not listed above, including the queue attributes this class shares with
                // MQQueue, is answered by the base implementation, and this method returns its
                // result unchanged.
                default: return base.GetIntProperties(propertyid);
            }
        }

        /// <summary>
        /// Four string attribute ids map to this queue's fields; others fall back to the base
        /// class. A field that was never set comes back as a one-element array holding null.
        /// </summary>
        public override string[] GetStrProperties(int propertyid)
        {
            // As with the integer lookup, each match wraps the field in a new single-element
            // array.
            switch (propertyid)
            {
                case MQC.MQCA_PROCESS_NAME: return new string[] { ProcessName };
                case MQC.MQCA_BACKOUT_REQ_Q_NAME: return new string[] { BackoutRequeueName };
                // Gives the initiation queue name, which is kept apart from the trigger fields
                // that GetIntProperties reports.
                case MQC.MQCA_INITIATION_Q_NAME: return new string[] { InitiationQueueName };
                case MQC.MQCA_TRIGGER_DATA: return new string[] { TriggerData };
                // String ids this class does not hold pass to MQQueue, whose result is returned as
                // is.
                default: return base.GetStrProperties(propertyid);
            }
        }
    }
}
