/// CmdSub builder class for WebSphereMQ Subscription objects

using System;
using System.Data.Common;
using System.Management;
using System.Management.Automation;
using System.Threading;
using System.Xml.Serialization;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
  /// Creates a new instance of an MQSub object
  public class MQSubBuilder
  {

    /// Returns the MQSub object held in the returned PCFMessage object
    /// The calling cmdlet.
    /// The name of the Subscription to return
    /// The queue-manager that holds the subscription being retrieved
    /// A fully populated instance of MQSub
    /// Thrown if an error occurs retrieving the subscription
    public static MQSub CreateSub(Cmdlet parent, string name, MQQueueManager host)
    {
      // Locals start at the values the MQSub keeps when the response omits an attribute: empty
      // strings, zero numbers, sublevel 1, and the enum defaults below.
      string subname = "";  // subname
      string subid = "";  // subid
      string topicstr = "";  // topicstr
      string topicobj = "";  // topicobj
      string dest = "";  // dest
      string destqmgr = "";  // destqmgr
      string destcorrelid = "";  // destcorrelid
      int expiry = 0;  // expiry
      int pubpriority = 0;  // pubpriority
      string pubacct = "";  // pubacct
      string pubappid = "";  // pubappid
      string selector = "";  // selector
      string userdata = "";  // userdata
      MQC.SubDestClass destclass = MQC.SubDestClass.Provided;  // destclass
      MQC.PubSubProp pubsubprop = MQC.PubSubProp.MSgProp;  // pubsubprop
      MQC.PubOnReq pubonreq = MQC.PubOnReq.No;  // pubonreq
      int sublevel = 1;  // sublevel
      string subuser = "";  // subuser
      MQC.SubScope subscope = MQC.SubScope.All;  // subscope
      MQC.VariUser vardata = MQC.VariUser.Any;  // vardata
      MQC.WildcardSchema wildcardschema = MQC.WildcardSchema.Topic;  // wildcardschema
      // MinValue is the "not yet seen" sentinel for the date/time merge cases in the loop.
      DateTime createdate = DateTime.MinValue;  // createdate
      DateTime altdate = DateTime.MinValue;  // altdate
      // The agent connects through the host queue manager's connection, obtained for the calling
      // cmdlet.
      PCFMessageAgent agent = new PCFMessageAgent();
      agent.Connect(host.GetConnection(parent));
      // Inquire the subscription by name, asking for every attribute through PCF_ALL_ATTRS.
      PCFMessage request = new PCFMessage(MQC.MQCMD_INQUIRE_SUBSCRIPTION);
      request.AddParameter(MQC.MQCACF_SUB_NAME, name);
      request.AddParameter(MQC.MQIACF_SUB_ATTRS, PCF_ALL_ATTRS);
      PCFMessage[] responses;
      // Disconnect runs in finally, so the connection is released even when Send throws; the
      // exception itself still propagates to the caller, since nothing here catches it.
      try { responses = agent.Send(request, true); }
      finally { agent.Disconnect(); }
      // Only the first response message is read; any further responses are ignored.
      PCFParameter[] parms = responses[0].GetParameters();
      foreach (PCFParameter parm in parms)
      {
        // Parameter ids without a case fall through the switch and are skipped, leaving the
        // default in place.
        switch (parm.Parameter)
        {

          case MQC.MQCACF_SUB_NAME:
            // String values are trimmed of surrounding padding before they are stored.
            subname = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQBACF_SUB_ID:
            subid = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCA_TOPIC_STRING:
            topicstr = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCA_TOPIC_NAME:
            topicobj = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCACF_DESTINATION:
            dest = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCACF_DESTINATION_Q_MGR:
            destqmgr = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQBACF_DESTINATION_CORREL_ID:
            destcorrelid = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQIACF_EXPIRY:
            // Integer attributes are unboxed straight from GetValue(), so the value must be a
            // boxed int, or the cast throws.
            expiry = (int)parm.GetValue();
            break;

          case MQC.MQIACF_PUB_PRIORITY:
            pubpriority = (int)parm.GetValue();
            break;

          case MQC.MQBACF_ACCOUNTING_TOKEN:
            pubacct = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCACF_APPL_IDENTITY_DATA:
            pubappid = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCACF_SUB_SELECTOR:
            selector = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQCACF_SUB_USER_DATA:
            userdata = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQIACF_DESTINATION_CLASS:
            destclass = (MQC.SubDestClass)parm.GetValue();
            break;

          case MQC.MQIACF_PUBSUB_PROPERTIES:
            pubsubprop = (MQC.PubSubProp)parm.GetValue();
            break;

          case MQC.MQIACF_REQUEST_ONLY:
            pubonreq = (MQC.PubOnReq)parm.GetValue();
            break;

          case MQC.MQIACF_SUB_LEVEL:
            sublevel = (int)parm.GetValue();
            break;

          case MQC.MQCACF_SUB_USER_ID:
            subuser = ((string)parm.GetValue()).Trim();
            break;

          case MQC.MQIACF_VARIABLE_USER_ID:
            vardata = (MQC.VariUser)parm.GetValue();
            break;

          case MQC.MQIACF_WILDCARD_SCHEMA:
            wildcardschema = (MQC.WildcardSchema)parm.GetValue();
            break;

          // Date and time come as separate parameters, in either order. The first one seen fills
          // createdate outright; the second replaces only its own part. For example, if the time
          // "14.30.05" arrives first it fills createdate with today's date at 14:30:05, and the
          // date that follows then replaces the year, month and day while keeping 14:30:05.
          case MQC.MQCA_CREATION_DATE:
            // The date text is parsed by DateTime.Parse with the current culture's rules.
            DateTime crdate = DateTime.Parse(((string)parm.GetValue()).Trim());
            if (createdate == DateTime.MinValue)
            {
              createdate = crdate;
            }
            else
            {
              // The time already stored is kept, and the date part is taken from the newly parsed
              // date.
              createdate = new DateTime(crdate.Year, crdate.Month, crdate.Day, createdate.Hour, createdate.Minute, createdate.Second, createdate.Millisecond);
            }
            break;

          case MQC.MQCA_CREATION_TIME:
            // The time has the exact form HH.mm.ss, such as "14.30.05"; with no date in the
            // format, ParseExact gives today's date, and milliseconds are always zero.
            DateTime crtime = DateTime.ParseExact(((string)parm.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (createdate == DateTime.MinValue)
            {
              createdate = crtime;
            }
            else
            {
              // The date already stored is kept, and hour, minute and second are taken from the
              // parsed time.
              createdate = new DateTime(createdate.Year, createdate.Month, createdate.Day, crtime.Hour, crtime.Minute, crtime.Second, crtime.Millisecond);
            }
            break;

          case MQC.MQCA_ALTERATION_DATE:
            // The alteration date and time use the same two-step merge as the creation pair above,
            // on altdate.
            DateTime altdate1 = DateTime.Parse(((string)parm.GetValue()).Trim());
            if (altdate == DateTime.MinValue)
            {
              altdate = altdate1;
            }
            else
            {
              altdate = new DateTime(altdate1.Year, altdate1.Month, altdate1.Day, altdate.Hour, altdate.Minute, altdate.Second, altdate.Millisecond);
            }
            break;

          case MQC.MQCA_ALTERATION_TIME:
            DateTime altime = DateTime.ParseExact(((string)parm.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
            if (altdate == DateTime.MinValue)
            {
              altdate = altime;
            }
            else
            {
              altdate = new DateTime(altdate.Year, altdate.Month, altdate.Day, altime.Hour, altime.Minute, altime.Second, altime.Millisecond);
            }
            break;

        }
      }
      // Every local is copied into a new MQSub, so attributes missing from the response keep the
      // defaults set above.
      MQSub sub = new MQSub();
      sub.SubName = subname;
      sub.SubID = subid;
      sub.TopicString = topicstr;
      sub.TopicObject = topicobj;
      sub.Destination = dest;
      sub.DestQmgr = destqmgr;
      sub.DestCorrelId = destcorrelid;
      sub.Expiry = expiry;
      sub.PubPriority = pubpriority;
      sub.PubAccountingToken = pubacct;
      sub.PubApplicationId = pubappid;
      sub.Selector = selector;
      sub.UserData = userdata;
      sub.DestClass = destclass;
      sub.PubSubProp = pubsubprop;
      sub.PublicationOnRequest = pubonreq;
      sub.SubLevel = sublevel;
      sub.SubUser = subuser;
      // No case in the loop assigns subscope, so it is always MQC.SubScope.All here.
      sub.SubScope = subscope;
      sub.VarUser = vardata;
      sub.WildcardSchema = wildcardschema;
      sub.CreationDateTime = createdate;
      sub.AlterationDateTime = altdate;
      sub.QueueManager = host;
      return sub;
    }

    /// <summary>
    /// A single-element array holding MQIACF_ALL, passed as the attribute list so the inquiry
    /// returns every attribute.
    /// </summary>
    private static int[] PCF_ALL_ATTRS = new int[] {MQC.MQIACF_ALL};  // inquire subscription all attrs

  }
}
