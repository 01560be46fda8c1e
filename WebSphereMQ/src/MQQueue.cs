/*
 * Defines the base queue record and the attribute-id lookups shared by every queue kind. Public
 * fields hold the common values, and GetIntProperties and GetStrProperties map MQC.IntAttribute
 * and MQC.CharAttribute ids to those values. Subclasses such as MQLocalQueue override these
 * methods, handle their own ids and pass the rest back here. The static GetPropertyDescription
 * turns the same ids into readable labels drawn from the protected constants, without needing an
 * instance. An id that neither lookup knows gives an empty array, and an id without a label gives
 * its number as text.
 */
using System;

namespace WebSphereMQ
{
	/// <summary>
	/// MQ Queue base class
	/// </summary>
	public class MQQueue
	{
		// properties labels for GetPropertyDescription
		protected const string LABEL_NAME                       = "name";
		/// <summary>
		/// The labels are protected so subclasses can reuse them, and const, so their text is
		/// compiled into any assembly that reads them; changing a label means rebuilding those
		/// users. GetPropertyDescription returns only the labels named in its switch.
		/// </summary>
		protected const string LABEL_QUEUETYPE                  = "queue type";
		protected const string LABEL_DESCRIPTION                = "description";
		protected const string LABEL_INHIBITPUT                 = "put inhibit";
		protected const string LABEL_DEFAULTMESSAGEPRIORITY     = "default message priority";
		protected const string LABEL_DEFAULTMESSAGEPERSISTENCE  = "default message persistence";
		protected const string LABEL_ALTERATIONDATETIME         = "last altered date";
		protected const string LABEL_INHIBITGET                 = "get inhibit";
		protected const string LABEL_BASEQUEUENAME              = "base queue name";
		protected const string LABEL_SCOPE                      = "scope";
		protected const string LABEL_CLUSTERNAME                = "cluster name";
		protected const string LABEL_CLUSTERNAMELIST            = "cluster namelist";
		protected const string LABEL_DEFAULTBIND                = "default bind";
		protected const string LABEL_CLUSTERWORKLOADRANK        = "cluster workload rank";
		protected const string LABEL_CLUSTERWORKLOADPRIORITY    = "cluster workload priority";
		protected const string LABEL_CLUSTERWORKLOADUSEQ        = "cluster workload use queue";
		protected const string LABEL_CLUSTERQUEUEMANAGERNAME    = "cluster queue manager name";
		protected const string LABEL_QUEUEMANAGERIDENTIFIER     = "queue manager identifier";
		protected const string LABEL_CLUSTERDATETIME            = "cluster date/time";
		protected const string LABEL_CLUSTERQUEUETYPE           = "cluster queue type";
		protected const string LABEL_PROCESSNAME                = "process name";
		protected const string LABEL_MAXIMUMDEPTH               = "maximum depth";
		protected const string LABEL_MAXIMUMMESSAGELENGTH       = "maximum message length";
		protected const string LABEL_BACKOUTTHRESHOLD           = "backout threshold";
		protected const string LABEL_BACKOUTREQUEUENAME         = "backout requeue name";
		protected const string LABEL_SHAREABILITY               = "shareability";
		protected const string LABEL_DEFUALTINPUTOPENOPTION     = "default input open option";
		protected const string LABEL_HARDENGETBACKOUT           = "harden get backout";
		protected const string LABEL_MESSAGEDELIVERYSEQUENCE    = "message delivery sequence";
		protected const string LABEL_RETENTIONINTERVAL          = "retention interval";
		protected const string LABEL_DEFINITIONTYPE             = "definition type";
		protected const string LABEL_USAGE                      = "usage";
		protected const string LABEL_OPENINPUTCOUNT             = "open input count";
		protected const string LABEL_OPENOUTPUTCOUNT            = "open output count";
		protected const string LABEL_CURRENTDEPTH               = "current depth";
		protected const string LABEL_CREATIONDATETIME           = "creation date/time";
		protected const string LABEL_INITIATIONQUEUENAME        = "initiation queue name";
		protected const string LABEL_TRIGGERCONTROL             = "trigger control";
		protected const string LABEL_TRIGGERTYPE                = "trigger type";
		protected const string LABEL_TRIGGERMESSAGEPRIORITY     = "trigger message priority";
		protected const string LABEL_TRIGGERDEPTH               = "trigger depth";
		protected const string LABEL_TRIGGERDATA                = "trigger data";
		protected const string LABEL_DEPTHHIGHEVENT             = "depth high event";
		protected const string LABEL_DEPTHHIGHLIMIT             = "depth high limit";
        protected const string LABEL_DEPTHLOWEVENT              = "depth low event";
        protected const string LABEL_DEPTHLOWLIMIT              = "depth low limit";
		protected const string LABEL_DEPTHMAXIMUMEVENT          = "depth maximum event";
		protected const string LABEL_SERVICEINTERVAL            = "service interval";
		protected const string LABEL_SERVICEINTERVALEVENT       = "service interval event";
		protected const string LABEL_TPIPE                      = "OTMA TPIPE name";
        protected const string LABEL_QUEUEACCOUNTING            = "queue accounting";
        protected const string LABEL_QUEUEMONITORING            = "queue monitoring";
        protected const string LABEL_QUEUESTATISTICS            = "queue statistics";
        protected const string LABEL_NONPERSISTENTMESSAGECLASS  = "non persistent message class";
        protected const string LABEL_PAGESETID                  = "pageset id";
        protected const string LABEL_DISTRIBUTIONLISTS          = "distribution lists";
        protected const string LABEL_STORAGECLASS               = "storage class";
        protected const string LABEL_COUPLINGFACILITYSTRUCTURE  = "coupling facility structure";
        protected const string LABEL_INDEXTYPE                  = "index type";
        protected const string LABEL_QUEUESHARINGGROUPDISPOSITION = "queue sharing group disposition";

