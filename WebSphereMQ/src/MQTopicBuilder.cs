/*
 * Builds an MQTopic snapshot of an existing topic by asking its hosting queue manager through a
 * PCF inquire command. CreateTopic opens a PCF agent on the connection that host supplies for the
 * calling cmdlet, requests every attribute of the named topic, and disconnects before reading the
 * reply. Each returned parameter overwrites a matching local that starts at a default, and the
 * alteration date and time are folded into one DateTime. Only a local topic gets those attributes
 * copied, but every result carries the queue manager reference and name.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;


namespace WebSphereMQ
{
    public class MQTopicBuilder
    {
        /////////////////////////////////////////////////////
        //
        // Given a QueueManager to host ther topic, and name
        // of topic, create a new Topic object from the
        // information known about an existing Topic
        static int[] ALL_ATTRS = { CMQCFC.MQIACF_ALL };

        /// <summary>
        /// Returns a populated MQTopic when the reply reports a local topic, and otherwise an
        /// MQTopic carrying only the queue manager reference and name. Exceptions from connecting,
        /// sending or parsing the reply are not caught here and reach the caller.
        /// </summary>
        public static MQTopic CreateTopic(Cmdlet parent, string name, MQQueueManager host)
        {
            String wtopicname = name;
            String wtopiccluster = "";
            String wtopicdesc = "";
            String wmodqdur = "";
            String wmodqnon = "";
            String wtopicstr = "";
            // Each local keeps the default set here unless a matching parameter arrives. Because
            // the type defaults to Local, a reply without a type is still copied in full.
            MQC.TopicTypes wtopictype = MQC.TopicTypes.Local;

            MQC.InhibitPubTypes winhibitpub = MQC.InhibitPubTypes.AsParent;
            MQC.InhibitSubTypes winhibitsub = MQC.InhibitSubTypes.AsParent;
            MQC.TopicDefaultPersistentTypes wdefpersistence = MQC.TopicDefaultPersistentTypes.AsParent;
            int wdefpri = 0;
            MQC.DefPutResponseTypes wdefputresponse = MQC.DefPutResponseTypes.AsParent;
            MQC.DurableSubscriptionTypes wdursub = MQC.DurableSubscriptionTypes.AsParent;
            MQC.MsgDeliveryTypes wnonperdelivery = MQC.MsgDeliveryTypes.AsParent;
            MQC.MsgDeliveryTypes wperdelivery = MQC.MsgDeliveryTypes.AsParent;
            MQC.ProxySubscriptionsTypes wproxysub = MQC.ProxySubscriptionsTypes.FirstUse;
            MQC.PubSubScopeTypes wpubscope = MQC.PubSubScopeTypes.AsParent;
            MQC.PubSubScopeTypes wsubscope = MQC.PubSubScopeTypes.AsParent;
            MQC.WildcardOperationTypes wwildop = MQC.WildcardOperationTypes.PassThru;
            // MinValue marks that neither alteration part has been seen yet, and it is also the
            // result when the reply has no alteration date or time.
            DateTime altertime = DateTime.MinValue;

            //
            // Create request to get the info out of the topic
            PCFMessageAgent agent = new PCFMessageAgent();
            // Connect sits before the try, so only a successful connect reaches the Disconnect in
            // the finally block.
            agent.Connect(host.GetConnection(parent));
            PCFMessage pcfrequest = new PCFMessage(CMQCFC.MQCMD_INQUIRE_TOPIC);
            pcfrequest.AddParameter(CMQC.MQCA_TOPIC_NAME, name);
            // MQIACF_ALL in the attribute list asks for every topic attribute in one reply, so a
            // single loop can pick out what it needs.
            pcfrequest.AddParameter(CMQCFC.MQIACF_TOPIC_ATTRS, ALL_ATTRS);
            // Only the first response message is read. An empty response array makes the index
            // throw.
            PCFMessage[] pcfresponse;
            // Disconnect runs whether or not Send throws; the reply is read afterwards from the
            // returned array.
            try { pcfresponse = agent.Send(pcfrequest, true); }
            finally { agent.Disconnect(); }
            PCFParameter[] pcfparms = pcfresponse[0].GetParameters();

            // Parameters whose selector is not listed below are skipped. If a selector appears
            // twice, the later value wins, except for the alteration pair, which is merged.
            foreach (PCFParameter parm in pcfparms)
            {
                switch (parm.Parameter)
                {
                    case CMQC.MQCA_TOPIC_STRING:
                        // String values are trimmed so that trailing blanks in the returned value
                        // are dropped.
                        wtopicstr = ((string)parm.GetValue()).Trim();
                        break;
                    case CMQC.MQCA_TOPIC_DESC:
                        wtopicdesc = ((string)parm.GetValue()).Trim();
                        break;
                    case CMQC.MQCA_CLUSTER_NAME:
                        wtopiccluster = ((string)parm.GetValue()).Trim();
                        break;
                    case CMQC.MQIA_TOPIC_TYPE:
                        wtopictype = (MQC.TopicTypes)parm.GetValue();
                        break;
                    case CMQC.MQCA_MODEL_DURABLE_Q:
                        wmodqdur = ((string)parm.GetValue()).Trim();
                        break;
                    case CMQC.MQCA_MODEL_NON_DURABLE_Q:
                        wmodqnon = ((string)parm.GetValue()).Trim();
                        break;
                    case CMQC.MQIA_INHIBIT_PUB:
                        winhibitpub = (MQC.InhibitPubTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_INHIBIT_SUB:
                        winhibitsub = (MQC.InhibitSubTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_TOPIC_DEF_PERSISTENCE:
                        wdefpersistence = (MQC.TopicDefaultPersistentTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_DEF_PRIORITY:
                        wdefpri = (int)parm.GetValue();
                        break;
                    case CMQC.MQIA_DEF_PUT_RESPONSE_TYPE:
                        wdefputresponse = (MQC.DefPutResponseTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_DURABLE_SUB:
                        wdursub = (MQC.DurableSubscriptionTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_NPM_DELIVERY:
                        wnonperdelivery = (MQC.MsgDeliveryTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_PM_DELIVERY:
                        wperdelivery = (MQC.MsgDeliveryTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_PROXY_SUB:
                        wproxysub = (MQC.ProxySubscriptionsTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_PUB_SCOPE:
                        wpubscope = (MQC.PubSubScopeTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_SUB_SCOPE:
                        wsubscope = (MQC.PubSubScopeTypes)parm.GetValue();
                        break;
                    case CMQC.MQIA_WILDCARD_OPERATION:
                        wwildop = (MQC.WildcardOperationTypes)parm.GetValue();
                        break;
                    case CMQC.MQCA_ALTERATION_DATE:
                        // The date is parsed with the current culture's rules. If the time was
                        // already read, the result takes year, month and day from here and keeps
                        // the earlier hour, minute, second and millisecond. Otherwise it stands at
                        // midnight until the time arrives.
                        DateTime alterdate = DateTime.Parse(((string)parm.GetValue()).Trim());
                        if (altertime == DateTime.MinValue)
                            altertime = alterdate;
                        else
                            altertime = new DateTime(alterdate.Year, alterdate.Month, alterdate.Day, altertime.Hour, altertime.Minute, altertime.Second, altertime.Millisecond);
                        break;
                    case CMQC.MQCA_ALTERATION_TIME:
                        // The time must match HH.mm.ss exactly, so "14.05.30" gives 14:05:30 on
                        // today's date. If the date was read first, only its calendar day is kept
                        // and this time is attached, so the two parts combine in either order.
                        DateTime altertimeparsed = DateTime.ParseExact(((string)parm.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);
                        if (altertime == DateTime.MinValue)
                            altertime = altertimeparsed;
                        else
                            altertime = new DateTime(altertime.Year, altertime.Month, altertime.Day, altertimeparsed.Hour, altertimeparsed.Minute, altertimeparsed.Second, altertimeparsed.Millisecond);
                        break;
                }
            }

            MQTopic results;
            // Only the Local type copies the gathered attributes. For any other type they are
            // discarded and a bare MQTopic is produced, without even the topic name.
            switch (wtopictype)
            {
                case MQC.TopicTypes.Local:
                    results = new MQTopic();
                    results.TopicName = wtopicname;
                    results.TopicString = wtopicstr;
                    results.TopicDesc = wtopicdesc;
                    results.ClusterName = wtopiccluster;
                    results.DurableModelQName = wmodqdur;
                    results.NonDurableModelQName = wmodqnon;
                    results.TopicType = wtopictype;
                    results.InhibitPublications = winhibitpub;
                    results.InhibitSubscriptions = winhibitsub;
                    results.DefPersistence = wdefpersistence;
                    results.DefPriority = wdefpri;
                    results.DefPutResponse = wdefputresponse;
                    results.DurableSubscriptions = wdursub;
                    results.NonPersistentMsgDelivery = wnonperdelivery;
                    results.PersistentMsgDelivery = wperdelivery;
                    results.ProxySubscriptions = wproxysub;
                    results.PublicationScope = wpubscope;
                    results.SubscriptionScope = wsubscope;
                    results.WildcardOperation = wwildop;
                    results.AlterationDateTime = altertime;
                    break;
                default:
                    results = new MQTopic();
                    break;
            }
            // Both branches reach here, so every returned topic knows its queue manager object and
            // name.
            results.QueueManager = host;
            results.QueueManagerName = host.Name;
            return results;
        }

    }

}
