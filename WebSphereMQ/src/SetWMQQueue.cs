/*
 * Implements the Set-WMQQueue PowerShell cmdlet, which changes MQ queue attributes on the queue
 * manager by sending one PCF change-queue command per attribute and then copying each accepted
 * value onto the piped queue object. Each setting parameter is stored in an array field that
 * starts empty. ProcessRecord walks every piped queue and hands each setting to ModifyQueueField,
 * together with the queue types that may carry it. ModifyQueueField skips empty settings, checks
 * the type and asks for confirmation unless forced. It then calls SendPCFModifyCommand, which
 * builds the request with BuildPCFRequest and sends it through SendPCFRequest over the queue's own
 * manager. Only a true result leads to the local assignment, and PassThru then writes out the
 * updated object.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using System.Collections;

namespace WebSphereMQ
{
    /// <summary>
    /// Changes queue attributes on the server one at a time and mirrors each accepted change onto
    /// the local queue object. ShouldProcess support gives WhatIf and Confirm for every single
    /// setting.
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WMQQueue", SupportsShouldProcess=true)]
    public class SetWMQQueue : PSCmdlet
    {
        /// <summary>
        /// Accepts queue objects from the pipeline, either directly or by property name; a null or
        /// empty array is rejected before processing.
        /// </summary>
        [Parameter(Position=0, ValueFromPipeline=true, ValueFromPipelineByPropertyName=true, Mandatory=true)]
        [ValidateNotNullOrEmpty]
        public MQQueue[] Queue
        {
            // Pipeline binding assigns this for each input record before ProcessRecord runs, so
            // the loop sees only the queues bound for the current record. With
            // ValueFromPipelineByPropertyName, an input object that has a Queue property also
            // binds here.
            set { queueObjects = value; }
            get { return queueObjects; }
        }
        /// <summary>
        /// PassThru makes ProcessRecord write each queue object after all its settings have been
        /// tried, whether or not any change succeeded. Without it the cmdlet writes nothing to the
        /// output stream, only debug and error records.
        /// </summary>
        [Parameter]
        public SwitchParameter PassThru
        { get {return passThru;} set{ passThru=value;}}
        /// <summary>
        /// Force is read through this.Forced(Force) in both four-argument ModifyQueueField
        /// overloads. When that call yields true, the || operator short-circuits, so ShouldProcess
        /// is not evaluated at all for that setting.
        /// </summary>
        [Parameter]
        public SwitchParameter Force
        { get {return force;} set{ force=value;}}

        /// <summary>
        /// Each setting is an array only so that an unset parameter can be told apart from one set
        /// to zero; just the first value is applied.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DEFPSIST", "DefaultMsgPersistence")]
        public MQC.DefaultMessagePersistenceTypes[] DefaultMessagePersistence
        {
            get
            {
                return quepropDefaultMessagePersistence;
            }
            set
            {
                quepropDefaultMessagePersistence = value;
            }
        }

       
       
        /// <summary>
        /// Sent as an integer for every queue type, cluster queues included. Nothing here checks
        /// the range. Any range rule is left to the queue manager, and its rejection comes back
        /// through SendPCFRequest as a written error when it arrives as a PCFException.
        /// </summary>
        [Alias("DEFPRTY", "DefaultMsgPriority")]
         [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public Int32[] DefaultMessagePriority
        {
            get
            {
                return quepropDefaultMessagePriority;
            }
            set
            {
                quepropDefaultMessagePriority = value;
            }
        }

       
        
        /// <summary>
        /// Sent through the string overloads under MQCA_Q_DESC and accepted for every queue type in
        /// ALL_Q_TYPES. The value is then copied to the base MQQueue.Description property without a
        /// subclass cast.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DESCR", "QueueDesc", "QueueDescription")]
        public String[] Description
        {
            get
            {
                return quepropDescription;
            }
            set
            {
                quepropDescription = value;
            }
        }

       
     
        /// <summary>
        /// Enum values are reinterpreted as int[] before sending. Every queue type accepts this
        /// setting, so ProcessRecord assigns the base MQQueue.InhibitPut property directly, with no
        /// switch on the queue type.
        /// </summary>
        [Alias("PUT")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.InhibitPutTypes[] InhibitPut
        {
            get
            {
                return quepropInhibitPut;
            }
            set
            {
                quepropInhibitPut = value;
            }
        }

       
       
        /// <summary>
        /// Accepted only for alias, local and model queues. A remote or cluster queue gets the type
        /// error instead. On success the local copy is set through the subclass that matches the
        /// queue type.
        /// </summary>
        [Alias("GET")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.InhibitGetTypes[] InhibitGet
        {
            get
            {
                return quepropInhibitGet;
            }
            set
            {
                quepropInhibitGet = value;
            }
        }

       
       
        /// <summary>
        /// String setting limited to local and model queues. For example, piping an alias queue
        /// with -ProcessName writes the type error and leaves that attribute alone, while the other
        /// requested settings on the same queue still run.
        /// </summary>
        [Alias("PROCESS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] ProcessName
        {
            get
            {
                return quepropProcessName;
            }
            set
            {
                quepropProcessName = value;
            }
        }

       
        
        /// <summary>
        /// Integer setting for local and model queues only. The value goes to the queue manager
        /// exactly as given, and the local MaximumDepth is updated only after the change command
        /// returned true.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MAXDEPTH")]
        public Int32[] MaximumDepth
        {
            get
            {
                return quepropMaximumDepth;
            }
            set
            {
                quepropMaximumDepth = value;
            }
        }

       
       
         /// <summary>
         /// Local and model queues only, sent under MQIA_MAX_MSG_LENGTH. The aliases MAXMSGL and
         /// MaxMsgLength bind to this same array.
         /// </summary>
         [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        [Alias("MAXMSGL", "MaxMsgLength")]
        public Int32[] MaximumMessageLength
        {
            get
            {
                return quepropMaximumMessageLength;
            }
            set
            {
                quepropMaximumMessageLength = value;
            }
        }

       
       
        /// <summary>
        /// Local and model queues only. This setting and BackoutRequeueName are sent as separate
        /// commands, so one can be accepted while the other fails or is declined.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("BOTHRESH")]
        public Int32[] BackoutThreshold
        {
            get
            {
                return quepropBackoutThreshold;
            }
            set
            {
                quepropBackoutThreshold = value;
            }
        }

        
       
        /// <summary>
        /// String setting for local and model queues, sent as MQCA_BACKOUT_REQ_Q_NAME. The named
        /// queue is not looked up here before the command is sent.
        /// </summary>
        [Alias("BOQNAME")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] BackoutRequeueName
        {
            get
            {
                return quepropBackoutRequeueName;
            }
            set
            {
                quepropBackoutRequeueName = value;
            }
        }

       
        
        /// <summary>
        /// Enum setting for local and model queues. ProcessRecord reinterprets it as int[] before
        /// the type check runs.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SHARE")]
        public MQC.ShareabilityTypes[] Shareability
        {
            get
            {
                return quepropShareability;
            }
            set
            {
                quepropShareability = value;
            }
        }

       
        
        /// <summary>
        /// Enum setting for local and model queues. Like the other enum settings, it relies on an
        /// Int32-backed enum for the array cast in ProcessRecord.
        /// </summary>
        [Alias("DEFSOPT")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public MQC.DefaultInputOpenOptionTypes[] DefaultInputOpenOption
        {
            get
            {
                return quepropDefaultInputOpenOption;
            }
            set
            {
                quepropDefaultInputOpenOption = value;
            }
        }

       
       
        /// <summary>
        /// Local and model queues only. The value is sent as the integer behind the enum value.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("HARDENBO")]
        public MQC.HardenGetBackoutTypes[] HardenGetBackout
        {
            get
            {
                return quepropHardenGetBackout;
            }
            set
            {
                quepropHardenGetBackout = value;
            }
        }

        
       
        /// <summary>
        /// Local and model queues only. The value is sent under MQIA_MSG_DELIVERY_SEQUENCE as the
        /// enum's underlying integer.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("MSGDLVSQ", "MsgDeliverySequence")]
        public MQC.MsgDeliverySeqType[] MessageDeliverySequence
        {
            get
            {
                return quepropMessageDeliverySequence;
            }
            set
            {
                quepropMessageDeliverySequence = value;
            }
        }

        
        
        /// <summary>
        /// Plain integer setting for local and model queues. It is passed straight to the integer
        /// overload without the enum cast.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RETINTVL")]
        public Int32[] RetentionInterval
        {
            get
            {
                return quepropRetentionInterval;
            }
            set
            {
                quepropRetentionInterval = value;
            }
        }

        
         
        /// <summary>
        /// No alias is declared, so only the full parameter name binds. Local and model queues
        /// only; the enum value is sent as an integer.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.UsageTypes[] Usage
        {
            get
            {
                return quepropUsage;
            }
            set
            {
                quepropUsage = value;
            }
        }

        /// <summary>
        /// String setting for local and model queues. It belongs with the trigger settings below
        /// but is sent in its own command, before them.
        /// </summary>
        [Alias("INITQ", "InitiationQName")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] InitiationQueueName
        {
            get
            {
                return quepropInitiationQueueName;
            }
            set
            {
                quepropInitiationQueueName = value;
            }
        }

        
       
        /// <summary>
        /// Local and model queues only. Trigger control, type, message priority, depth and data are
        /// processed in that order, and each one is confirmed and sent separately.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRIGGER")]
        public MQC.TriggerControlTypes[] TriggerControl
        {
            get
            {
                return quepropTriggerControl;
            }
            set
            {
                quepropTriggerControl = value;
            }
        }

       
       
        /// <summary>
        /// Enum setting for local and model queues. Declining the prompt for this setting does not
        /// undo a trigger control change already sent for the same queue.
        /// </summary>
        [Alias("TRIGTYPE")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.TriggerTypeTypes[] TriggerType
        {
            get
            {
                return quepropTriggerType;
            }
            set
            {
                quepropTriggerType = value;
            }
        }

       
        
        /// <summary>
        /// Integer setting for local and model queues, sent under MQIA_TRIGGER_MSG_PRIORITY.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRIGMPRI")]
        public Int32[] TriggerMessagePriority
        {
            get
            {
                return quepropTriggerMessagePriority;
            }
            set
            {
                quepropTriggerMessagePriority = value;
            }
        }

        
       
        /// <summary>
        /// Integer setting for local and model queues. With -TriggerDepth 10 the array is [10]:
        /// ModifyQueueField sends 10 and, on true, TriggerDepth on the local or model subclass
        /// becomes 10.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRIGDPTH")]
        public Int32[] TriggerDepth
        {
            get
            {
                return quepropTriggerDepth;
            }
            set
            {
                quepropTriggerDepth = value;
            }
        }

       
        
        /// <summary>
        /// String setting for local and model queues, sent through the string overload under
        /// MQCA_TRIGGER_DATA.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TRIGDATA")]
        public String[] TriggerData
        {
            get
            {
                return quepropTriggerData;
            }
            set
            {
                quepropTriggerData = value;
            }
        }

       
        
        /// <summary>
        /// Accepted for local, alias and remote queues, but not for model or cluster queues. The
        /// alias CommandScope binds to this same array.
        /// </summary>
        [Alias("CommandScope")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public MQC.ScopeTypes[] Scope
        {
            get
            {
                return quepropScope;
            }
            set
            {
                quepropScope = value;
            }
        }

       
       
        /// <summary>
        /// Integer setting for local and model queues, not an enum. It shares the integer overload
        /// with the depth limits.
        /// </summary>
        [Alias("QDPHIEV", "QueueDepthHighEvent", "QDepthHighEvent")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public Int32[] DepthHighEvent
        {
            get
            {
                return quepropDepthHighEvent;
            }
            set
            {
                quepropDepthHighEvent = value;
            }
        }

        
        
        /// <summary>
        /// Local and model queues only. It is sent separately from DepthHighEvent, so setting the
        /// limit does not by itself change the event setting.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QDEPTHHI", "QueueDepthHighLimit", "QDepthHighLimit")]
        public Int32[] DepthHighLimit
        {
            get
            {
                return quepropDepthHighLimit;
            }
            set
            {
                quepropDepthHighLimit = value;
            }
        }

      
        
        /// <summary>
        /// Integer setting for local and model queues, sent under MQIA_Q_DEPTH_LOW_EVENT.
        /// </summary>
        [Alias("QDPLOEV", "QueueDepthLowEvent", "QDepthLowEvent")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public Int32[] DepthLowEvent
        {
            get
            {
                return quepropDepthLowEvent;
            }
            set
            {
                quepropDepthLowEvent = value;
            }
        }

        
       
        /// <summary>
        /// Local and model queues only. No check here relates this value to DepthHighLimit, so any
        /// ordering rule between the two is left to the queue manager.
        /// </summary>
        [Alias("QDEPTHLO", "QueueDepthLowLimit", "QDepthLowLimit")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public Int32[] DepthLowLimit
        {
            get
            {
                return quepropDepthLowLimit;
            }
            set
            {
                quepropDepthLowLimit = value;
            }
        }


       
        /// <summary>
        /// Integer setting for local and model queues, sent under MQIA_Q_DEPTH_MAX_EVENT.
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        [Alias("QDPMAXEV", "QueueDepthMaximumEvent", "QDepthMaximumEvent")]
        public Int32[] DepthMaximumEvent
        {
            get
            {
                return quepropDepthMaximumEvent;
            }
            set
            {
                quepropDepthMaximumEvent = value;
            }
        }

       
        
        /// <summary>
        /// Integer setting for local and model queues. It pairs with ServiceIntervalEvent but is
        /// sent before it, as a separate command.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("QSVCINT")]
        public Int32[] ServiceInterval
        {
            get
            {
                return quepropServiceInterval;
            }
            set
            {
                quepropServiceInterval = value;
            }
        }

        
        
        /// <summary>
        /// Enum setting for local and model queues, cast to int[] in ProcessRecord like the other
        /// enum arrays.
        /// </summary>
        [Alias("QSVCIEV")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public MQC.ServiceIntervalEventTypes[] ServiceIntervalEvent
        {
            get
            {
                return quepropServiceIntervalEvent;
            }
            set
            {
                quepropServiceIntervalEvent = value;
            }
        }

        
       
        /// <summary>
        /// String setting for local, alias and remote queues. On success the local copy is set on
        /// whichever of the three subclasses matches the queue type.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLUSTER")]
        public String[] ClusterName
        {
            get
            {
                return quepropClusterName;
            }
            set
            {
                quepropClusterName = value;
            }
        }

        
       
        /// <summary>
        /// String setting for local, alias and remote queues. Nothing here stops both ClusterName
        /// and ClusterNamelist from being given; each is sent on its own.
        /// </summary>
        [Alias("CLUSNL")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public String[] ClusterNamelist
        {
            get
            {
                return quepropClusterNamelist;
            }
            set
            {
                quepropClusterNamelist = value;
            }
        }

       
       
        /// <summary>
        /// Enum setting for local, alias and remote queues, reinterpreted as int[] before sending.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DEFBIND")]
        public MQC.DefaultBindTypes[] DefaultBind
        {
            get
            {
                return quepropDefaultBind;
            }
            set
            {
                quepropDefaultBind = value;
            }
        }

        
        
        /// <summary>
        /// Integer setting for local, alias and remote queues. Its three aliases all bind to this
        /// one array.
        /// </summary>
        [Alias("CLWLRANK", "CLWLQueueRank", "ClusterWorkloadQueueRank")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public Int32[] ClusterWorkLoadRank
        {
            get
            {
                return quepropClusterWorkLoadRank;
            }
            set
            {
                quepropClusterWorkLoadRank = value;
            }
        }

        
       
        /// <summary>
        /// Integer setting for local, alias and remote queues. It is sent right after the workload
        /// rank, as its own command.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLPRTY", "CLWLQueuePriority", "ClusterWorkloadQueuePriority")]
        public Int32[] ClusterWorkLoadPriority
        {
            get
            {
                return quepropClusterWorkLoadPriority;
            }
            set
            {
                quepropClusterWorkLoadPriority = value;
            }
        }

       
       
        /// <summary>
        /// Enum setting accepted for local queues only. Every other type, model queues included,
        /// gets the type error.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CLWLUSEQ", "ClusterWorkloadUseQueue")]
        public MQC.ClusterWorkloadUseQueueTypes[] ClusterWorkLoadUseQ
        {
            get
            {
                return quepropClusterWorkLoadUseQ;
            }
            set
            {
                quepropClusterWorkLoadUseQ = value;
            }
        }

        
      
        /// <summary>
        /// Enum setting for local and model queues. It is processed before QueueMonitoring and
        /// QueueStatistics.
        /// </summary>
        [Alias("ACCTQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueAccountingTypes[] QueueAccounting
        {
            get
            {
                return quepropQueueAccounting;
            }
            set
            {
                quepropQueueAccounting = value;
            }
        }

       
        
        /// <summary>
        /// Local and model queues only. It is processed after QueueMonitoring, even though it is
        /// declared before it.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STATQ")]
        public MQC.QueueStatisticsTypes[] QueueStatistics
        {
            get
            {
                return quepropQueueStatistics;
            }
            set
            {
                quepropQueueStatistics = value;
            }
        }

       
       
        /// <summary>
        /// Enum setting for local and model queues, sent under MQIA_MONITORING_Q.
        /// </summary>
        [Alias("MONQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.QueueMonitoringTypes[] QueueMonitoring
        {
            get
            {
                return quepropQueueMonitoring;
            }
            set
            {
                quepropQueueMonitoring = value;
            }
        }

       
      
        /// <summary>
        /// Enum setting for local and model queues, sent under MQIA_NPM_CLASS.
        /// </summary>
        [Alias("NPMCLASS")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.NonPersistentMessageClassTypes[] NonPersistentMessageClass
        {
            get
            {
                return quepropNonPersistentMessageClass;
            }
            set
            {
                quepropNonPersistentMessageClass = value;
            }
        }

        
       
        /// <summary>
        /// Remote queues only. The local copy is set through a direct MQRemoteQueue cast.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RNAME")]
        public String[] RemoteQueueName
        {
            get
            {
                return quepropRemoteQueueName;
            }
            set
            {
                quepropRemoteQueueName = value;
            }
        }

       
       
        /// <summary>
        /// Remote queues only, sent as a string under MQCA_REMOTE_Q_MGR_NAME.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("RQMNAME")]
        public String[] RemoteQueueManagerName
        {
            get
            {
                return quepropRemoteQueueManagerName;
            }
            set
            {
                quepropRemoteQueueManagerName = value;
            }
        }

       
       
        /// <summary>
        /// Remote queues only. It is processed after RemoteQueueName and RemoteQueueManagerName.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("XMITQ")]
        public String[] TransmissionQueueName
        {
            get
            {
                return quepropTransmissionQueueName;
            }
            set
            {
                quepropTransmissionQueueName = value;
            }
        }

        
       
        /// <summary>
        /// Alias queues only, so a local queue given this setting gets the type error and no
        /// command is sent.
        /// </summary>
        [Alias("TARGQ")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] BaseQueueName
        {
            get
            {
                return quepropBaseQueueName;
            }
            set
            {
                quepropBaseQueueName = value;
            }
        }

        

        
       
        /// <summary>
        /// Enum setting for alias, local and model queues.
        /// </summary>
        [Alias("DEFREADA")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.ReadAheadTypes[] DefaultReadAhead
        {
            get
            {
                return quepropDefaultReadAhead;
            }
            set
            {
                quepropDefaultReadAhead = value;
            }
        }

       
       
        /// <summary>
        /// Enum setting for alias, local and model queues, sent under MQIA_PROPERTY_CONTROL.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("PROPCTL")]
        public MQC.PropertyControlTypes[] PropertyControl
        {
            get
            {
                return quepropPropertyControl;
            }
            set
            {
                quepropPropertyControl = value;
            }
        }

        
       
        /// <summary>
        /// Enum setting for alias, local and model queues. It is the last setting tried before the
        /// zOS-only group.
        /// </summary>
        [Alias("DEFPRESP")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DefPutResponseTypes[] DefaultPutResponseType
        {
            get
            {
                return quepropDefaultPutResponseType;
            }
            set
            {
                quepropDefaultPutResponseType = value;
            }
        }

        
       
        /// <summary>
        /// Enum setting for local and model queues. It is processed after the remote and alias name
        /// settings and before DefaultReadAhead.
        /// </summary>
        [Alias("DISTL")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public MQC.DistListsTypes[] DistributionLists
        {
            get
            {
                return quepropDistributionLists;
            }
            set
            {
                quepropDistributionLists = value;
            }
        }

       
        
        /// <summary>
        /// Used only when the queue manager reports zOS; on other platforms a given value is
        /// dropped without an error. Local and model queues only.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] StorageClass
        {
            get
            {
                return quepropStorageClass;
            }
            set
            {
                quepropStorageClass = value;
            }
        }

       
        
        
        /// <summary>
        /// zOS only, for local and model queues. On success the local copy is set on the matching Z
        /// subclass.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] CouplingFacilityStructure
        {
            get
            {
                return quepropCouplingFacilityStructure;
            }
            set
            {
                quepropCouplingFacilityStructure = value;
            }
        }

        
       
        /// <summary>
        /// Declared as plain Int32[] rather than an enum, so no cast is needed before sending. zOS
        /// only, for local and model queues.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public Int32[] IndexType
        {
            get
            {
                return quepropIndexType;
            }
            set
            {
                quepropIndexType = value;
            }
        }

       
        
        /// <summary>
        /// zOS only and local queues only. The alias QSGDisposition binds to this same array.
        /// </summary>
        [Alias("QSGDisposition")]
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false, ValueFromPipeline=false)]
        public MQC.QueueSharingGroupDispositionTypes[] QueueSharingGroupDisposition
        {
            get
            {
                return quepropQueueSharingGroupDisposition;
            }
            set
            {
                quepropQueueSharingGroupDisposition = value;
            }
        }

        /// <summary>
        /// Runs once per pipeline input. The setting parameters are not pipeline-bound, so every
        /// queue in every record receives the same requested values. The settings are handled in a
        /// fixed order, and each one gets its own change command, confirmation and error. An error
        /// on one setting does not stop the later ones.
        /// </summary>
        protected override void ProcessRecord()
        {
            // queueObjects starts as an empty array, and the parameter is mandatory and validated
            // non-empty, so the loop has at least one queue when invoked normally.
            foreach (MQQueue queue in queueObjects)
            {
                // The debug line is written for every queue, even when no setting parameter was
                // given and nothing is sent. Trim drops surrounding blanks from the manager name
                // in the text.
                WriteDebug("Modifying " + queue.Name + " on " + queue.QueueManager.Name.Trim());
                // Enum parameter arrays are passed through an Array cast to int[]. The CLR lets an
                // array of an int-backed enum be reinterpreted as int[] without copying, so the
                // integer overload can serve every enum setting. A direct C# cast from the enum
                // array to int[] does not compile. This works only while the enum's underlying
                // type is Int32.
                if (ModifyQueueField((int[])(Array)quepropDefaultMessagePersistence, queue, MQC.MQIA_DEF_PERSISTENCE))
                {queue.DefaultMessagePersistence=quepropDefaultMessagePersistence[0];}
            
                // Worked example: -DefaultMessagePriority 5,7 binds [5,7]. Length is 2, so 5 is
                // sent for any queue type. Once accepted, the local DefaultMessagePriority becomes
                // 5, and 7 is never used.
                if (ModifyQueueField(quepropDefaultMessagePriority, queue, MQC.MQIA_DEF_PRIORITY)) { queue.DefaultMessagePriority= quepropDefaultMessagePriority[0]; }
                
                
                
                // The string overload without a type list is used here, so cluster queues are
                // accepted too. The base MQQueue.Description property takes the value without a
                // cast.
                if (ModifyQueueField(quepropDescription, queue, MQC.MQCA_Q_DESC)) { queue.Description = quepropDescription[0];}
                
                // InhibitPut is accepted for all types, so the value is assigned on the MQQueue
                // base type with no switch, unlike the InhibitGet block that follows.
                if (ModifyQueueField((int[])(Array)quepropInhibitPut, queue, MQC.MQIA_INHIBIT_PUT)) {queue.InhibitPut=quepropInhibitPut[0];}
                // The allowed-type list for each setting must match the cases of the switch below
                // it. The casts are safe only because ModifyQueueField has already rejected every
                // other queue type. If a type is added to the list without a matching case, the
                // change is sent but the local copy is silently not updated.
                if (ModifyQueueField((int[])(Array)quepropInhibitGet, queue, MQC.MQIA_INHIBIT_GET,new int[]{MQC.MQQT_ALIAS,MQC.MQQT_LOCAL,MQC.MQQT_MODEL}))
                {
                
                    // QueueType is turned into an int so it can be switched on the MQQT_* integer
                    // constants.
                    int inhibitfieldid = (int)queue.QueueType;
                    // Each queue type has its own subclass exposing the property, so the object is
                    // cast to the matching subclass before the assignment.
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).InhibitGet = quepropInhibitGet[0];
                            break;
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).InhibitGet = quepropInhibitGet[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).InhibitGet = quepropInhibitGet[0];
                            break;
                    }
                }
                
                // Process name applies only to local and model queues; any other type gets an
                // error and no change.
                if (ModifyQueueField(quepropProcessName, queue, MQC.MQCA_PROCESS_NAME,new int[]{MQC.MQQT_LOCAL,MQC.MQQT_MODEL}))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ProcessName = quepropProcessName[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).ProcessName = quepropProcessName[0];
                            break;
                    }
                }
                // Worked example: a remote queue piped with -MaximumDepth 5000 fails the IndexOf
                // check. ModifyQueueField writes the not-valid error and returns false, so no
                // command is sent, the cast below is skipped, and the loop moves on to
                // MaximumMessageLength.
                if (ModifyQueueField(quepropMaximumDepth, queue, MQC.MQIA_MAX_Q_DEPTH, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).MaximumDepth = quepropMaximumDepth[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).MaximumDepth = quepropMaximumDepth[0];
                            break;
                    }
                }

                // Declining this prompt skips only this setting. A depth change made just above
                // was already sent by its own command and is not reverted here.
                if (ModifyQueueField(quepropMaximumMessageLength, queue, MQC.MQIA_MAX_MSG_LENGTH, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).MaximumMessageLength = quepropMaximumMessageLength[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).MaximumMessageLength = quepropMaximumMessageLength[0];
                            break;
                    }
                }

                // Both the local case and the model case read element 0 of the same array, so
                // every piped queue in the record gets the same threshold.
                if (ModifyQueueField(quepropBackoutThreshold, queue, MQC.MQIA_BACKOUT_THRESHOLD, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).BackoutThreshold = quepropBackoutThreshold[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).BackoutThreshold = quepropBackoutThreshold[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropBackoutRequeueName, queue, MQC.MQCA_BACKOUT_REQ_Q_NAME, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).BackoutRequeueName = quepropBackoutRequeueName[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).BackoutRequeueName = quepropBackoutRequeueName[0];
                            break;
                    }
                }

                // Shareability is sent through the integer overload, but the assignment below
                // reads the original enum array. The sent value and the local value therefore both
                // come from element 0.
                if (ModifyQueueField((int[])(Array)quepropShareability, queue, MQC.MQIA_SHAREABILITY, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).Shareability = quepropShareability[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).Shareability = quepropShareability[0];
                            break;
                    }
                }
                
                if (ModifyQueueField((int[])(Array)quepropDefaultInputOpenOption, queue, MQC.MQIA_DEF_INPUT_OPEN_OPTION, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    // The default input open option reaches the queue manager as its integer
                    // value, while the local property receives the enum element itself.
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DefaultInputOpenOption = quepropDefaultInputOpenOption[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DefaultInputOpenOption = quepropDefaultInputOpenOption[0];
                            break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropHardenGetBackout, queue, MQC.MQIA_HARDEN_GET_BACKOUT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    // If the prompt for this setting is declined, the settings after it are still
                    // offered in turn for the same queue.
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).HardenGetBackout = quepropHardenGetBackout[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).HardenGetBackout = quepropHardenGetBackout[0];
                            break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropMessageDeliverySequence, queue, MQC.MQIA_MSG_DELIVERY_SEQUENCE, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    // Each call reads the queue's type again instead of reusing the result of an
                    // earlier check, so the settings are independent of one another.
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).MessageDeliverySequence = quepropMessageDeliverySequence[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).MessageDeliverySequence = quepropMessageDeliverySequence[0];
                            break;
                    }
                }

                // RetentionInterval is already int[], so it goes to the integer overload without
                // the Array cast used for enum settings.
                if (ModifyQueueField(quepropRetentionInterval, queue, MQC.MQIA_RETENTION_INTERVAL, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).RetentionInterval = quepropRetentionInterval[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).RetentionInterval = quepropRetentionInterval[0];
                            break;
                    }
                }

                // Usage is sent like any other setting. Nothing here checks the queue's contents
                // or current state before the command goes out.
                if (ModifyQueueField((int[])(Array)quepropUsage, queue, MQC.MQIA_USAGE, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).Usage = quepropUsage[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).Usage = quepropUsage[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropInitiationQueueName, queue, MQC.MQCA_INITIATION_Q_NAME, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).InitiationQueueName = quepropInitiationQueueName[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).InitiationQueueName = quepropInitiationQueueName[0];
                            break;
                    }
                }

                // The trigger settings follow in a fixed order: control, type, message priority,
                // depth, data. Under -Confirm, each one prompts separately for each queue.
                if (ModifyQueueField((int[])(Array)quepropTriggerControl, queue, MQC.MQIA_TRIGGER_CONTROL, new int[]{MQC.MQQT_LOCAL,MQC.MQQT_MODEL}))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).TriggerControl = quepropTriggerControl[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).TriggerControl = quepropTriggerControl[0];
                            break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropTriggerType, queue, MQC.MQIA_TRIGGER_TYPE, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).TriggerType = quepropTriggerType[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).TriggerType = quepropTriggerType[0];
                            break;
                    }
                }

                // Trigger message priority is a plain int array and needs no cast before the type
                // check.
                if (ModifyQueueField(quepropTriggerMessagePriority, queue, MQC.MQIA_TRIGGER_MSG_PRIORITY, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).TriggerMessagePriority = quepropTriggerMessagePriority[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).TriggerMessagePriority = quepropTriggerMessagePriority[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropTriggerDepth, queue, MQC.MQIA_TRIGGER_DEPTH, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).TriggerDepth = quepropTriggerDepth[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).TriggerDepth = quepropTriggerDepth[0];
                            break;
                    }
                }

                // Trigger data goes through the string overload, so the request built by the
                // string BuildPCFRequest carries it as a string parameter.
                if (ModifyQueueField(quepropTriggerData, queue, MQC.MQCA_TRIGGER_DATA, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).TriggerData = quepropTriggerData[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).TriggerData = quepropTriggerData[0];
                            break;
                    }
                }

                // Scope, cluster name, cluster namelist, default bind and cluster workload rank
                // and priority accept alias and remote queues as well as local ones, but not model
                // queues.
                if (ModifyQueueField((int[])(Array)quepropScope, queue, MQC.MQIA_SCOPE, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE}))
                {
                    // The cast is chosen from the queue's type. A model queue never reaches this
                    // switch, because the list above leaves it out, so there is no model case
                    // here.
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).Scope = quepropScope[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).Scope = quepropScope[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).Scope = quepropScope[0];
                            break;
                    }
                }

                // Depth event settings are plain integers, so these calls pass their arrays
                // directly to the integer overload.
                if (ModifyQueueField(quepropDepthHighEvent, queue, MQC.MQIA_Q_DEPTH_HIGH_EVENT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DepthHighEvent = quepropDepthHighEvent[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DepthHighEvent = quepropDepthHighEvent[0];
                            break;
                    }
                }

                // Depth limits are sent exactly as given. For example, -DepthHighLimit 80 sends 80
                // and, on success, sets DepthHighLimit to 80 on the local or model object.
                if (ModifyQueueField(quepropDepthHighLimit, queue, MQC.MQIA_Q_DEPTH_HIGH_LIMIT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DepthHighLimit = quepropDepthHighLimit[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DepthHighLimit = quepropDepthHighLimit[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropDepthLowEvent, queue, MQC.MQIA_Q_DEPTH_LOW_EVENT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DepthLowEvent = quepropDepthLowEvent[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DepthLowEvent = quepropDepthLowEvent[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropDepthLowLimit, queue, MQC.MQIA_Q_DEPTH_LOW_LIMIT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DepthLowLimit = quepropDepthLowLimit[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DepthLowLimit = quepropDepthLowLimit[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropDepthMaximumEvent, queue, MQC.MQIA_Q_DEPTH_MAX_EVENT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DepthMaximumEvent = quepropDepthMaximumEvent[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DepthMaximumEvent = quepropDepthMaximumEvent[0];
                            break;
                    }
                }

                // Service interval is an int array. The event setting that follows is an enum
                // array and so goes through the cast.
                if (ModifyQueueField(quepropServiceInterval, queue, MQC.MQIA_Q_SERVICE_INTERVAL, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ServiceInterval = quepropServiceInterval[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).ServiceInterval = quepropServiceInterval[0];
                            break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropServiceIntervalEvent, queue, MQC.MQIA_Q_SERVICE_INTERVAL_EVENT, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ServiceIntervalEvent = quepropServiceIntervalEvent[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).ServiceIntervalEvent = quepropServiceIntervalEvent[0];
                            break;
                    }
                }

                // The cluster settings from here add remote queues to the accepted list, so each
                // switch needs an MQRemoteQueue case as well.
                if (ModifyQueueField(quepropClusterName, queue, MQC.MQCA_CLUSTER_NAME, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ClusterName = quepropClusterName[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).ClusterName = quepropClusterName[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).ClusterName = quepropClusterName[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropClusterNamelist, queue, MQC.MQCA_CLUSTER_NAMELIST, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE }))
                {
                    // Same three-way switch as ClusterName, with its own command and its own
                    // prompt.
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ClusterNamelist = quepropClusterNamelist[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).ClusterNamelist = quepropClusterNamelist[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).ClusterNamelist = quepropClusterNamelist[0];
                            break;
                    }
                }

                // Default bind is an enum setting, so it takes the Array cast before the type
                // check.
                if (ModifyQueueField((int[])(Array)quepropDefaultBind, queue, MQC.MQIA_DEF_BIND, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DefaultBind = quepropDefaultBind[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).DefaultBind = quepropDefaultBind[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).DefaultBind = quepropDefaultBind[0];
                            break;
                    }
                }

                // Workload rank and priority are plain ints. Each is confirmed and sent on its
                // own.
                if (ModifyQueueField(quepropClusterWorkLoadRank, queue, MQC.MQIA_CLWL_Q_RANK, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ClusterWorkLoadRank = quepropClusterWorkLoadRank[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).ClusterWorkLoadRank = quepropClusterWorkLoadRank[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).ClusterWorkLoadRank = quepropClusterWorkLoadRank[0];
                            break;
                    }
                }

                if (ModifyQueueField(quepropClusterWorkLoadPriority, queue, MQC.MQIA_CLWL_Q_PRIORITY, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_ALIAS, MQC.MQQT_REMOTE }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).ClusterWorkLoadPriority = quepropClusterWorkLoadPriority[0];
                            break;
                        case MQC.MQQT_ALIAS:
                            ((MQAliasQueue)queue).ClusterWorkLoadPriority = quepropClusterWorkLoadPriority[0];
                            break;
                        case MQC.MQQT_REMOTE:
                            ((MQRemoteQueue)queue).ClusterWorkLoadPriority = quepropClusterWorkLoadPriority[0];
                            break;
                    }
                }

                // Only local queues are allowed here, so the cast needs no switch. Any other type
                // is stopped earlier by the type check.
                if (ModifyQueueField((int[])(Array)quepropClusterWorkLoadUseQ, queue, MQC.MQIA_CLWL_USEQ,new int[]{MQC.MQQT_LOCAL}))
                {
                    ((MQLocalQueue)queue).ClusterWorkLoadUseQ = quepropClusterWorkLoadUseQ[0];
                }


                // This switch reads the type inline instead of through a local variable; it
                // behaves the same as the other switches.
                if (ModifyQueueField((int[])(Array)quepropQueueAccounting, queue, MQC.MQIA_ACCOUNTING_Q, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    switch ((int)queue.QueueType)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).QueueAccounting = quepropQueueAccounting[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).QueueAccounting = quepropQueueAccounting[0];
                            break;
                    }
                }

                // Monitoring is handled before statistics, so under -Confirm the monitoring prompt
                // appears first.
                if (ModifyQueueField((int[])(Array)quepropQueueMonitoring, queue, MQC.MQIA_MONITORING_Q, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).QueueMonitoring = quepropQueueMonitoring[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).QueueMonitoring = quepropQueueMonitoring[0];
                            break;
                    }
                }
                if (ModifyQueueField((int[])(Array)quepropQueueStatistics, queue, MQC.MQIA_STATISTICS_Q, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).QueueStatistics = quepropQueueStatistics[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).QueueStatistics = quepropQueueStatistics[0];
                            break;
                    }
                }

                // Non-persistent message class is the last enum setting in the group limited to
                // local and model queues.
                if (ModifyQueueField((int[])(Array)quepropNonPersistentMessageClass, queue, MQC.MQIA_NPM_CLASS, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).NonPersistentMessageClass = quepropNonPersistentMessageClass[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).NonPersistentMessageClass = quepropNonPersistentMessageClass[0];
                            break;
                    }
                }

                // Remote queue name, remote queue manager name and transmission queue name are
                // valid only on remote queues, so the direct cast to MQRemoteQueue cannot meet
                // another type.
                if (ModifyQueueField(quepropRemoteQueueName, queue, MQC.MQCA_REMOTE_Q_NAME, new int[] { MQC.MQQT_REMOTE }))
                {
                    ((MQRemoteQueue)queue).RemoteQueueName = quepropRemoteQueueName[0];
                }

                // Each remote-only setting is a separate command, so the remote queue manager name
                // can be accepted even when the remote queue name above was declined or failed.
                if (ModifyQueueField(quepropRemoteQueueManagerName, queue, MQC.MQCA_REMOTE_Q_MGR_NAME, new int[] { MQC.MQQT_REMOTE }))
                {
                    ((MQRemoteQueue)queue).RemoteQueueManagerName = quepropRemoteQueueManagerName[0];
                }

                if (ModifyQueueField(quepropTransmissionQueueName, queue, MQC.MQCA_XMIT_Q_NAME, new int[] { MQC.MQQT_REMOTE }))
                {
                    ((MQRemoteQueue)queue).TransmissionQueueName = quepropTransmissionQueueName[0];
                }

                // Base queue name is valid only on alias queues.
                if (ModifyQueueField(quepropBaseQueueName, queue, MQC.MQCA_BASE_Q_NAME, new int[] { MQC.MQQT_ALIAS }))
                {
                    ((MQAliasQueue)queue).BaseQueueName = quepropBaseQueueName[0];
                }

                // Distribution lists go back to the local and model list after the remote and
                // alias name settings.
                if (ModifyQueueField((int[])(Array)quepropDistributionLists, queue, MQC.MQIA_DIST_LISTS, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    int inhibitfieldid = (int)queue.QueueType;
                    switch (inhibitfieldid)
                    {
                        case MQC.MQQT_LOCAL:
                            ((MQLocalQueue)queue).DistributionLists = quepropDistributionLists[0];
                            break;
                        case MQC.MQQT_MODEL:
                            ((MQModelQueue)queue).DistributionLists = quepropDistributionLists[0];
                            break;
                    }
                }

                // Read ahead, property control and put response type also accept alias queues, so
                // their switches have three cases.
                if (ModifyQueueField((int[])(Array)quepropDefaultReadAhead, queue, MQC.MQIA_DEF_READ_AHEAD, new int[] { MQC.MQQT_ALIAS, MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    switch ((int)queue.QueueType)
                    {
                        case MQC.MQQT_ALIAS: ((MQAliasQueue)queue).DefaultReadAhead = quepropDefaultReadAhead[0]; break;
                        case MQC.MQQT_LOCAL: ((MQLocalQueue)queue).DefaultReadAhead = quepropDefaultReadAhead[0]; break;
                        case MQC.MQQT_MODEL: ((MQModelQueue)queue).DefaultReadAhead = quepropDefaultReadAhead[0]; break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropPropertyControl, queue, MQC.MQIA_PROPERTY_CONTROL, new int[] { MQC.MQQT_ALIAS, MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    switch ((int)queue.QueueType)
                    {
                        case MQC.MQQT_ALIAS: ((MQAliasQueue)queue).PropertyControl = quepropPropertyControl[0]; break;
                        case MQC.MQQT_LOCAL: ((MQLocalQueue)queue).PropertyControl = quepropPropertyControl[0]; break;
                        case MQC.MQQT_MODEL: ((MQModelQueue)queue).PropertyControl = quepropPropertyControl[0]; break;
                    }
                }

                if (ModifyQueueField((int[])(Array)quepropDefaultPutResponseType, queue, MQC.MQIA_DEF_PUT_RESPONSE_TYPE, new int[] { MQC.MQQT_ALIAS, MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                {
                    switch ((int)queue.QueueType)
                    {
                        case MQC.MQQT_ALIAS: ((MQAliasQueue)queue).DefaultPutResponseType = quepropDefaultPutResponseType[0]; break;
                        case MQC.MQQT_LOCAL: ((MQLocalQueue)queue).DefaultPutResponseType = quepropDefaultPutResponseType[0]; break;
                        case MQC.MQQT_MODEL: ((MQModelQueue)queue).DefaultPutResponseType = quepropDefaultPutResponseType[0]; break;
                    }
                }

                //check we're against zOS
                if (queue.QueueManager.Platform == MQC.PlatformTypes.zOS)
                {
                    // These four settings are attempted only when the queue manager reports the
                    // zOS platform. On other platforms they are silently ignored, with no error
                    // written. The casts to the Z subclasses depend on that platform check.
                    if (ModifyQueueField(quepropStorageClass, queue, MQC.MQCA_STORAGE_CLASS, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                    {
                        int inhibitfieldid = (int)queue.QueueType;
                        switch (inhibitfieldid)
                        {
                            case MQC.MQQT_LOCAL:
                                ((MQLocalQueueZ)queue).StorageClass = quepropStorageClass[0];
                                break;
                            case MQC.MQQT_MODEL:
                                ((MQModelQueueZ)queue).StorageClass = quepropStorageClass[0];
                                break;
                        }
                    }

                    // Platform is tested once per queue, so queues from different managers in one
                    // record can take different paths through this block.
                    if (ModifyQueueField(quepropCouplingFacilityStructure, queue, MQC.MQCA_CF_STRUC_NAME, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                    {
                        int inhibitfieldid = (int)queue.QueueType;
                        switch (inhibitfieldid)
                        {
                            case MQC.MQQT_LOCAL:
                                ((MQLocalQueueZ)queue).CouplingFacilityStructure = quepropCouplingFacilityStructure[0];
                                break;
                            case MQC.MQQT_MODEL:
                                ((MQModelQueueZ)queue).CouplingFacilityStructure = quepropCouplingFacilityStructure[0];
                                break;
                        }
                    }

                    // IndexType is already int[], so it reaches the integer overload without a
                    // cast.
                    if (ModifyQueueField(quepropIndexType, queue, MQC.MQIA_INDEX_TYPE, new int[] { MQC.MQQT_LOCAL, MQC.MQQT_MODEL }))
                    {
                        int inhibitfieldid = (int)queue.QueueType;
                        switch (inhibitfieldid)
                        {
                            case MQC.MQQT_LOCAL:
                                ((MQLocalQueueZ)queue).IndexType = quepropIndexType[0];
                                break;
                            case MQC.MQQT_MODEL:
                                ((MQModelQueueZ)queue).IndexType = quepropIndexType[0];
                                break;
                        }
                    }

                    // Queue sharing group disposition is accepted only for local queues, so the
                    // switch has a single case.
                    if (ModifyQueueField((int[])(Array)quepropQueueSharingGroupDisposition, queue, MQC.MQIA_QSG_DISP, new int[] { MQC.MQQT_LOCAL }))
                    {
                        int inhibitfieldid = (int)queue.QueueType;
                        switch (inhibitfieldid)
                        {
                            case MQC.MQQT_LOCAL:
                                ((MQLocalQueueZ)queue).QueueSharingGroupDisposition = quepropQueueSharingGroupDisposition[0];
                                break;
                            
                        }
                    }
                }
                // The same, now locally updated, queue object is written out, so later pipeline
                // commands see the new values without querying the server again.
                if (passThru.ToBool())
                    WriteObject(queue);
            }
           
           
        }

        /// <summary>
        /// String and integer overloads exist because the change message carries the value as a
        /// string or integer parameter depending on the attribute.
        /// </summary>
        private bool SendPCFModifyCommand(int id, string newval, string objname, int objtype, MQQueueManager hostqmgr)
        {
            // The string value is carried into the request unchanged. The queue manager object
            // passed in supplies the connection inside SendPCFRequest.
            IBM.WMQ.PCF.PCFMessage request = BuildPCFRequest(id, newval, objname, objtype);

            return SendPCFRequest(request, hostqmgr);
        }

        /// <summary>
        /// Integer counterpart, used by the integer ModifyQueueField overload, which reaches here
        /// with enum settings already reinterpreted as ints.
        /// </summary>
        private bool SendPCFModifyCommand(int id, int newval, string objname, int objtype, MQQueueManager hostqmgr)
        {
            IBM.WMQ.PCF.PCFMessage request = BuildPCFRequest(id, newval, objname, objtype);

            return SendPCFRequest(request, hostqmgr);
        }

        /// <summary>
        /// Opens a dedicated admin agent on the queue's existing connection for each setting, so
        /// every change is its own request and reply. A PCF failure becomes a non-terminating error
        /// carrying the completion and reason codes, so processing continues with the next setting.
        /// </summary>
        private bool SendPCFRequest(IBM.WMQ.PCF.PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            
           // The agent is created outside the try, so it already exists when finally calls
           // Disconnect, even if Connect throws.
           IBM.WMQ.PCF.PCFMessageAgent pcfAdmin = new IBM.WMQ.PCF.PCFMessageAgent();
            try
            {
                // The connection is borrowed through the queue manager object, with this cmdlet
                // passed as the requester.
                pcfAdmin.Connect(hostqmgr.GetConnection(this));
                // Send is called with true as its second argument and returns an array of response
                // messages, of which only the first is read.
                IBM.WMQ.PCF.PCFMessage[] pcfResponse = pcfAdmin.Send(pcfRequest, true);
                pcfResponse[0].GetParameters();
                // Reaching this line means Connect, Send and the response read threw no
                // PCFException. The caller takes that as acceptance and updates its local copy.
                return true;
            
            }
            catch (IBM.WMQ.PCF.PCFException pcfe)
            {
                // Only PCFException is caught; any other exception leaves this method after the
                // finally block runs. The message reads "Failed (comp) due to reason code:
                // reason", the exception is kept as the inner exception, and the target object is
                // null.
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe),"Error accessing queues",ErrorCategory.NotSpecified,null);
                WriteError(er);
                // False tells ModifyQueueField, and through it ProcessRecord, to leave the local
                // property unchanged.
                return false;
            }
            finally 
            {
                // Disconnect runs in finally so the agent is released whether the send succeeded
                // or threw.
                pcfAdmin.Disconnect();
            }
        }

        /// <summary>
        /// Builds a change-queue command. The queue name and queue type identify the target object,
        /// and the type must match the queue's actual type. The one changed attribute goes last,
        /// keyed by its MQIA or MQCA id.
        /// </summary>
        private IBM.WMQ.PCF.PCFMessage BuildPCFRequest(Int32 id, Int32 newval, string objname, Int32 objtype)
        {
            // A new message is built for each setting, so no parameter from an earlier request
            // carries over into the next one.
            IBM.WMQ.PCF.PCFMessage request = new IBM.WMQ.PCF.PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_CHANGE_Q);
            request.AddParameter(IBM.WMQ.MQC.MQCA_Q_NAME, objname);
            // objtype comes from (int)queueobject.QueueType in both ModifyQueueField overloads, so
            // the type sent matches the piped object's own type.
            request.AddParameter(IBM.WMQ.MQC.MQIA_Q_TYPE, objtype);
            // With an Int32 value this AddParameter call takes the integer form, so the attribute
            // is sent as an integer parameter.
            request.AddParameter(id, newval);
            return request;
        }

        /// <summary>
        /// String form of the request builder, with the same layout: name, type, then the single
        /// changed attribute.
        /// </summary>
        private IBM.WMQ.PCF.PCFMessage BuildPCFRequest(Int32 id, string newval, string objname, Int32 objtype)
        {
            IBM.WMQ.PCF.PCFMessage request = new IBM.WMQ.PCF.PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_CHANGE_Q);
            request.AddParameter(IBM.WMQ.MQC.MQCA_Q_NAME, objname);
            request.AddParameter(IBM.WMQ.MQC.MQIA_Q_TYPE, objtype);
            // Here newval is a string, so the string AddParameter form is chosen, unlike in the
            // integer builder above.
            request.AddParameter(id, newval);
            return request;
        }

        

      

        /// <summary>
        /// Without an explicit type list, every queue type in ALL_Q_TYPES is accepted, so no type
        /// error is possible; this is used for persistence, priority, description and inhibit put.
        /// </summary>
        private bool ModifyQueueField(int[] queueproperty, MQQueue queueobject, int fieldid)
        {
            // Forwards with the shared static array. IndexOf in the four-argument overload only
            // reads it.
            return ModifyQueueField(queueproperty, queueobject, fieldid, ALL_Q_TYPES);
        }
        private bool ModifyQueueField(String[] queueproperty, MQQueue queueobject, int fieldid)
        {
            // String version of the same forwarding, used in ProcessRecord for Description.
            return ModifyQueueField(queueproperty, queueobject, fieldid, ALL_Q_TYPES);
        }

        /// <summary>
        /// Sends one integer or enum setting to a single queue and reports whether it was sent. An
        /// empty array means the user did not give the parameter, so nothing happens and false is
        /// returned. Only the first element is ever used, so extra values given for a parameter are
        /// ignored. A queue type outside supportedqueuetypes gets a non-terminating error and
        /// false, so the caller skips the local update and the pipeline goes on with the next
        /// setting and queue. True is returned only after the queue manager took the change command;
        /// true is the caller's signal to update its local copy.
        /// </summary>
        private bool ModifyQueueField(int[] queueproperty, MQQueue queueobject, int fieldid, int[] supportedqueuetypes)
        { if (queueproperty.Length > 0) //is a field of this type specified 
            { //does the queue type support it?
                // The queue type is compared as an int against the MQQT_* constants, so
                // supportedqueuetypes must hold those constants and not enum values of another
                // kind.
                if (Array.IndexOf(supportedqueuetypes, (int)queueobject.QueueType) == -1)
                {
                    // The text starts with whatever MQQueue.GetPropertyDescription returns for
                    // fieldid, followed by the queue name in parentheses. After WriteError the
                    // method falls through to return false.
                    WriteError(new ErrorRecord(new RuntimeException(MQQueue.GetPropertyDescription(fieldid) + " is not a valid property for queues of this type (" + queueobject.Name + ")"), "Error modifying queues", ErrorCategory.InvalidOperation, null));

                }
                else
                {
                    // Force skips the confirmation prompt, but not -WhatIf. A declined
                    // confirmation or a WhatIf run returns false, so the server and the local
                    // object both stay unchanged. The queue manager name is trimmed only for
                    // display.
                    if (this.Forced(Force) || ShouldProcess("Modify " + MQQueue.GetPropertyDescription(fieldid) + " of " + queueobject.Name + " on " + queueobject.QueueManager.Name.Trim() + " to " + queueproperty[0], "Modifying " + MQQueue.GetPropertyDescription(fieldid) + " of " + queueobject.Name + " on " + queueobject.QueueManager.Name.Trim() + " to " + queueproperty[0], "Confirm change to WebSphere MQ object"))
                    {
                        // Element 0 is sent with the queue's name, its type as an int and its own
                        // queue manager, so each piped queue is changed on the manager it came
                        // from. The send result is returned directly.
                        return SendPCFModifyCommand(fieldid, queueproperty[0], queueobject.Name, (int)queueobject.QueueType, queueobject.QueueManager);
                    }
                }
            }
            // Reached for an empty array, an unsupported type, or a declined or WhatIf prompt. In
            // all three cases the caller's local property is left untouched.
            return false;
        }

        /// <summary>
        /// String counterpart of the integer overload, with the same rules: an empty array is
        /// skipped, only element 0 is sent, an unsupported queue type writes a non-terminating
        /// error, and true means the queue manager took the command.
        /// </summary>
        private bool ModifyQueueField(String[] queueproperty, MQQueue queueobject, int fieldid, int[] supportedqueuetypes)
        { if (queueproperty.Length > 0) //is a field of this type specified 
            { //does the queue type support it?
                // Same rule as the integer overload: a match anywhere in the list passes the type
                // check.
                if (Array.IndexOf(supportedqueuetypes, (int)queueobject.QueueType)==-1)
                {
                    // After this error the method falls through to return false, so the caller
                    // skips its local assignment for this string setting.
                    WriteError( new ErrorRecord(new RuntimeException(MQQueue.GetPropertyDescription(fieldid) + " is not a valid property for queues of this type (" + queueobject.Name + ")"), "Error modifying queues", ErrorCategory.InvalidOperation,null));
                    
                }
                else
                {
                    // Same confirmation rule as the integer overload: Force skips the prompt,
                    // and a refusal leaves the server and local copy untouched.
                    if (this.Forced(Force) || ShouldProcess("Modify " + MQQueue.GetPropertyDescription(fieldid) + " of " + queueobject.Name + " on " + queueobject.QueueManager.Name.Trim() + " to " + queueproperty[0], "Modifying " + MQQueue.GetPropertyDescription(fieldid) + " of " + queueobject.Name + " on " + queueobject.QueueManager.Name.Trim() + " to " + queueproperty[0], "Confirm change to WebSphere MQ object"))
                    {
                        // Passing a string element selects the string SendPCFModifyCommand, which
                        // keeps the text form all the way into the request.
                        return SendPCFModifyCommand(fieldid, queueproperty[0], queueobject.Name, (int)queueobject.QueueType, queueobject.QueueManager);
                    }
                }
            }
            // False here covers the same three cases as the integer overload: nothing given, wrong
            // queue type, or no confirmation.
            return false;
        }



        /// <summary>
        /// Queue types accepted when a setting names no restriction, including cluster queues.
        /// </summary>
        static public int[] ALL_Q_TYPES=new int[] { MQC.MQQT_ALIAS, MQC.MQQT_LOCAL, MQC.MQQT_MODEL, MQC.MQQT_REMOTE,MQC.MQQT_CLUSTER};

        
        /// <summary>
        /// Replaced by parameter binding before ProcessRecord. With the empty initial value, the
        /// loop would do nothing if binding never set it.
        /// </summary>
        MQQueue[] queueObjects = new MQQueue[0];

        /// <summary>
        /// A SwitchParameter starts as not present. The PassThru and Force properties read and
        /// write these two fields.
        /// </summary>
        SwitchParameter passThru = false;
        SwitchParameter force = false;

        /// <summary>
        /// Every setting starts as an empty array, so a parameter the user omits has Length 0 and
        /// is skipped instead of being sent.
        /// </summary>
        MQC.DefaultMessagePersistenceTypes[] quepropDefaultMessagePersistence = new MQC.DefaultMessagePersistenceTypes[0];
        /// <summary>
        /// Integer settings are held as int[] and go straight to the integer ModifyQueueField
        /// overload.
        /// </summary>
        int[] quepropDefaultMessagePriority = new int[0];
        
        /// <summary>
        /// String settings use the string overloads and are sent as string PCF parameters.
        /// </summary>
        String[] quepropDescription = new String[0];
        /// <summary>
        /// Enum settings keep their own array types, so PowerShell converts names to enum values on
        /// binding. They are reinterpreted as int[] only when sent.
        /// </summary>
        MQC.InhibitPutTypes[] quepropInhibitPut = new MQC.InhibitPutTypes[0];
        MQC.InhibitGetTypes[] quepropInhibitGet = new MQC.InhibitGetTypes[0];
        String[] quepropProcessName = new String[0];
        int[] quepropMaximumDepth = new int[0];
        int[] quepropMaximumMessageLength = new int[0];
        int[] quepropBackoutThreshold = new int[0];

        String[] quepropBackoutRequeueName = new String[0];
        MQC.ShareabilityTypes[] quepropShareability = new MQC.ShareabilityTypes[0];
        MQC.DefaultInputOpenOptionTypes[] quepropDefaultInputOpenOption = new MQC.DefaultInputOpenOptionTypes[0];
        MQC.HardenGetBackoutTypes[] quepropHardenGetBackout = new MQC.HardenGetBackoutTypes[0];
        MQC.MsgDeliverySeqType[] quepropMessageDeliverySequence = new MQC.MsgDeliverySeqType[0];
        int[] quepropRetentionInterval = new int[0];
        MQC.UsageTypes[] quepropUsage = new MQC.UsageTypes[0];
        String[] quepropInitiationQueueName = new String[0];
        MQC.TriggerControlTypes[] quepropTriggerControl = new MQC.TriggerControlTypes[0];
        MQC.TriggerTypeTypes[] quepropTriggerType = new MQC.TriggerTypeTypes[0];
        int[] quepropTriggerMessagePriority = new int[0];
        int[] quepropTriggerDepth = new int[0];
        string[] quepropTriggerData = new string[0];
        MQC.ScopeTypes[] quepropScope = new MQC.ScopeTypes[0];
        int[] quepropDepthHighEvent = new int[0];
        int[] quepropDepthHighLimit = new int[0];
        int[] quepropDepthLowEvent = new int[0];
        int[] quepropDepthLowLimit = new int[0];
        int[] quepropDepthMaximumEvent = new int[0];
        int[] quepropServiceInterval = new int[0];
        MQC.ServiceIntervalEventTypes[] quepropServiceIntervalEvent = new MQC.ServiceIntervalEventTypes[0];
        string[] quepropClusterName = new string[0];
        string[] quepropClusterNamelist = new string[0];
        MQC.DefaultBindTypes[] quepropDefaultBind = new MQC.DefaultBindTypes[0];
        int[] quepropClusterWorkLoadRank = new int[0];
        int[] quepropClusterWorkLoadPriority = new int[0];
        MQC.ClusterWorkloadUseQueueTypes[] quepropClusterWorkLoadUseQ = new MQC.ClusterWorkloadUseQueueTypes[0];
        MQC.QueueAccountingTypes[] quepropQueueAccounting = new MQC.QueueAccountingTypes[0];
        MQC.QueueStatisticsTypes[] quepropQueueStatistics = new MQC.QueueStatisticsTypes[0];
        MQC.QueueMonitoringTypes[] quepropQueueMonitoring = new MQC.QueueMonitoringTypes[0];
        MQC.NonPersistentMessageClassTypes[] quepropNonPersistentMessageClass = new MQC.NonPersistentMessageClassTypes[0];

        /// <summary>
        /// The four name settings below apply only to remote queues (the first three) or alias
        /// queues (the last).
        /// </summary>
        string[] quepropRemoteQueueName = new string[0];
        string[] quepropRemoteQueueManagerName = new string[0];
        string[] quepropTransmissionQueueName = new string[0];
        string[] quepropBaseQueueName = new string[0];
        
        /// <summary>
        /// These enum settings are among the last tried before the zOS block in ProcessRecord.
        /// </summary>
        MQC.ReadAheadTypes[] quepropDefaultReadAhead = new MQC.ReadAheadTypes[0];
        MQC.PropertyControlTypes[] quepropPropertyControl = new MQC.PropertyControlTypes[0];
        MQC.DefPutResponseTypes[] quepropDefaultPutResponseType = new MQC.DefPutResponseTypes[0];
        MQC.DistListsTypes[] quepropDistributionLists = new MQC.DistListsTypes[0];

        /// <summary>
        /// The four settings below are read only inside the zOS branch of ProcessRecord. On other
        /// platforms a value bound here is not sent for that queue.
        /// </summary>
        string[] quepropStorageClass = new string[0];
        string[] quepropCouplingFacilityStructure = new string[0];
        int[] quepropIndexType = new int[0];
        MQC.QueueSharingGroupDispositionTypes[] quepropQueueSharingGroupDisposition = new MQC.QueueSharingGroupDispositionTypes[0];
    }
}
