/*
 * Holds a topic object's attributes as public fields and offers three lookups keyed by PCF id.
 * GetPropertyDescription turns an id into a display label and needs no instance. GetIntProperties
 * and GetStrProperties turn an id into the matching field value wrapped in an array. The two value
 * getters split the ids between them by type, and each returns an empty array for any id it does
 * not handle, which callers read as no value. Both are virtual, so subclasses can answer further
 * ids and fall back to these.
 */
namespace WebSphereMQ
{
    using System;

    using IBM.WMQ;

    /// <summary>
    /// Represents a WMQ Topic object.
    /// </summary>
    public class MQTopic
    {
        /// <summary>
        /// Display labels returned by GetPropertyDescription. The id switch decides which label
        /// applies, and the label text is what a user sees.
        /// </summary>
        protected const string LABEL_QUEUEMANAGERIDENTIFIER = "queue manager identifier";
        protected const string LABEL_TOPIC_NAME = "topic name";
        protected const string LABEL_TOPIC_STRING = "topic string";
        protected const string LABEL_FROM_TOPIC_NAME = "from topic name";
        protected const string LABEL_DESCRIPTION = "description";
        protected const string LABEL_CLUSTERNAME = "cluster name";
        protected const string LABEL_DURABLEMODELQNAME = "DurableModelQName";
        protected const string LABEL_NONDURABLEMODELQNAME = "NonDurableModelQName";
        protected const string LABEL_TOPIC_TYPE = "topic type";
        protected const string LABEL_INHIBIT_PUBLICATIONS = "inhibit publications";
        protected const string LABEL_INHIBIT_SUBSCRIPTIONS = "inhibit subscriptions";
        protected const string LABEL_DEF_PERSISTENCE = "default persistence";
        protected const string LABEL_DEF_PRIORITY = "default priority";
        protected const string LABEL_DEF_PUT_RESPONSE = "default put response";
        protected const string LABEL_DURABLE_SUBSCRIPTIONS = "durable subscriptions";
        protected const string LABEL_NONPERSISTENTMSGDELIVERY = "non-persistent message delivery";
        protected const string LABEL_PERSISTENTMSGDELIVERY = "persistent message delivery";
        protected const string LABEL_PROXY_SUBSCRIPTIONS = "proxy subscriptions";
        protected const string LABEL_PUBLICATION_SCOPE = "publication scope";
        protected const string LABEL_SUBSCRIPTION_SCOPE = "subscription scope";
        protected const string LABEL_WILDCARD_OPERATION = "wildcard operation";
        /// <summary>
        /// Shared by the date id and the time id, so code that labels fields one by one shows this
        /// text twice for a single alteration stamp.
        /// </summary>
        protected const string LABEL_ALTERATIONDATETIME = "last altered date";


        /// <summary>
        /// Connection target for the topic. RemoveWMQTopic connects through it and reads its Name
        /// for its messages, so a topic passed there needs this set.
        /// </summary>
        public MQQueueManager QueueManager;

        public string QueueManagerName;

        /// <summary>
        /// Returned for MQCA_TOPIC_NAME, and used by RemoveWMQTopic as the name of the topic to
        /// delete.
        /// </summary>
        public string TopicName;

        public string TopicString;

        /// <summary>
        /// Keyed by the literal id 3150 in both GetPropertyDescription and GetStrProperties. A
        /// change to one case has to be matched in the other, or the label and the value drift
        /// apart.
        /// </summary>
        public string FromTopicName;

        public string TopicDesc;

        public string ClusterName;

        public string DurableModelQName;

        public string NonDurableModelQName;

        /// <summary>
        /// Enum-typed settings such as this one are returned by GetIntProperties as their
        /// underlying int value.
        /// </summary>
        public MQC.TopicTypes TopicType;

        public MQC.InhibitPubTypes InhibitPublications;

        public MQC.InhibitSubTypes InhibitSubscriptions;

        public MQC.TopicDefaultPersistentTypes DefPersistence;

        /// <summary>
        /// The only plain int setting. An unassigned object returns {0} for MQIA_DEF_PRIORITY,
        /// which these lookups cannot tell apart from a real priority of 0.
        /// </summary>
        public int DefPriority;

        public MQC.DefPutResponseTypes DefPutResponse;

        public MQC.DurableSubscriptionTypes DurableSubscriptions;

        public MQC.MsgDeliveryTypes NonPersistentMsgDelivery;

        public MQC.MsgDeliveryTypes PersistentMsgDelivery;

        public MQC.ProxySubscriptionsTypes ProxySubscriptions;

        public MQC.PubSubScopeTypes PublicationScope;

        public MQC.PubSubScopeTypes SubscriptionScope;

        public MQC.WildcardOperationTypes WildcardOperation;

        /// <summary>
        /// Starts at DateTime.MinValue rather than a real time. Neither value getter reads it, so
        /// asking GetStrProperties for MQCA_ALTERATION_DATE or MQCA_ALTERATION_TIME yields an empty
        /// array, even though GetPropertyDescription has a label for both.
        /// </summary>
        public DateTime AlterationDateTime = DateTime.MinValue;