        protected const string LABEL_DEFAULTINPUTOPENOPTION     = "default input open option";
        /// <summary>
        /// The remote and transmission queue labels describe MQCA_REMOTE_Q_NAME,
        /// MQCA_REMOTE_Q_MGR_NAME and MQCA_XMIT_Q_NAME; no value lookup in MQQueue or MQLocalQueue
        /// returns values for those ids.
        /// </summary>
        protected const string LABEL_REMOTEQUEUENAME            = "remote queue name";
        protected const string LABEL_REMOTEQUEUEMANAGERNAME     = "remote queue manager name";
        protected const string LABEL_TRANSMISSIONQUEUENAME      = "transmission queue name";

        /// <summary>
        /// These labels for read-ahead, distribution lists, put response and property control are
        /// matched to MQIA_DEF_READ_AHEAD, MQIA_DIST_LISTS, MQIA_DEF_PUT_RESPONSE_TYPE and
        /// MQIA_PROPERTY_CONTROL in GetPropertyDescription.
        /// </summary>
        protected const string LABEL_DEFREADAHEAD               = "default readahead value";
        protected const string LABEL_DISTL                      = "distribution list value";
        protected const string LABEL_DEFPRESP                   = "default put response type";
        protected const string LABEL_PROPCTL                    = "default property control type";

        #region Public Members
        // members from MQSC display queue command
        public MQQueueManager QueueManager;

        /// <summary>
        /// The owning manager's name is kept as a separate string alongside the QueueManager
        /// reference; none of the lookups in this class reads either one.
        /// </summary>
        public string QueueManagerName;
        /// <summary>
        /// GetStrProperties returns this for MQCA_Q_NAME; the class uses it nowhere else.
        /// </summary>
        public string Name;
        /// <summary>
        /// GetIntProperties reports this as (int)QueueType for MQIA_QUEUE_TYPE. As an enum field
        /// with no initializer, it starts at the enum's zero value.
        /// </summary>
        public MQC.QueueTypes QueueType;
        public string Description;
        public MQC.InhibitPutTypes InhibitPut;
        /// <summary>
        /// Has no initializer, so it starts at 0, which GetIntProperties returns for
        /// MQIA_DEF_PRIORITY exactly as it would a zero that was set.
        /// </summary>
        public int DefaultMessagePriority;
        public MQC.DefaultMessagePersistenceTypes DefaultMessagePersistence;
        /// <summary>
        /// Starts at DateTime.MinValue until assigned; neither lookup has a case that returns it.
        /// </summary>
        public DateTime AlterationDateTime = DateTime.MinValue;
        #endregion

