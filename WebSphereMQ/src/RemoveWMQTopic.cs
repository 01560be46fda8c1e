/*
 * Deletes WebSphere MQ topic objects with a PowerShell cmdlet. Each topic object passed in
 * supplies both its topic name and the queue manager it belongs to. After confirmation, a
 * delete-topic PCF command is sent to that queue manager over a freshly connected agent. A PCF
 * failure on one topic is written as a non-terminating error, and the loop carries on with the
 * remaining topics.
 */
namespace WebSphereMQ
{
    using System;
    using System.Collections.Generic;
    using System.Management.Automation;
    using IBM.WMQ;
    using IBM.WMQ.PCF;

    [Cmdlet(VerbsCommon.Remove, "WMQTopic",
        SupportsShouldProcess = true)]
    public class RemoveWMQTopic : PSCmdlet
    {
        private MQTopic[] topicObjects = new MQTopic[] { };
        [ParameterAttribute(
            Position = 0,
            Mandatory = true,
            ValueFromPipelineByPropertyName = true,
            ValueFromPipeline = true
            )]
        [ValidateNotNullOrEmpty()]
        public MQTopic[] Topic
        {
            get { return topicObjects; }
            set { topicObjects = value; }
        }

        private SwitchParameter force = new SwitchParameter(false);
        [Parameter()]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        protected override void ProcessRecord()
        {
            foreach (MQTopic topicobj in topicObjects)
            {
                // The message names the topic and its owning queue manager, with the manager's
                // name trimmed of padding before it is shown.
                WriteDebug("Deleting " + topicobj.TopicName + " from " + topicobj.QueueManager.Name.Trim());
                // Force skips the confirmation; otherwise ShouldProcess decides, so a declined
                // prompt or WhatIf leaves the topic in place and moves on to the next topic
                // object.
                if (this.Forced(Force) || ShouldProcess("Delete " + topicobj.TopicName + " from " + topicobj.QueueManager.Name.Trim(), "Deleting " + topicobj.TopicName + " from " + topicobj.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
                {
                    PCFMessageAgent pcfMessageAgent = new PCFMessageAgent();
                    try
                    {
                        // Each topic is deleted through its own queue manager's connection, so
                        // topics from different queue managers can be removed in one call.
                        pcfMessageAgent.Connect(topicobj.QueueManager.GetConnection(this));
                        PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_DELETE_TOPIC);
                        pcfRequest.AddParameter(MQC.MQCA_TOPIC_NAME, topicobj.TopicName); // mandatory
                        PCFMessage[] responses = pcfMessageAgent.Send(pcfRequest, true);
                        responses[0].GetParameters();
                    }
                    catch (PCFException pcfex)
                    {
                        // Only PCF failures are caught here; the error names the topic, the queue
                        // manager, and the completion and reason codes.
                        ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pcfex.CompCode + ") deleting " + topicobj.TopicName + " from " + topicobj.QueueManager.Name.Trim() + " due to reason code: " + pcfex.ReasonCode, pcfex), "Error deleting topics", ErrorCategory.NotSpecified, null);
                        WriteError(er);
                    }
                    finally
                    {
                        // Runs whether the delete succeeded or failed, so every agent is
                        // disconnected before the next topic is processed.
                        pcfMessageAgent.Disconnect();
                    }
                }
            }
        }
    }
}