        /// <summary>
        /// Gives a display label for a PCF id. An unknown id returns its number as text, never
        /// null.
        /// </summary>
        public static string GetPropertyDescription(int propertyid)
        {
            switch (propertyid)
            {
                case MQC.MQCA_TOPIC_NAME:
                    return LABEL_TOPIC_NAME;
                case MQC.MQCA_TOPIC_STRING:
                    return LABEL_TOPIC_STRING;
                case 3150:
                    return LABEL_FROM_TOPIC_NAME;
                case MQC.MQCA_TOPIC_DESC:
                    return LABEL_DESCRIPTION;
                case MQC.MQCA_CLUSTER_NAME:
                    return LABEL_CLUSTERNAME;
                case MQC.MQCA_MODEL_DURABLE_Q:
                    return LABEL_DURABLEMODELQNAME;
                case MQC.MQCA_MODEL_NON_DURABLE_Q:
                    return LABEL_NONDURABLEMODELQNAME;
                case MQC.MQIA_TOPIC_TYPE:
                    return LABEL_TOPIC_TYPE;
                case MQC.MQIA_INHIBIT_PUB:
                    return LABEL_INHIBIT_PUBLICATIONS;
                case MQC.MQIA_INHIBIT_SUB:
                    return LABEL_INHIBIT_SUBSCRIPTIONS;
                case MQC.MQIA_TOPIC_DEF_PERSISTENCE:
                    return LABEL_DEF_PERSISTENCE;
                case MQC.MQIA_DEF_PRIORITY:
                    return LABEL_DEF_PRIORITY;
                case MQC.MQIA_DEF_PUT_RESPONSE_TYPE:
                    return LABEL_DEF_PUT_RESPONSE;
                case MQC.MQIA_DURABLE_SUB:
                    return LABEL_DURABLE_SUBSCRIPTIONS;
                case MQC.MQIA_NPM_DELIVERY:
                    return LABEL_NONPERSISTENTMSGDELIVERY;
                case MQC.MQIA_PM_DELIVERY:
                    return LABEL_PERSISTENTMSGDELIVERY;
                case MQC.MQIA_PROXY_SUB:
                    return LABEL_PROXY_SUBSCRIPTIONS;
                case MQC.MQIA_PUB_SCOPE:
                    return LABEL_PUBLICATION_SCOPE;
                case MQC.MQIA_SUB_SCOPE:
                    return LABEL_SUBSCRIPTION_SCOPE;
                case MQC.MQIA_WILDCARD_OPERATION:
                    return LABEL_WILDCARD_OPERATION;
                // Both ids share one label, so the two parts of the alteration time display under
                // the same name.
                case MQC.MQCA_ALTERATION_DATE:
                    return LABEL_ALTERATIONDATETIME;
                case MQC.MQCA_ALTERATION_TIME:
                    return LABEL_ALTERATIONDATETIME;
                default:
                    return propertyid.ToString();
            }
        }

        /// <summary>
        /// Returns a one-element array for known ids and an empty array otherwise. Callers such as
        /// AddSubField take empty to mean that no value is available.
        /// </summary>
        public virtual int[] GetIntProperties(int propertyid)
        {
            // Only MQIA ids are matched here. String ids such as MQCA_TOPIC_NAME fall to the
            // default and yield an empty array, so the caller must pick the getter that fits the
            // id's type.
            switch (propertyid)
            {
                case MQC.MQIA_TOPIC_TYPE:
                    // Each case builds a new array, so a caller may change the result without
                    // touching the object.
                    return new int[] { (int)TopicType };
                case MQC.MQIA_INHIBIT_PUB:
                    return new int[] { (int)InhibitPublications };
                case MQC.MQIA_INHIBIT_SUB:
                    return new int[] { (int)InhibitSubscriptions };
                case MQC.MQIA_TOPIC_DEF_PERSISTENCE:
                    return new int[] { (int)DefPersistence };
                case MQC.MQIA_DEF_PRIORITY:
                    return new int[] { DefPriority };
                case MQC.MQIA_DEF_PUT_RESPONSE_TYPE:
                    return new int[] { (int)DefPutResponse };
                case MQC.MQIA_DURABLE_SUB:
                    return new int[] { (int)DurableSubscriptions };
                case MQC.MQIA_NPM_DELIVERY:
                    return new int[] { (int)NonPersistentMsgDelivery };
                case MQC.MQIA_PM_DELIVERY:
                    return new int[] { (int)PersistentMsgDelivery };
                case MQC.MQIA_PROXY_SUB:
                    return new int[] { (int)ProxySubscriptions };
                case MQC.MQIA_PUB_SCOPE:
                    return new int[] { (int)PublicationScope };
                case MQC.MQIA_SUB_SCOPE:
                    return new int[] { (int)SubscriptionScope };
                case MQC.MQIA_WILDCARD_OPERATION:
                    return new int[] { (int)WildcardOperation };
                default:
                    // A subclass that calls this as its base gets this empty array for any id that
                    // no level handles.
                    return new int[] { };
            }
        }

        /// <summary>
        /// Unknown ids give an empty array. A known id whose field is unset gives a one-element
        /// array holding null, which AddSubField would still send.
        /// </summary>
        public virtual string[] GetStrProperties(int propertyid)
        {
            // Mirrors GetIntProperties for string fields. Int ids such as MQIA_TOPIC_TYPE land in
            // the default here.
            switch (propertyid)
            {
                case MQC.MQCA_TOPIC_NAME:
                    return new string[] { TopicName };
                case MQC.MQCA_TOPIC_STRING:
                    return new string[] { TopicString };
                case 3150:
                    return new string[] { FromTopicName };
                case MQC.MQCA_TOPIC_DESC:
                    return new string[] { TopicDesc };
                case MQC.MQCA_CLUSTER_NAME:
                    return new string[] { ClusterName };
                case MQC.MQCA_MODEL_DURABLE_Q:
                    return new string[] { DurableModelQName };
                case MQC.MQCA_MODEL_NON_DURABLE_Q:
                    return new string[] { NonDurableModelQName };
                default:
                    // QueueManagerName is not mapped to any id, so no lookup in this class returns
                    // it.
                    return new string[] { };
            }
        }
    }
}
