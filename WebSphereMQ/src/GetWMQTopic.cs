using System;
using System.Collections.Generic;

using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// Gets a MQ Topic.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "WMQTopic", DefaultParameterSetName = "GetQmgr")]
    public class GetWMQTopic : PSCmdlet
    {
        /// <summary>
        /// Defaults to "*", so every topic on each selected queue manager is returned when no name
        /// is given.
        /// </summary>
        string[] topicNames = new string[] { "*" };
        MQQueueManager[] queueManagers = new MQQueueManager[] { };
        string[] queueManagerNames = new string[] { "*" };

        #region Parameters
        /// <summary>
        /// Name of the topic.
        /// </summary>
        /// <value>Object conforms to MQ object naming restrictions</value>
        [Parameter(ParameterSetName = "Default")]
        [Parameter(Position = 0, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("Name")]
        public string[] TopicName
        {
            get { return topicNames; }
            set { topicNames = value;}
        }

        /// <summary>
        /// Get the Qmgrs to operate on.
        /// </summary>
        /// <returns></returns>
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }
        /// <summary>
        /// Get the Qmgrs to operate on.
        /// </summary>
        /// <returns></returns>
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true, ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManagerName")]
        public string[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }
        #endregion

        /// <summary>
        /// Creates cmdlet process record handler: Gets topics from MQ with specified inquiry criteria.
        /// </summary>
        protected override void ProcessRecord()
        {
            List<MQTopic> topics;
            List<MQQueueManager> selectedqManagers;
            switch (this.ParameterSetName)
            {
                case "Default":
                    selectedqManagers = new List<MQQueueManager>(queueManagers);
                    break;
                case "GetQmgr":
                    selectedqManagers = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                    break;
                default:
                    this.ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }

            foreach (MQQueueManager selectedqManager in selectedqManagers)
            {
                topics = GetMatchingTopicsByName(selectedqManager);
                foreach (MQTopic topic in topics)
                {
                    WriteObject(topic);
                }
            }
        }
    
        /// <summary>
        /// Matching is case-insensitive and culture-invariant, with both pattern and name trimmed.
        /// A topic that matches several patterns is built and returned once per pattern.
        /// </summary>
        private List<MQTopic> GetMatchingTopicsByName(MQQueueManager qmgr)
        {
            List<MQTopic> results = new List<MQTopic>();

            String [] topicNames = GetTopicNames(qmgr);

            MQTopic newTopic;

            foreach (string topicName in this.topicNames)
            {
                WildcardOptions opts = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                WildcardPattern pattern = new WildcardPattern(topicName.Trim(), opts);
                foreach (string results_topicName in topicNames)
                {
                    if (!pattern.IsMatch(results_topicName.Trim()))
                    {
                        WriteDebug("WILDCARD (for " + topicName.Trim() + ") DOES NOT MATCH TOPIC (" + results_topicName.Trim() + ")");
                        continue;
                    }

                    try
                    {
                        // A failure building one topic is written as an error and the rest of the
                        // list goes on.
                        newTopic = MQTopicBuilder.CreateTopic(this, results_topicName.Trim(), qmgr);
                        results.Add(newTopic);
                    }
                    catch (MQException mqExcp)
                    {
                        WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqExcp.ReasonCode + " accessing " + results_topicName.Trim() + " on " + qmgr.Name.Trim(), mqExcp), "Error accessing topics", ErrorCategory.ResourceUnavailable, null));
                    }
                }
            }
            return results;
        }


        
        /// <summary>
        /// Asks the server for every topic name ("*" as the topic name) and filters by wildcard
        /// locally. Only the first parameter of each response message is read.
        /// </summary>
        private String[] GetTopicNames(MQQueueManager qmgr)
        {
            try
            {
                PCFMessageAgent pcfMessageAgent = new PCFMessageAgent();

                // PCFMessageAgent.Connect must be called to allow it for use
                pcfMessageAgent.Connect(qmgr.GetConnection(this));

                PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_INQUIRE_TOPIC_NAMES);

                pcfRequest.AddParameter(MQC.MQCA_TOPIC_NAME, "*");

                PCFMessage[] response;
                try { response = pcfMessageAgent.Send(pcfRequest, true); }
                finally { pcfMessageAgent.Disconnect(); }

                // A single response is read directly; several responses are merged into one list.
                if (response.Length == 1)
                {
                    PCFParameter[] param = response[0].GetParameters();

                    if (param.Length > 0)
                    {
                        Object PCFResponse_Value = param[0].GetValue();
                        if (PCFResponse_Value is string[])
                        { return (string[])PCFResponse_Value; }
                        else if (PCFResponse_Value is string)
                            return new string[] { (string)PCFResponse_Value };
                        else
                        {
                            /* 
                                * Not sure what Value's type is if not string[] ? GetValue returns Object:
                                */
                            WriteDebug("Unexpected PCF response type: " + param[0].GetValue().GetType().FullName);
                            WriteDebug("PCF response : " + PCFResponse_Value.ToString());

                            //and fall through to the return on the next step
                            // (might throw runtime exception)
                        }
                    }
                    // Reached when the value is neither string nor string[], or when there are no
                    // parameters, in which case indexing param[0] throws.
                    return (String[])param[0].GetValue();
                }
                else
                {

                    // Capacity is the number of messages, not names, so it is only a starting
                    // size.
                    List<string> allTopics = new List<string>(response.Length);

                    foreach (PCFMessage q in response)
                    {
                        PCFParameter[] param = q.GetParameters();
                        if (param.Length > 0)
                        {
                            Object PCFResponse_Value = param[0].GetValue();
                            if (PCFResponse_Value is string[])
                            { allTopics.AddRange((string[])PCFResponse_Value); }
                            else if (PCFResponse_Value is string)
                                allTopics.Add((string)PCFResponse_Value);
                            else
                            {
                            /* 
                                * Not sure what Value's type is if not string[] ? GetValue returns Object:
                                */
                                WriteDebug("Unexpected PCF response type: " + param[0].GetValue().GetType().FullName);
                                WriteDebug("PCF response : " + PCFResponse_Value.ToString());
                            }
                        }
                    }
                    return allTopics.ToArray();
                }
            }
            /* ERROR TRAPPING */
            catch (PCFException pcfe)
            {
                // On a PCF failure the error is written and an empty list is returned, so the
                // queue manager yields no topics and the cmdlet goes on.
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe), "Error accessing topics on " + qmgr.Name.Trim(), ErrorCategory.WriteError, null);
                //WriteError and ThrowTerminatingError call into the Pipeline). 
                WriteError(er);
                return new string[]{};
            }

        }
    }
}