        /// <summary>
        /// Maps both integer and character attribute ids to labels through one switch. Because C#
        /// rejects two case labels with the same constant value, every MQC.IntAttribute and
        /// MQC.CharAttribute value listed here must differ, and a new case whose number matches an
        /// existing one will not compile. The method is static and ignores the queue kind, so an id
        /// such as MQIA_TRIGGER_DEPTH gets "trigger depth" whatever object the caller holds.
        /// </summary>
        public static string GetPropertyDescription(int propertyid)
        {
            switch (propertyid)
            {
                // Integer attribute ids are listed first and character ids after them; the
                // grouping has no effect on matching.
                case ((int)MQC.IntAttribute.MQIA_QUEUE_TYPE):
                {
                    return MQQueue.LABEL_QUEUETYPE;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_PERSISTENCE):
                {
                    return MQQueue.LABEL_DEFAULTMESSAGEPERSISTENCE;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_PRIORITY):
                {
                    return MQQueue.LABEL_DEFAULTMESSAGEPRIORITY;
                }
                case ((int)MQC.IntAttribute.MQIA_INHIBIT_PUT_REQUESTS):
                {
                    return MQQueue.LABEL_INHIBITPUT;
                }
                case ((int)MQC.IntAttribute.MQIA_INHIBIT_GET_REQUESTS):
                {
                    return MQQueue.LABEL_INHIBITGET;
                }
                case ((int)MQC.IntAttribute.MQIA_MAX_Q_DEPTH):
                {
                    return MQQueue.LABEL_MAXIMUMDEPTH;
                }
                case ((int)MQC.IntAttribute.MQIA_MAX_MSG_LENGTH):
                {
                    return MQQueue.LABEL_MAXIMUMMESSAGELENGTH;
                }
                case ((int)MQC.IntAttribute.MQIA_BACKOUT_THRESHOLD):
                {
                    return MQQueue.LABEL_BACKOUTTHRESHOLD;
                }
                case ((int)MQC.IntAttribute.MQIA_SHAREABILITY):
                {
                    return MQQueue.LABEL_SHAREABILITY;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_INPUT_OPEN_OPTION):
                {
                    return MQQueue.LABEL_DEFAULTINPUTOPENOPTION;
                }
                case ((int)MQC.IntAttribute.MQIA_HARDEN_GET_BACKOUT):
                {
                    return MQQueue.LABEL_HARDENGETBACKOUT;
                }
                case ((int)MQC.IntAttribute.MQIA_MSG_DELIVERY_SEQUENCE):
                {
                    return MQQueue.LABEL_MESSAGEDELIVERYSEQUENCE;
                }
                case ((int)MQC.IntAttribute.MQIA_RETENTION_INTERVAL):
                {
                    return MQQueue.LABEL_RETENTIONINTERVAL;
                }
                case ((int)MQC.IntAttribute.MQIA_USAGE):
                {
                    return MQQueue.LABEL_USAGE;
                }
                case ((int)MQC.IntAttribute.MQIA_TRIGGER_CONTROL):
                {
                    return MQQueue.LABEL_TRIGGERCONTROL;
                }
                case ((int)MQC.IntAttribute.MQIA_TRIGGER_TYPE):
                {
                    return MQQueue.LABEL_TRIGGERTYPE;
                }
                case ((int)MQC.IntAttribute.MQIA_TRIGGER_MSG_PRIORITY):
                {
                    return MQQueue.LABEL_TRIGGERMESSAGEPRIORITY;
                }
                case ((int)MQC.IntAttribute.MQIA_TRIGGER_DEPTH):
                {
                    return MQQueue.LABEL_TRIGGERDEPTH;
                }
                case ((int)MQC.IntAttribute.MQIA_SCOPE):
                {
                    return MQQueue.LABEL_SCOPE;
                }
                case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_HIGH_EVENT):
                {
                    return MQQueue.LABEL_DEPTHHIGHEVENT;
                }
                case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_HIGH_LIMIT):
                {
                    return MQQueue.LABEL_DEPTHHIGHLIMIT;
                }
                case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_LOW_EVENT):
                {
                    return MQQueue.LABEL_DEPTHLOWEVENT;
                }
                case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_LOW_LIMIT):
                {
                    return MQQueue.LABEL_DEPTHLOWLIMIT;
                }
                case ((int)MQC.IntAttribute.MQIA_Q_DEPTH_MAX_EVENT):
                {
                    return MQQueue.LABEL_DEPTHMAXIMUMEVENT;
                }
                case ((int)MQC.IntAttribute.MQIA_SERVICE_INTERVAL):
                {
                    return MQQueue.LABEL_SERVICEINTERVAL;
                }
                case ((int)MQC.IntAttribute.MQIA_SERVICE_INTERVAL_EVENT):
                {
                    return MQQueue.LABEL_SERVICEINTERVALEVENT;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_BIND):
                {
                    return MQQueue.LABEL_DEFAULTBIND;
                }
                case ((int)MQC.IntAttribute.MQIA_CLUSTER_WORKLOAD_RANK):
                {
                    return MQQueue.LABEL_CLUSTERWORKLOADRANK;
                }
                case ((int)MQC.IntAttribute.MQIA_CLUSTER_WORKLOAD_PRIORITY):
                {
                    return MQQueue.LABEL_CLUSTERWORKLOADPRIORITY;
                }
                case ((int)MQC.IntAttribute.MQIA_CLWL_USEQ):
                {
                    return MQQueue.LABEL_CLUSTERWORKLOADUSEQ;
                }
                case ((int)MQC.IntAttribute.MQIA_QUEUE_ACCOUNTING):
                {
                    return MQQueue.LABEL_QUEUEACCOUNTING;
                }
                case ((int)MQC.IntAttribute.MQIA_QUEUE_MONITORING):
                {
                    return MQQueue.LABEL_QUEUEMONITORING;
                }
                case ((int)MQC.IntAttribute.MQIA_QUEUE_STATISTICS):
                {
                    return MQQueue.LABEL_QUEUESTATISTICS;
                }
                case ((int)MQC.IntAttribute.MQIA_NPM_CLASS):
                {
                    return MQQueue.LABEL_NONPERSISTENTMESSAGECLASS;
                }
                // MQIA_INDEX_TYPE and MQIA_QSG_DISP have labels here, although no GetIntProperties
                // in these classes returns a value for them.
                case ((int)MQC.IntAttribute.MQIA_INDEX_TYPE):
                {
                    return MQQueue.LABEL_INDEXTYPE;
                }
                case ((int)MQC.IntAttribute.MQIA_QSG_DISP):
                {
                    return MQQueue.LABEL_QUEUESHARINGGROUPDISPOSITION;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_READ_AHEAD):
                {
                    return MQQueue.LABEL_DEFREADAHEAD;
                }
                case ((int)MQC.IntAttribute.MQIA_DIST_LISTS):
                {
                    return MQQueue.LABEL_DISTL;
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_PUT_RESPONSE_TYPE):
                {
                    return MQQueue.LABEL_DEFPRESP;
                }
                case ((int)MQC.IntAttribute.MQIA_PROPERTY_CONTROL):
                {
                    return MQQueue.LABEL_PROPCTL;
                }
                // From here the cases take MQC.CharAttribute ids, the same ids GetStrProperties
                // accepts, so one label table serves both lookups.
                case ((int)MQC.CharAttribute.MQCA_Q_DESC):
                {
                    return MQQueue.LABEL_DESCRIPTION;
                }
                case ((int)MQC.CharAttribute.MQCA_Q_NAME):
                {
                    return MQQueue.LABEL_NAME;
                }
                case ((int)MQC.CharAttribute.MQCA_PROCESS_NAME):
                {
                    return MQQueue.LABEL_PROCESSNAME;
                }
                case ((int)MQC.CharAttribute.MQCA_BACKOUT_REQ_Q_NAME):
                {
                    return MQQueue.LABEL_BACKOUTREQUEUENAME;
                }
                case ((int)MQC.CharAttribute.MQCA_INITIATION_Q_NAME):
                {
                    return MQQueue.LABEL_INITIATIONQUEUENAME;
                }
                case ((int)MQC.CharAttribute.MQCA_TRIGGER_DATA):
                {
                    return MQQueue.LABEL_TRIGGERDATA;
                }
                case ((int)MQC.CharAttribute.MQCA_CLUSTER_NAME):
                {
                    return MQQueue.LABEL_CLUSTERNAME;
                }
                case ((int)MQC.CharAttribute.MQCA_CLUSTER_NAMELIST):
                {
                    return MQQueue.LABEL_CLUSTERNAMELIST;
                }
                case ((int)MQC.CharAttribute.MQCA_REMOTE_Q_NAME):
                {
                    return MQQueue.LABEL_REMOTEQUEUENAME;
                }
                case ((int)MQC.CharAttribute.MQCA_REMOTE_Q_MGR_NAME):
                {
                    return MQQueue.LABEL_REMOTEQUEUEMANAGERNAME;
                }
                case ((int)MQC.CharAttribute.MQCA_XMIT_Q_NAME):
                {
                    return MQQueue.LABEL_TRANSMISSIONQUEUENAME;
                }
                case ((int)MQC.CharAttribute.MQCA_BASE_Q_NAME):
                {
                    return MQQueue.LABEL_BASEQUEUENAME;
                }
                case ((int)MQC.CharAttribute.MQCA_STORAGE_CLASS):
                {
                    return MQQueue.LABEL_STORAGECLASS;
                }
                case ((int)MQC.CharAttribute.MQCA_CF_STRUC_NAME):
                {
                    return MQQueue.LABEL_COUPLINGFACILITYSTRUCTURE;
                }
                default :
                {
                    // An id with no case, for instance MQIA_CURRENT_Q_DEPTH, MQIA_PAGESET_ID or
                    // MQCA_TPIPE_NAME, is answered with its number in decimal text. The result is
                    // therefore never null, and a caller always gets some text to show.
                    return propertyid.ToString();
                }
            }
        }

        /// <summary>
        /// Handles only the four integer attributes every queue has, and each hit returns a new
        /// one-element array, for example {(int)InhibitPut} for MQIA_INHIBIT_PUT_REQUESTS. The
        /// method is virtual so a subclass can check its own ids first and call this one for the
        /// rest.
        /// </summary>
        public virtual int[] GetIntProperties(int propertyid)
        {
            switch (propertyid)
            {
                // Default priority is a plain int and is returned as is; the other three cases
                // cast enum fields to int.
                case ((int)MQC.IntAttribute.MQIA_DEF_PRIORITY):
                {
                    return new int[]{ this.DefaultMessagePriority};
                }
                case ((int)MQC.IntAttribute.MQIA_INHIBIT_PUT_REQUESTS):
                {
                    return new int[]{ ((int)this.InhibitPut)};
                }
                case ((int)MQC.IntAttribute.MQIA_DEF_PERSISTENCE):
                {
                    return new int[]{ ((int)this.DefaultMessagePersistence)};
                }
                // Subclasses that delegate reach this case too, so a local queue reports whatever
                // its QueueType field holds; MQLocalQueue does not set that field itself.
                case ((int)MQC.IntAttribute.MQIA_QUEUE_TYPE):
                {
                    return new int[]{ ((int)this.QueueType)};
                }
                default :
                {
                    // An unknown id yields a zero-length array rather than null or an exception,
                    // so callers can test Length, and the subclass overrides can end by delegating
                    // here.
                    return new int[0];
                }
            }
        }

        /// <summary>
        /// Handles MQCA_Q_DESC and MQCA_Q_NAME; the returned array holds the field as stored, so it
        /// contains null when Description or Name was never set.
        /// </summary>
        public virtual string[] GetStrProperties(int propertyid)
        {
            switch (propertyid)
            {
                case ((int)MQC.CharAttribute.MQCA_Q_DESC):
                {
                    return new string[]{ this.Description};
                }
                case ((int)MQC.CharAttribute.MQCA_Q_NAME):
                {
                    return new string[]{ this.Name};
                }
                default :
                {
                    // As in the integer lookup, an unknown id gives an empty array, so a
                    // one-element array holding null means a known but unset value, not an unknown
                    // id.
                    return new string[0];
                }
            }
        }
    }
}
