/*
 * Builds a typed queue object for one named queue by asking the queue manager for every attribute
 * of that queue with a PCF inquire command. CreateQueue connects a PCF agent on the connection the
 * host supplies for the calling cmdlet, sends the request, disconnects, and then walks the
 * parameters of the first response into local variables. Those variables start at defaults, so any
 * attribute missing from the reply keeps its default value. The reported queue type, and for local
 * and model queues also the host platform, picks the concrete class. That class receives the
 * attributes that fit it, and then the properties shared by every queue kind are set.
 */
using System;
using System.Collections;
using IBM.WMQ;
using IBM.WMQ.PCF;
using System.Management.Automation;

namespace WebSphereMQ
{
  /// <summary>
  /// This class builds a queue object from the attributes that a queue manager
  /// reports for an existing queue
  /// </summary>
  public class MQQueueBuilder
  {
    /// <summary>
    /// Attribute selector sent as the inquire's attribute list. Its single all-attributes value
    /// asks the queue manager to return every attribute it holds for the queue, so the switch below
    /// sees whatever the queue's type supports.
    /// </summary>
    private static int[] ALL_ATTRS = { CMQCFC.MQIACF_ALL };
    ///<Summary>
    ///Inquire a queue and create the matching Queue object
    ///</Summary>
    public static MQQueue CreateQueue(Cmdlet parent, string name, MQQueueManager host)
    {
      // Starting values for every attribute the reply may carry; each one is replaced only if the
      // matching parameter comes back. DateTime.MinValue marks a date-time as not yet seen, and
      // the date and time cases below test for that marker to decide whether to merge or assign.
      MQC.QueueTypes queueType = MQC.QueueTypes.All;
      string description = "";
      MQC.InhibitPutTypes inhibitPut = MQC.InhibitPutTypes.Allowed;
      int defaultPriority = 0;
      MQC.DefaultMessagePersistenceTypes defaultPersistence = MQC.DefaultMessagePersistenceTypes.NotPersistent;
      System.DateTime creationDataTime = DateTime.MinValue;
      MQC.InhibitGetTypes inhibitGet = MQC.InhibitGetTypes.Allowed;
      string processName = "";
      int maximumDepth = 0;
      int maximumMessageLength = 0;
      int backoutThreshold = 0;
      string backoutRequeueName = "";
      MQC.ShareabilityTypes shareability = MQC.ShareabilityTypes.NotShareable;
      MQC.DefaultInputOpenOptionTypes defaultInputOpen = 0;
      MQC.HardenGetBackoutTypes hardenGetBackout = MQC.HardenGetBackoutTypes.NotHardened;
      MQC.MsgDeliverySeqType messageDeliverySequence = MQC.MsgDeliverySeqType.Priority;
      int retentionInterval = 0;
      MQC.DefinitionTypes definitionType = 0;
      MQC.UsageTypes usage = MQC.UsageTypes.Normal;
      int openCurrentReaders = 0;
      int openCurrentWriters = 0;
      int currentDepth = 0;
      DateTime alterationDateTime = DateTime.MinValue;
      string initiationQueueName = "";
      MQC.TriggerControlTypes triggerControl = MQC.TriggerControlTypes.Off;
      MQC.TriggerTypeTypes triggerType = MQC.TriggerTypeTypes.None;
      int triggerPriority = 0;
      int triggerDepth = 0;
      string triggerData = "";
      MQC.ScopeTypes scope = 0;
      int dephtHighEvent = 0;
      int depthHighLimit = 0;
      int depthLowEvent = 0;
      int dephtLowLimit = 0;
      int depthMaximumEvent = 0;
      int serviceInterval = 0;
      MQC.ServiceIntervalEventTypes serviceIntervalEvent = MQC.ServiceIntervalEventTypes.None;
      string clusterName = "";
      string clusterNamelist = "";
      MQC.DefaultBindTypes defaultBind = MQC.DefaultBindTypes.OnOpen;
      int clusterRank = 0;
      int clusterPriority = 0;
      MQC.ClusterWorkloadUseQueueTypes clusterWorkLoadUseQueue = MQC.ClusterWorkloadUseQueueTypes.Local;
      string tpipe = "";
      MQC.QueueAccountingTypes queueAccounting = MQC.QueueAccountingTypes.Off;
      MQC.QueueMonitoringTypes queueMonitoring = MQC.QueueMonitoringTypes.Off;
      MQC.QueueStatisticsTypes queueStatistics = MQC.QueueStatisticsTypes.Off;
      MQC.NonPersistentMessageClassTypes nonPersistentMessageClass = MQC.NonPersistentMessageClassTypes.Normal;
      string baseQueueName = "";
      string remoteQueueName = "";
      string remoteQueueManager = "";
      string transmissionQueue = "";
      string clusterQMgr = "";
      string qmgrIdentifier = "";
      DateTime clusterQtime = DateTime.MinValue;
      MQC.ClusterQueueTypeTypes clusterQueueType = 0;
      string storageClass = "";
      string cfStructure = "";
      int indexType = 0;
      int pageSet = 0;
      MQC.QueueSharingGroupDispositionTypes queueSharingGroupDisposition = MQC.QueueSharingGroupDispositionTypes.Qmgr;
      MQC.ReadAheadTypes defaultReadAhead = MQC.ReadAheadTypes.No;
      MQC.DistListsTypes distributionLists = MQC.DistListsTypes.NotSupported;
      MQC.PropertyControlTypes propertyControl = MQC.PropertyControlTypes.Compat;
      MQC.DefPutResponseTypes defaultPutResponse = MQC.DefPutResponseTypes.Sync;

      // Now inquire and connect using a PCF message
      // Create our PCF command objects
      PCFMessageAgent agent = new PCFMessageAgent();
      // The agent must be connected before Send. The connection comes from the host queue manager
      // object, which is given the calling cmdlet.
      agent.Connect(host.GetConnection(parent));
      PCFMessage request = new PCFMessage(CMQCFC.MQCMD_INQUIRE_Q);
      // The queue is selected by the name exactly as the caller passed it, and the same name is
      // later stored on the built object instead of a name read from the reply.
      request.AddParameter(CMQC.MQCA_Q_NAME, name);
      request.AddParameter(CMQCFC.MQIACF_Q_ATTRS, ALL_ATTRS);
      PCFMessage[] responses;
      // Disconnect sits in finally so the agent's connection is released whether Send returns or
      // throws. An exception from Send still reaches the caller after the disconnect, and no queue
      // object is built.
      try { responses = agent.Send(request, true); }
      finally { agent.Disconnect(); }
      // Only the first response message is read. Its parameters carry the attribute values, each
      // keyed by its attribute constant.
      PCFParameter[] parms = responses[0].GetParameters();

      // Each parameter is matched by its identifier, and identifiers with no case are ignored. A
      // repeated simple attribute overwrites the earlier value, while the date and time cases
      // merge into one value.
      foreach (PCFParameter parm in parms)
      {
        switch (parm.Parameter)
        {
          case CMQC.MQCA_Q_DESC:
            // String attributes are trimmed before they are stored, so surrounding blanks in the
            // reply do not reach the queue object's properties. Every string case below does the
            // same.
            description = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQIA_DEF_PRIORITY:
            defaultPriority = (int)parm.GetValue();
            break;
          case CMQC.MQIA_DEF_PERSISTENCE:
            // Enum-typed attributes are cast from the value GetValue returns straight to the
            // matching MQC enum type. Numeric attributes such as the priority above are unboxed to
            // int.
            defaultPersistence = (MQC.DefaultMessagePersistenceTypes)parm.GetValue();
            break;
          case CMQC.MQIA_DEF_INPUT_OPEN_OPTION:
            defaultInputOpen = (MQC.DefaultInputOpenOptionTypes)parm.GetValue();
            break;
          case CMQC.MQIA_INHIBIT_GET:
            inhibitGet = (MQC.InhibitGetTypes)parm.GetValue();
            break;
          case CMQC.MQIA_SHAREABILITY:
            shareability = (MQC.ShareabilityTypes)parm.GetValue();
            break;
          case CMQC.MQIA_HARDEN_GET_BACKOUT:
            hardenGetBackout = (MQC.HardenGetBackoutTypes)parm.GetValue();
            break;
          case CMQC.MQIA_INHIBIT_PUT:
            inhibitPut = (MQC.InhibitPutTypes)parm.GetValue();
            break;
          case CMQC.MQIA_BACKOUT_THRESHOLD:
            backoutThreshold = (int)parm.GetValue();
            break;
          case CMQC.MQIA_MAX_MSG_LENGTH:
            maximumMessageLength = (int)parm.GetValue();
            break;
          case CMQC.MQIA_MAX_Q_DEPTH:
            maximumDepth = (int)parm.GetValue();
            break;
          case CMQC.MQIA_MSG_DELIVERY_SEQUENCE:
            messageDeliverySequence = (MQC.MsgDeliverySeqType)parm.GetValue();
            break;
          case CMQC.MQIA_NPM_CLASS:
            nonPersistentMessageClass = (MQC.NonPersistentMessageClassTypes)parm.GetValue();
            break;
          case CMQC.MQIA_RETENTION_INTERVAL:
            retentionInterval = (int)parm.GetValue();
            break;
          case CMQC.MQIA_OPEN_INPUT_COUNT:
            openCurrentReaders = (int)parm.GetValue();
            break;
          case CMQC.MQIA_OPEN_OUTPUT_COUNT:
            openCurrentWriters = (int)parm.GetValue();
            break;
          case CMQC.MQIA_CURRENT_Q_DEPTH:
            currentDepth = (int)parm.GetValue();
            break;
          case CMQC.MQIA_MONITORING_Q:
            queueMonitoring = (MQC.QueueMonitoringTypes)parm.GetValue();
            break;
          case CMQC.MQIA_TRIGGER_MSG_PRIORITY:
            triggerPriority = (int)parm.GetValue();
            break;
          case CMQC.MQIA_Q_TYPE:
            queueType = (MQC.QueueTypes)parm.GetValue();
            break;
          case CMQC.MQIA_USAGE:
            usage = (MQC.UsageTypes)parm.GetValue();
            break;
          case CMQC.MQIA_DEFINITION_TYPE:
            definitionType = (MQC.DefinitionTypes)parm.GetValue();
            break;
          case CMQC.MQIA_TRIGGER_CONTROL:
            triggerControl = (MQC.TriggerControlTypes)parm.GetValue();
            break;
          case CMQC.MQIA_TRIGGER_TYPE:
            triggerType = (MQC.TriggerTypeTypes)parm.GetValue();
            break;
          case CMQC.MQIA_Q_SERVICE_INTERVAL_EVENT:
            serviceIntervalEvent = (MQC.ServiceIntervalEventTypes)parm.GetValue();
            break;
          case CMQC.MQIA_SCOPE:
            scope = (MQC.ScopeTypes)parm.GetValue();
            break;
          case CMQC.MQIA_Q_DEPTH_HIGH_EVENT:
            dephtHighEvent = (int)parm.GetValue();
            break;
          case CMQC.MQIA_Q_DEPTH_HIGH_LIMIT:
            depthHighLimit = (int)parm.GetValue();
            break;
          case CMQC.MQIA_Q_DEPTH_LOW_EVENT:
            depthLowEvent = (int)parm.GetValue();
            break;
          case CMQC.MQIA_Q_DEPTH_LOW_LIMIT:
            dephtLowLimit = (int)parm.GetValue();
            break;
          case CMQC.MQIA_Q_DEPTH_MAX_EVENT:
            depthMaximumEvent = (int)parm.GetValue();
            break;
          case CMQC.MQIA_PAGESET_ID:
            pageSet = (int)parm.GetValue();
            break;
          case CMQC.MQIA_QSG_DISP:
            queueSharingGroupDisposition = (MQC.QueueSharingGroupDispositionTypes)parm.GetValue();
            break;
          case CMQC.MQCA_CREATION_DATE:
            // Creation date and time arrive as two separate parameters, in either order, and are
            // merged into one DateTime. The date is parsed with DateTime.Parse under the current
            // culture. If no time has been seen yet, the stored value is that date at midnight.
            // Otherwise only the year, month and day are replaced, and the hour, minute, second
            // and millisecond already stored are kept. Example: the time 14.22.07 arrives first,
            // then the date 5 March 2010, giving 5 March 2010 14:22:07.
            DateTime dateVal = DateTime.Parse(((String)parm.GetValue()).Trim());
            if (creationDataTime == DateTime.MinValue)
              creationDataTime = dateVal;
            else
              creationDataTime = new DateTime(dateVal.Year, dateVal.Month, dateVal.Day, creationDataTime.Hour, creationDataTime.Minute, creationDataTime.Second, creationDataTime.Millisecond);
            break;
          case CMQC.MQCA_CREATION_TIME:
            // The time uses the fixed pattern HH.mm.ss, so a 24-hour value such as 09.05.30
            // parses, while a value in any other shape throws FormatException. Parsed on its own,
            // its date part is the current date, which the date case replaces later. If the date
            // came first, only the time fields are swapped in: 5 March 2010 stored at midnight
            // plus 14.22.07 gives 5 March 2010 14:22:07. Milliseconds stay zero because the
            // pattern has none.
            DateTime timeVal = DateTime.ParseExact(((String)parm.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);
            if (creationDataTime == DateTime.MinValue)
              creationDataTime = timeVal;
            else
              creationDataTime = new DateTime(creationDataTime.Year, creationDataTime.Month, creationDataTime.Day, timeVal.Hour, timeVal.Minute, timeVal.Second, timeVal.Millisecond);
            break;
          case CMQC.MQCA_REMOTE_Q_MGR_NAME:
            remoteQueueManager = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_ALTERATION_DATE:
            // Alteration date and time are merged by the same rule as creation date and time, so
            // either may arrive first. The result becomes AlterationDateTime, which is set on
            // every queue kind.
            DateTime alterDateVal = DateTime.Parse(((String)parm.GetValue()).Trim());
            if (alterationDateTime == DateTime.MinValue)
              alterationDateTime = alterDateVal;
            else
              alterationDateTime = new DateTime(alterDateVal.Year, alterDateVal.Month, alterDateVal.Day, alterationDateTime.Hour, alterationDateTime.Minute, alterationDateTime.Second, alterationDateTime.Millisecond);
            break;
          case CMQC.MQCA_ALTERATION_TIME:
            DateTime alterTimeVal = DateTime.ParseExact(((String)parm.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);
            if (alterationDateTime == DateTime.MinValue)
              alterationDateTime = alterTimeVal;
            else
              alterationDateTime = new DateTime(alterationDateTime.Year, alterationDateTime.Month, alterationDateTime.Day, alterTimeVal.Hour, alterTimeVal.Minute, alterTimeVal.Second, alterTimeVal.Millisecond);
            break;
          case CMQC.MQCA_INITIATION_Q_NAME:
            initiationQueueName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_REMOTE_Q_NAME:
            remoteQueueName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_BACKOUT_REQ_Q_NAME:
            backoutRequeueName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_BASE_Q_NAME:
            baseQueueName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_PROCESS_NAME:
            processName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_XMIT_Q_NAME:
            transmissionQueue = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQIA_TRIGGER_DEPTH:
            triggerDepth = (int)parm.GetValue();
            break;
          case CMQC.MQCA_TRIGGER_DATA:
            triggerData = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_CLUSTER_NAME:
            clusterName = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_CLUSTER_NAMELIST:
            clusterNamelist = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQIA_DEF_BIND:
            defaultBind = (MQC.DefaultBindTypes)parm.GetValue();
            break;
          case CMQC.MQCA_CLUSTER_Q_MGR_NAME:
            clusterQMgr = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_Q_MGR_IDENTIFIER:
            qmgrIdentifier = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQIA_CLUSTER_Q_TYPE:
            clusterQueueType = (MQC.ClusterQueueTypeTypes)parm.GetValue();
            break;
          case CMQC.MQIA_CLWL_Q_RANK:
            clusterRank = (int)parm.GetValue();
            break;
          case CMQC.MQIA_CLWL_Q_PRIORITY:
            clusterPriority = (int)parm.GetValue();
            break;
          case CMQC.MQIA_CLWL_USEQ:
            clusterWorkLoadUseQueue = (MQC.ClusterWorkloadUseQueueTypes)parm.GetValue();
            break;
          case CMQC.MQCA_STORAGE_CLASS:
            storageClass = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_TPIPE_NAME:
            tpipe = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQCA_CF_STRUC_NAME:
            cfStructure = ((String)parm.GetValue()).Trim();
            break;
          case CMQC.MQIA_INDEX_TYPE:
            indexType = (int)parm.GetValue();
            break;
          case CMQC.MQIA_ACCOUNTING_Q:
            queueAccounting = (MQC.QueueAccountingTypes)parm.GetValue();
            break;
          case CMQC.MQIA_STATISTICS_Q:
            queueStatistics = (MQC.QueueStatisticsTypes)parm.GetValue();
            break;
          case CMQC.MQIA_Q_SERVICE_INTERVAL:
            serviceInterval = (int)parm.GetValue();
            break;
          case CMQC.MQCA_CLUSTER_DATE:
            // Cluster date and time merge by the same rule into clusterQtime. Only the cluster
            // queue branch uses that value.
            DateTime clusterqDateVal = DateTime.Parse(((String)parm.GetValue()).Trim());
            if (clusterQtime == DateTime.MinValue)
              clusterQtime = clusterqDateVal;
            else
              clusterQtime = new DateTime(clusterqDateVal.Year, clusterqDateVal.Month, clusterqDateVal.Day, clusterQtime.Hour, clusterQtime.Minute, clusterQtime.Second, clusterQtime.Millisecond);
            break;
          case CMQC.MQCA_CLUSTER_TIME:
            DateTime clusterqTimeVal = DateTime.ParseExact(((String)parm.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);
            if (clusterQtime == DateTime.MinValue)
              clusterQtime = clusterqTimeVal;
            else
              clusterQtime = new DateTime(clusterQtime.Year, clusterQtime.Month, clusterQtime.Day, clusterqTimeVal.Hour, clusterqTimeVal.Minute, clusterqTimeVal.Second, clusterqTimeVal.Millisecond);
            break;
          case CMQC.MQIA_DIST_LISTS:
            distributionLists = (MQC.DistListsTypes)parm.GetValue();
            break;
          case CMQC.MQIA_DEF_READ_AHEAD:
            defaultReadAhead = (MQC.ReadAheadTypes)parm.GetValue();
            break;
          case CMQC.MQIA_DEF_PUT_RESPONSE_TYPE:
            defaultPutResponse = (MQC.DefPutResponseTypes)parm.GetValue();
            break;
          case CMQC.MQIA_PROPERTY_CONTROL:
            propertyControl = (MQC.PropertyControlTypes)parm.GetValue();
            break;
        }
      }
      MQQueue queue;
      // The reported queue type chooses the concrete class. Each branch copies only the attributes
      // that class takes, so an attribute parsed above but not assigned in a branch, such as
      // current depth for a model queue, is dropped for that kind.
      switch (queueType)
      {
        case MQC.QueueTypes.Local:
          // On z/OS, a local queue is created as MQLocalQueueZ and gets the storage class,
          // coupling facility structure, index type and queue sharing group disposition, which are
          // set only here. The casts to MQLocalQueue that follow serve both classes, so they need
          // MQLocalQueueZ to be an MQLocalQueue; otherwise they throw InvalidCastException.
          if (host.Platform == MQC.PlatformTypes.zOS)
          {
            queue = new MQLocalQueueZ();
            ((MQLocalQueueZ)queue).StorageClass = storageClass;
            ((MQLocalQueueZ)queue).CouplingFacilityStructure = cfStructure;
            ((MQLocalQueueZ)queue).IndexType = indexType;
            ((MQLocalQueueZ)queue).QueueSharingGroupDisposition = queueSharingGroupDisposition;
          }
          else
          {
            // Local queues are the only kind given the current depth and the open input and output
            // counts. These values were read when the inquiry ran, so they are a snapshot taken at
            // that moment.
            queue = new MQLocalQueue();
          }
          ((MQLocalQueue)queue).InhibitGet = inhibitGet;
          ((MQLocalQueue)queue).ProcessName = processName;
          ((MQLocalQueue)queue).MaximumDepth = maximumDepth;
          ((MQLocalQueue)queue).MaximumMessageLength = maximumMessageLength;
          ((MQLocalQueue)queue).BackoutThreshold = backoutThreshold;
          ((MQLocalQueue)queue).BackoutRequeueName = backoutRequeueName;
          ((MQLocalQueue)queue).Shareability = shareability;
          ((MQLocalQueue)queue).DefaultInputOpenOption = defaultInputOpen;
          ((MQLocalQueue)queue).HardenGetBackout = hardenGetBackout;
          ((MQLocalQueue)queue).MessageDeliverySequence = messageDeliverySequence;
          ((MQLocalQueue)queue).RetentionInterval = retentionInterval;
          ((MQLocalQueue)queue).DefinitionType = definitionType;
          ((MQLocalQueue)queue).Usage = usage;
          ((MQLocalQueue)queue).OpenInputCount = openCurrentReaders;
          ((MQLocalQueue)queue).OpenOutputCount = openCurrentWriters;
          ((MQLocalQueue)queue).CurrentDepth = currentDepth;
          ((MQLocalQueue)queue).CreationDateTime = creationDataTime;
          ((MQLocalQueue)queue).InitiationQueueName = initiationQueueName;
          ((MQLocalQueue)queue).TriggerControl = triggerControl;
          ((MQLocalQueue)queue).TriggerType = triggerType;
          ((MQLocalQueue)queue).TriggerMessagePriority = triggerPriority;
          ((MQLocalQueue)queue).TriggerDepth = triggerDepth;
          ((MQLocalQueue)queue).TriggerData = triggerData;
          ((MQLocalQueue)queue).Scope = scope;
          ((MQLocalQueue)queue).DepthHighEvent = dephtHighEvent;
          ((MQLocalQueue)queue).DepthHighLimit = depthHighLimit;
          ((MQLocalQueue)queue).DepthLowEvent = depthLowEvent;
          ((MQLocalQueue)queue).DepthLowLimit = dephtLowLimit;
          ((MQLocalQueue)queue).DepthMaximumEvent = depthMaximumEvent;
          ((MQLocalQueue)queue).ServiceInterval = serviceInterval;
          ((MQLocalQueue)queue).ServiceIntervalEvent = serviceIntervalEvent;
          ((MQLocalQueue)queue).ClusterName = clusterName;
          ((MQLocalQueue)queue).ClusterNamelist = clusterNamelist;
          ((MQLocalQueue)queue).DefaultBind = defaultBind;
          ((MQLocalQueue)queue).ClusterWorkLoadRank = clusterRank;
          ((MQLocalQueue)queue).ClusterWorkLoadPriority = clusterPriority;
          ((MQLocalQueue)queue).ClusterWorkLoadUseQ = clusterWorkLoadUseQueue;
          ((MQLocalQueue)queue).TPIPE = tpipe;
          ((MQLocalQueue)queue).QueueAccounting = queueAccounting;
          ((MQLocalQueue)queue).QueueMonitoring = queueMonitoring;
          ((MQLocalQueue)queue).QueueStatistics = queueStatistics;
          ((MQLocalQueue)queue).NonPersistentMessageClass = nonPersistentMessageClass;
          ((MQLocalQueue)queue).PagesetId = pageSet;
          ((MQLocalQueue)queue).DistributionLists = distributionLists;
          ((MQLocalQueue)queue).DefaultReadAhead = defaultReadAhead;
          ((MQLocalQueue)queue).DefaultPutResponseType = defaultPutResponse;
          ((MQLocalQueue)queue).PropertyControl = propertyControl;
          break;
        case MQC.QueueTypes.Model:
          // Model queues follow the local pattern. On z/OS, MQModelQueueZ gets storage class,
          // coupling facility structure and index type but no queue sharing group disposition, and
          // the MQModelQueue casts below must also hold for it. Model queues receive no scope,
          // cluster or default bind settings, no open counts and no current depth.
          if (host.Platform == MQC.PlatformTypes.zOS)
          {
            queue = new MQModelQueueZ();
            ((MQModelQueueZ)queue).StorageClass = storageClass;
            ((MQModelQueueZ)queue).CouplingFacilityStructure = cfStructure;
            ((MQModelQueueZ)queue).IndexType = indexType;
          }
          else
            queue = new MQModelQueue();
          ((MQModelQueue)queue).InhibitGet = inhibitGet;
          ((MQModelQueue)queue).ProcessName = processName;
          ((MQModelQueue)queue).MaximumDepth = maximumDepth;
          ((MQModelQueue)queue).MaximumMessageLength = maximumMessageLength;
          ((MQModelQueue)queue).BackoutRequeueName = backoutRequeueName;
          ((MQModelQueue)queue).BackoutThreshold = backoutThreshold;
          ((MQModelQueue)queue).Shareability = shareability;
          ((MQModelQueue)queue).DefaultInputOpenOption = defaultInputOpen;
          ((MQModelQueue)queue).HardenGetBackout = hardenGetBackout;
          ((MQModelQueue)queue).MessageDeliverySequence = messageDeliverySequence;
          ((MQModelQueue)queue).RetentionInterval = retentionInterval;
          ((MQModelQueue)queue).DefinitionType = definitionType;
          ((MQModelQueue)queue).Usage = usage;
          ((MQModelQueue)queue).CreationDateTime = creationDataTime;
          ((MQModelQueue)queue).InitiationQueueName = initiationQueueName;
          ((MQModelQueue)queue).TriggerControl = triggerControl;
          ((MQModelQueue)queue).TriggerData = triggerData;
          ((MQModelQueue)queue).TriggerDepth = triggerDepth;
          ((MQModelQueue)queue).TriggerMessagePriority = triggerPriority;
          ((MQModelQueue)queue).TriggerType = triggerType;
          ((MQModelQueue)queue).DepthHighEvent = dephtHighEvent;
          ((MQModelQueue)queue).DepthHighLimit = depthHighLimit;
          ((MQModelQueue)queue).DepthLowEvent = depthLowEvent;
          ((MQModelQueue)queue).DepthLowLimit = dephtLowLimit;
          ((MQModelQueue)queue).DepthMaximumEvent = depthMaximumEvent;
          ((MQModelQueue)queue).ServiceIntervalEvent = serviceIntervalEvent;
          ((MQModelQueue)queue).ServiceInterval = serviceInterval;
          ((MQModelQueue)queue).QueueAccounting = queueAccounting;
          ((MQModelQueue)queue).QueueMonitoring = queueMonitoring;
          ((MQModelQueue)queue).QueueStatistics = queueStatistics;
          ((MQModelQueue)queue).NonPersistentMessageClass = nonPersistentMessageClass;
          ((MQModelQueue)queue).DistributionLists = distributionLists;
          ((MQModelQueue)queue).DefaultReadAhead = defaultReadAhead;
          ((MQModelQueue)queue).DefaultPutResponseType = defaultPutResponse;
          ((MQModelQueue)queue).PropertyControl = propertyControl;
          break;
        case MQC.QueueTypes.Alias:
          // Alias queues keep the base queue name they point to, together with scope, cluster,
          // default bind and workload settings. Depth, trigger and backout attributes are not
          // copied.
          queue = new MQAliasQueue();
          ((MQAliasQueue)queue).InhibitGet = inhibitGet;
          ((MQAliasQueue)queue).BaseQueueName = baseQueueName;
          ((MQAliasQueue)queue).Scope = scope;
          ((MQAliasQueue)queue).ClusterName = clusterName;
          ((MQAliasQueue)queue).ClusterNamelist = clusterNamelist;
          ((MQAliasQueue)queue).DefaultBind = defaultBind;
          ((MQAliasQueue)queue).ClusterWorkLoadRank = clusterRank;
          ((MQAliasQueue)queue).ClusterWorkLoadPriority = clusterPriority;
          ((MQAliasQueue)queue).DefaultReadAhead = defaultReadAhead;
          ((MQAliasQueue)queue).DefaultPutResponseType = defaultPutResponse;
          ((MQAliasQueue)queue).PropertyControl = propertyControl;
          break;
        case MQC.QueueTypes.Remote:
          // Remote queue definitions get the target queue name, the target queue manager and the
          // transmission queue, plus scope and cluster settings.
          queue = new MQRemoteQueue();
          ((MQRemoteQueue)queue).RemoteQueueName = remoteQueueName;
          ((MQRemoteQueue)queue).RemoteQueueManagerName = remoteQueueManager;
          ((MQRemoteQueue)queue).TransmissionQueueName = transmissionQueue;
          ((MQRemoteQueue)queue).Scope = scope;
          ((MQRemoteQueue)queue).ClusterName = clusterName;
          ((MQRemoteQueue)queue).ClusterNamelist = clusterNamelist;
          ((MQRemoteQueue)queue).DefaultBind = defaultBind;
          ((MQRemoteQueue)queue).ClusterWorkLoadRank = clusterRank;
          ((MQRemoteQueue)queue).ClusterWorkLoadPriority = clusterPriority;
          ((MQRemoteQueue)queue).DefaultReadAhead = defaultReadAhead;
          ((MQRemoteQueue)queue).DefaultPutResponseType = defaultPutResponse;
          ((MQRemoteQueue)queue).PropertyControl = propertyControl;
          break;
        case MQC.QueueTypes.Cluster:
          // Cluster queues take the cluster queue manager name, its identifier, the merged cluster
          // date and time, the cluster queue type, and the workload rank and priority.
          queue = new MQClusterQueue();
          ((MQClusterQueue)queue).ClusterName = clusterName;
          ((MQClusterQueue)queue).ClusterQueueManagerName = clusterQMgr;
          ((MQClusterQueue)queue).QueueManagerIdentifier = qmgrIdentifier;
          ((MQClusterQueue)queue).ClusterDateTime = clusterQtime;
          ((MQClusterQueue)queue).ClusterQueueType = clusterQueueType;
          ((MQClusterQueue)queue).ClusterWorkLoadRank = clusterRank;
          ((MQClusterQueue)queue).ClusterWorkLoadPriority = clusterPriority;
          break;
        default:
          // Any type without its own case yields a base MQQueue, which holds only the common
          // properties set after the switch.
          queue = new MQQueue();
          break;
      }
      // Properties shared by every queue kind are set last, on whichever object the switch
      // produced. The owning queue manager object is kept on the queue along with its name.
      queue.QueueManager = host;
      queue.QueueManagerName = host.Name;
      queue.Name = name;
      queue.QueueType = queueType;
      queue.Description = description;
      queue.InhibitPut = inhibitPut;
      queue.DefaultMessagePriority = defaultPriority;
      queue.DefaultMessagePersistence = defaultPersistence;
      queue.AlterationDateTime = alterationDateTime;
      return queue;
    }
  }
}
