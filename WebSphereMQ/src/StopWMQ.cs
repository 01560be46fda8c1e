/*
 * Two PowerShell cmdlets that each send one PCF administration command per piped object:
 * Stop-WMQChannel sends a stop-channel command, and Remove-WMQQueue sends a delete-queue command.
 * For each object, ProcessRecord checks confirmation, opens a PCFMessageAgent on the object's
 * queue manager connection, and builds and sends the command. A PCFException becomes a
 * non-terminating error record, so the loop moves on to the next object. The agent is disconnected
 * in a finally block whether the send succeeded or not.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{

#region MQ-Specific Commands

    #region StopWMQChannel Command

    /// <summary>
    /// Builds the stop command from the channel name, the requested status and the stop mode. A
    /// connection name is added only for channel types that carry one.
    /// </summary>
    [Cmdlet(VerbsLifecycle.Stop, "WMQChannel", SupportsShouldProcess=true)]
    public class StopWMQChannel : PSCmdlet
    {
        /// <summary>
        /// Starts as an empty array rather than null, so the foreach in ProcessRecord has something
        /// to iterate before binding sets the value.
        /// </summary>
        MQChannel[] channelObjects = new MQChannel[0];
        /// <summary>
        /// Defaults to Stopped. With this default the connection-name parameter is never added,
        /// because of the check in ProcessRecord.
        /// </summary>
        MQC.ChannelStatusTypes chlpropStatus = MQC.ChannelStatusTypes.Stopped;
        /// <summary>
        /// Defaults to Quiesce. The value is sent as the integer value of the enum.
        /// </summary>
        MQC.ChannelStopModeTypes chlpropStopMode = MQC.ChannelStopModeTypes.Quiesce;
        SwitchParameter force = new SwitchParameter(false);
        SwitchParameter passThru = new SwitchParameter(false);

        /// <summary>
        /// The parameter binds from the pipeline either by value or by property name, and an empty
        /// or null array is rejected before ProcessRecord runs.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQChannel[] Channel
        {
            get { return channelObjects; }
            set { channelObjects = value; }
        }

        [Parameter(Mandatory = false)]
        [Alias(new string[] { "STATUS", })]
        public MQC.ChannelStatusTypes ChannelStatus
        {
            get { return chlpropStatus; }
            set { chlpropStatus = value; }
        }

        [Parameter(Mandatory = false)]
        [Alias(new string[] { "StopMode" })]
        public MQC.ChannelStopModeTypes Mode
        {
            get { return chlpropStopMode; }
            set { chlpropStopMode = value; }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Runs once per pipeline record. Each channel in the bound array is handled on its own, so
        /// a failure on one channel does not stop the rest.
        /// </summary>
        protected override void ProcessRecord()
        {
            foreach (MQChannel Channel in channelObjects)
            {
                WriteDebug("Stopping " + Channel.Name + " on " + Channel.QueueManager.Name.Trim());

                // The || short-circuits, so when Forced returns true, ShouldProcess is never
                // called for this channel.
                if (this.Forced(force) || ShouldProcess("Stop " + Channel.Name + " on " + Channel.QueueManager.Name.Trim(), "Stopping " + Channel.Name + " on " + Channel.QueueManager.Name.Trim(), "Confirm stopping of WebSphere MQ object"))
                {

                    // A new agent is created for each channel because each channel may belong to a
                    // different queue manager.
                    PCFMessageAgent MessageAgent = new PCFMessageAgent();
                    try
                    {

                        MessageAgent.Connect(Channel.QueueManager.GetConnection(this));
                        WriteDebug("Connected to message agent");

                        PCFMessage ChannelCommand = new PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_STOP_CHANNEL);
                        ChannelCommand.AddParameter(IBM.WMQ.PCF.CMQCFC.MQCACH_CHANNEL_NAME, Channel.Name);
                        WriteDebug("StopChannel : Name : " + Channel.Name);
                        // PCF integer parameters take ints, so the enum values are cast. The debug
                        // line logs the same number that is sent.
                        ChannelCommand.AddParameter(IBM.WMQ.PCF.CMQCFC.MQIACH_CHANNEL_STATUS, (int)chlpropStatus);
                        WriteDebug("StopChannel : Status : " + (int)chlpropStatus);
                        ChannelCommand.AddParameter(IBM.WMQ.PCF.CMQCFC.MQIACF_QUIESCE, (int)chlpropStopMode);
                        WriteDebug("StopChannel : Mode : " + (int)chlpropStopMode);

                        // Stays empty for channel types that fall to the default branch, and an
                        // empty value keeps the connection-name parameter out of the command.
                        string ConName = "";
                        // The ChannelType value decides which subclass the channel is cast to,
                        // because ConnectionName is read from that subclass.
                        switch (Channel.ChannelType)
                        {
                            case MQC.ChannelTypes.ClientConnection:
                                ConName = ((MQClientConnectionChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Client Conn)");
                                break;
                            case MQC.ChannelTypes.ClusterReceiver:
                                ConName = ((MQClusterReceiverChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Cluster Receiver)");
                                break;
                            case MQC.ChannelTypes.ClusterSender:
                                ConName = ((MQClusterSenderChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Cluster Sender)");
                                break;
                            case MQC.ChannelTypes.Requester:
                                ConName = ((MQRequesterChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Requester)");
                                break;
                            case MQC.ChannelTypes.Sender:
                                ConName = ((MQSenderChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Sender)");
                                break;
                            case MQC.ChannelTypes.Server:
                                ConName = ((MQServerChannel)Channel).ConnectionName;
                                WriteDebug("StopChannel : (Channel Type = Server)");
                                break;
                            default:
                                WriteDebug("StopChannel : (Channel Type = " + Channel.ChannelType);
                                break;
                        }
                        // Both conditions must hold. For example, a Sender channel with
                        // ConnectionName "host(1414)" and status Inactive gets the parameter, but
                        // with the default status Stopped it does not. A value made only of spaces
                        // also fails the Trim check.
                        if (ConName.Trim().Length > 0 && chlpropStatus != MQC.ChannelStatusTypes.Stopped)
                        {

                            ChannelCommand.AddParameter(IBM.WMQ.PCF.CMQCFC.MQCACH_CONNECTION_NAME, ConName);
                            WriteDebug("StopChannel : Connection Name : " + ConName);
                        }

                        // Sends the command and waits for the response array. The first response
                        // is then read.
                        PCFMessage[] ChannelResponse = MessageAgent.Send(ChannelCommand, true);
                        ChannelResponse[0].GetParameters();

                        // The channel is written to the pipeline only after Send returns without
                        // an exception, so failed channels are not passed through.
                        if (passThru.ToBool())
                            WriteObject(Channel);

                    }
                    catch (PCFException MQError)
                    {
                        // Builds the message from the completion code and reason code of the
                        // PCFException. WriteError keeps the error non-terminating, so the foreach
                        // continues.
                        ErrorRecord Error = new ErrorRecord(new RuntimeException("Failed (" + MQError.CompCode + ") stopping " + Channel.Name + " on " + Channel.QueueManager.Name.Trim() + " due to reason code: " + MQError.ReasonCode, MQError), "Error stopping channels", ErrorCategory.NotSpecified, null);
                        WriteError(Error);
                    }
                    finally
                    {
                        // Runs after both success and a caught PCFException, so each channel's
                        // agent is released before the next channel is processed.
                        MessageAgent.Disconnect();
                    }
                }
            }
        }
    }

    #endregion StopWMQChannel Command

    #region RemoveWMQQueue Command

    /// <summary>
    /// Follows the same flow as StopWMQChannel but sends a delete-queue command with only the queue
    /// name, and has no PassThru output.
    /// </summary>
    [Cmdlet(VerbsCommon.Remove, "WMQQueue", SupportsShouldProcess=true)]
    public class RemoveWMQQueue : PSCmdlet
    {
        MQQueue[] queueObjects = new MQQueue[0];
        SwitchParameter force = new SwitchParameter(false);


        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQQueue[] Queue
        {
            get { return queueObjects; }
            set { queueObjects = value; }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// Handles each queue in the bound array on its own. A PCF failure on one queue is
        /// reported, and the next queue is still processed.
        /// </summary>
        protected override void ProcessRecord()
        {
            foreach (MQQueue Queue in queueObjects)
            {
                WriteDebug("Deleting " + Queue.Name + " from " + Queue.QueueManager.Name.Trim());

                // Force skips the prompt; -WhatIf still only previews.
                if (this.Forced(force) || ShouldProcess("Delete " + Queue.Name+ " from " + Queue.QueueManager.Name.Trim(), "Deleting " + Queue.Name + " from " + Queue.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
                {

                    // Each queue gets its own agent, connected to the connection of that queue's
                    // own queue manager.
                    PCFMessageAgent MessageAgent = new PCFMessageAgent();
                    try
                    {

                        MessageAgent.Connect(Queue.QueueManager.GetConnection(this));

                        // Despite the variable name, the command built here is MQCMD_DELETE_Q.
                        PCFMessage ChannelCommand = new PCFMessage(IBM.WMQ.PCF.CMQCFC.MQCMD_DELETE_Q);
                        // The queue name parameter identifier comes from CMQC, not CMQCFC.
                        ChannelCommand.AddParameter(IBM.WMQ.PCF.CMQC.MQCA_Q_NAME, Queue.Name);

                        PCFMessage[] ChannelResponse = MessageAgent.Send(ChannelCommand, true);
                        ChannelResponse[0].GetParameters();

                    }
                    catch (PCFException MQError)
                    {
                        // Reports the completion code and reason code from the PCFException as a
                        // non-terminating error, so deletion continues with the remaining queues.
                        ErrorRecord Error = new ErrorRecord(new RuntimeException("Failed (" + MQError.CompCode + ") deleting " + Queue.Name + " from " + Queue.QueueManager.Name.Trim() + " due to reason code: " + MQError.ReasonCode, MQError), "Error deleting queues", ErrorCategory.NotSpecified, null);
                        WriteError(Error);
                    }
                    finally
                    {
                        // Disconnects the agent after every attempt, whether it succeeded or
                        // failed.
                        MessageAgent.Disconnect();
                    }
                }
            }
        }
    }
    #endregion RemoveWMQQueue Command

#endregion MQ-Specific Commands
}
