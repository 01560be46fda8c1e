/*
 * Deletes WebSphere MQ channel definitions through PCF, one channel at a time. For each given
 * channel, it asks for confirmation unless forced. It then connects a PCF agent to that channel's
 * queue manager, sends a delete-channel command naming the channel, and disconnects. A
 * PCFException is reported as a non-terminating error, processing continues with the next channel,
 * and no output objects are written.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;


namespace WebSphereMQ
{
    // 
    // WMQ ENGINE:
    //     PCF: MQCMD_DELETE_CHANNEL
    //     Required Parameters   (MQCACH_CHANNEL_NAME)
    // 
    // POWERSHELL INTERFACE:
    //      Remove-WMQChannel
    //     Required Parameters   -name
    // 

    // BUSINESS LOGIC: Remove WMQ Channel Definition
    [Cmdlet(VerbsCommon.Remove, WebSphereMQ.Noun.WMQChannel, SupportsShouldProcess = true)]
    public class RemoveWMQChannel : PSCmdlet
    {
        /// <summary>
        /// Mandatory and pipeline-bound; each element also carries the queue manager whose
        /// connection is used for its delete.
        /// </summary>
        private MQChannel[] channelObjects = new MQChannel[0];
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQChannel[] Channel
        {
            get { return channelObjects; }
            set
            {
                channelObjects = value;
            }
        }

        private SwitchParameter force = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set
            {
                force = value;
            }
        }
        
        // Remove = delete each WMQ channel object specified
        protected override void ProcessRecord()
        {
            foreach (MQChannel thisChannel in channelObjects)
            {
                this.WriteDebug("Deleting " + thisChannel.Name + " from " + thisChannel.QueueManager.Name.Trim());
                // Force skips the prompt; -WhatIf still only previews.
                if (this.Forced(Force) || ShouldProcess("Delete " + thisChannel.Name + " from " + thisChannel.QueueManager.Name.Trim(), "Deleting " + thisChannel.Name + " from " + thisChannel.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
                {
                    // A fresh agent per channel ties each delete to that channel's own queue
                    // manager, so channels from different queue managers can be mixed in one call.
                    PCFMessageAgent deleteAgent = new PCFMessageAgent();
                    try
                    {
                        // Connect the PCF agent
                        deleteAgent.Connect(thisChannel.QueueManager.GetConnection(this));

                        // build the DeleteChannel PCFMessage
                        PCFMessage deleteChannelCommand = new PCFMessage(MQC.MQCMD_DELETE_CHANNEL);
                        // Only the channel name is sent; the command carries no channel type or
                        // other filter.
                        deleteChannelCommand.AddParameter(MQC.MQCACH_CHANNEL_NAME, thisChannel.Name);

                        // Send the DeleteChannel message
                        PCFMessage[] response = deleteAgent.Send(deleteChannelCommand);
                        response[0].GetParameters();
                    }
                    catch (PCFException pcfe)
                    {
                        // The message carries both the completion code and the reason code from
                        // the PCFException, together with the channel and queue manager names.
                        ErrorRecord errRecord = new ErrorRecord(
                                    new RuntimeException("Failed (" + pcfe.CompCode + ") deleting " + thisChannel.Name + " from " + thisChannel.QueueManager.Name.Trim() + " due to reason code: " + pcfe.ReasonCode, pcfe),
                                    "Error deleting channels",
                                    ErrorCategory.NotSpecified,
                                    null);
                        this.WriteError(errRecord);
                    }
                    finally
                    {
                        // Runs after a failed send as well; exception types other than
                        // PCFException are not caught here and leave ProcessRecord after this
                        // cleanup.
                        deleteAgent.Disconnect();
                    }
                }
            }
        }
    }
}
