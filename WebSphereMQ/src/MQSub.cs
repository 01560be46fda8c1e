/*
 * MQSub holds one subscription's attributes as public fields, together with label constants and
 * lookups keyed by PCF attribute ids. GetPropertyDescription turns an id into a readable label,
 * and GetStrProperties and GetIntProperties return the matching field for an id.
 * MQSubBuilder.CreateSub fills every field from an inquire-subscription response and sets
 * QueueManager to the queue manager it queried. Ids that a lookup does not handle give back a
 * fallback rather than an error: the id's own text from GetPropertyDescription, or an empty array
 * from the two property lookups.
 */
using System;
using System.Data.Common;
using System.Management.Automation;

namespace WebSphereMQ
{
  ///  This class represents a subscription on a WebSphere queue-manager.
  public class MQSub
  {
    /// <summary>
    /// Set by MQSubBuilder.CreateSub to the queue manager the subscription was read from, so later
    /// commands on this object know where to send them.
    /// </summary>
    public MQQueueManager QueueManager;
    
    /// <summary>
    /// Label texts returned by GetPropertyDescription; being protected constants, subclasses can
    /// reuse them for the same ids.
    /// </summary>
    protected const string LABEL_SUBNAME = "subscription name"; 
    protected const string LABEL_SUBID = "unique key identifying a subscription";
    protected const string LABEL_TOPIC_STRING = "topic string";
    protected const string LABEL_TOPIC_OBJECT = "topic object name";
    protected const string LABEL_DEST = "destination queue";
    protected const string LABEL_DEST_QMGR = "destination queue manager";
    protected const string LABEL_DEST_CORREL_ID = "correlation id";
    protected const string LABEL_EXPIRY = "expiry period";
    protected const string LABEL_PUB_PRIORITY = "priority";
    protected const string LABEL_PUB_ACCOUNT_TOKEN = "accouting token";
    protected const string LABEL_PUB_APPLICATION_ID = "application id";
    protected const string LABEL_SELECTOR = "selector string";
    protected const string LABEL_USER_DATA = "user data";
    protected const string LABEL_DEST_CLASS = "managed or provided destination";
    protected const string LABEL_PUB_SUB_PROP = "property mode";
    protected const string LABEL_PUB_ON_REQ = "publication delivery mode";
    protected const string LABEL_SUB_LEVEL = "subscription hierarchy level";
    protected const string LABEL_SUB_USER = "user id for security";
    protected const string LABEL_VAR_USER = "variable user access";
    protected const string LABEL_WILDCARD_SCHEMA = "wildcard schema";
    /// <summary>
    /// Both the creation-date id and the creation-time id map to this one label, because CreateSub
    /// merges the two values into CreationDateTime.
    /// </summary>
    protected const string LABEL_CREATIONDATETIME = "creation date";
    protected const string LABEL_ALTERATIONDATETIME = "last altered date";
    
    
    /// <summary>
    /// These fields have no initializers, so an MQSub built outside CreateSub can hold null
    /// strings, which the string lookup would then return inside its array.
    /// </summary>
    public string SubName;
    public string SubID;
    public string TopicString;
    public string TopicObject;
    public string Destination;
    public string DestQmgr;
    public string DestCorrelId;
    public int Expiry;
    public int PubPriority;
    public string PubAccountingToken;
    public string PubApplicationId;
    public string Selector;
    public string UserData;
    public MQC.SubDestClass DestClass;
    public MQC.PubSubProp PubSubProp;
    public MQC.PubOnReq PublicationOnRequest;
    public int SubLevel;
    public string SubUser;
    /// <summary>
    /// SubScope has no property id in GetPropertyDescription or GetIntProperties, so it can only be
    /// read directly from this field.
    /// </summary>
    public MQC.SubScope SubScope;
    public MQC.VariUser VarUser;
    public MQC.WildcardSchema WildcardSchema;
    /// <summary>
    /// DateTime.MinValue means no date or time has been reported; CreateSub relies on this sentinel
    /// to tell whether it has already seen the other half of the date/time pair.
    /// </summary>
    public DateTime CreationDateTime = DateTime.MinValue;
    public DateTime AlterationDateTime = DateTime.MinValue;
    /// <summary>
    /// Static, so a label can be had without an instance; any id not listed falls through to the
    /// id's decimal text, for example 1234 gives "1234".
    /// </summary>
    public static string GetPropertyDescription(int propertyid)
    {
      switch (propertyid)
      {
        case MQC.MQCACF_SUB_NAME: return LABEL_SUBNAME;
        case MQC.MQBACF_SUB_ID: return LABEL_SUBID;
        case MQC.MQCA_TOPIC_STRING: return LABEL_TOPIC_STRING;
        case MQC.MQCA_TOPIC_NAME: return LABEL_TOPIC_OBJECT;
        case MQC.MQCACF_DESTINATION: return LABEL_DEST;
        case MQC.MQCACF_DESTINATION_Q_MGR: return LABEL_DEST_QMGR;
        case MQC.MQBACF_DESTINATION_CORREL_ID: return LABEL_DEST_CORREL_ID;
        case MQC.MQIACF_EXPIRY: return LABEL_EXPIRY;
        case MQC.MQIACF_PUB_PRIORITY: return LABEL_PUB_PRIORITY;
        case MQC.MQBACF_ACCOUNTING_TOKEN: return LABEL_PUB_ACCOUNT_TOKEN;
        case MQC.MQCACF_APPL_IDENTITY_DATA: return LABEL_PUB_APPLICATION_ID;
        case MQC.MQCACF_SUB_SELECTOR: return LABEL_SELECTOR;
        case MQC.MQCACF_SUB_USER_DATA: return LABEL_USER_DATA;
        case MQC.MQIACF_DESTINATION_CLASS: return LABEL_DEST_CLASS;
        case MQC.MQIACF_PUBSUB_PROPERTIES: return LABEL_PUB_SUB_PROP;
        case MQC.MQIACF_REQUEST_ONLY: return LABEL_PUB_ON_REQ;
        case MQC.MQIACF_SUB_LEVEL: return LABEL_SUB_LEVEL;
        case MQC.MQCACF_SUB_USER_ID: return LABEL_SUB_USER;
        case MQC.MQIACF_VARIABLE_USER_ID: return LABEL_VAR_USER;
        case MQC.MQIACF_WILDCARD_SCHEMA: return LABEL_WILDCARD_SCHEMA;
        case MQC.MQCA_CREATION_DATE: return LABEL_CREATIONDATETIME;
        // The time id shares the date's label because both describe the same merged value.
        case MQC.MQCA_CREATION_TIME: return LABEL_CREATIONDATETIME;
        case MQC.MQCA_ALTERATION_DATE: return LABEL_ALTERATIONDATETIME;
        case MQC.MQCA_ALTERATION_TIME: return LABEL_ALTERATIONDATETIME;
      }
      return propertyid.ToString();
    }

    /// <summary>
    /// Returns the field for a string-valued id as a one-element array; integer ids and unknown ids
    /// both reach the empty-array return below. Being virtual, a subclass can answer more ids.
    /// </summary>
    public virtual string[] GetStrProperties(int propertyid)
    {
      switch (propertyid)
      {
        case MQC.MQCACF_SUB_NAME:  // SUBNAME
          return new string[] { SubName };
        case MQC.MQBACF_SUB_ID:  // SUBID
          return new string[] { SubID };
        case MQC.MQCACF_DESTINATION:  // DESTINATION
          return new string[] { Destination };
        case MQC.MQCACF_DESTINATION_Q_MGR:  // DESTINATION_Q_MGR
          return new string[] { DestQmgr };
        case MQC.MQBACF_DESTINATION_CORREL_ID:  // DESTINATION_CORREL_ID
          return new string[] { DestCorrelId };
        case MQC.MQBACF_ACCOUNTING_TOKEN:  // PUB_ACCOUNTING_TOKEN
          return new string[] { PubAccountingToken };
        case MQC.MQCACF_SUB_SELECTOR:  // SELECTOR
          return new string[] { Selector };
        case MQC.MQCACF_SUB_USER_DATA:  // USER_DATA
          return new string[] { UserData };
        case MQC.MQCACF_SUB_USER_ID:  // SUB_USER_ID
          return new string[] { SubUser };
        case MQC.MQCA_TOPIC_STRING: // topic string
          return new string[] { TopicString };
        case MQC.MQCA_TOPIC_NAME: // topic object
          return new string[] { TopicObject };
        case MQC.MQCACF_APPL_IDENTITY_DATA:  // PUB_APPL_IDENTITY_DATA
          return new string[] { PubApplicationId };
      }
      // A zero-length array, not null, is the "not a string property" answer, so callers can test
      // Length without a null check.
      return new string[] {};
    }
    /// <summary>
    /// Integer and enum-valued ids come back as a one-element int array; enum fields are cast to
    /// their underlying int value, so DestClass becomes the number behind MQC.SubDestClass.
    /// </summary>
    public virtual int[] GetIntProperties(int propertyid)
    {
      switch (propertyid)
      {
        case MQC.MQIACF_EXPIRY:  // EXPIRY
          return new int[] { Expiry };
        case MQC.MQIACF_DESTINATION_CLASS:  // DEST_CLASS
          return new int[] { (int)DestClass };
        case MQC.MQIACF_PUBSUB_PROPERTIES:  // PUBSUB_PROPERTIES
          return new int[] { (int)PubSubProp };
        case MQC.MQIACF_PUB_PRIORITY:  // PUB_PRIORITY
          return new int[] { PubPriority };
        case MQC.MQIACF_REQUEST_ONLY:  // PUBLICATION_TYPE
          return new int[] { (int)PublicationOnRequest };
        case MQC.MQIACF_SUB_LEVEL:  // SUB_LEVEL
          return new int[] { SubLevel };
        case MQC.MQIACF_VARIABLE_USER_ID:  // USER_SUBSCRIPTION
          return new int[] { (int)VarUser };
        case MQC.MQIACF_WILDCARD_SCHEMA: // wildcard schema
          return new int[] { (int)WildcardSchema };
      }
      // Any id not listed, string ids included, gives a zero-length array.
      return new int[] {};
    }

    /// Provides a meaningful display string for an MQSub. Note that these strings
    /// can be modified in the ps1xml.
    /// The display name of the object
    public override string ToString() { return SubName; }

  }

}
