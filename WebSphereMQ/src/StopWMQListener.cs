/*
 * Stops WebSphere MQ listeners through PCF. For each given listener, it asks for confirmation
 * unless forced. It then connects a PCF agent to the listener's queue manager, sends a
 * stop-listener command with the listener name, and disconnects. With PassThru, the listener
 * object is written once the command returns. A PCFException becomes a non-terminating error for
 * that listener, and the loop continues.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet(VerbsLifecycle.Stop, WebSphereMQ.Noun.WMQListener, SupportsShouldProcess = true)]
    public class StopWMQListener : PSCmdlet
    {
        /// <summary>
        /// Mandatory and pipeline-bound; each element carries the queue manager used for its own
        /// connection.
        /// </summary>
        private MQListener[] listenerObjects = new MQListener[0];
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty()]
        public MQListener[] Listener
        {
            get { return listenerObjects; }
            set
            {
                listenerObjects = value;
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


        /// <summary>
        /// Off by default, so the cmdlet writes no objects unless -PassThru is given.
        /// </summary>
        private SwitchParameter passThru = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter PassThru
        {
            get
            {
                return this.passThru;
            }
            set
            {
                this.passThru = value;
            }
        }

        // Stop = stop each WMQ listener object specified
        protected override void ProcessRecord()
        {
            foreach (MQListener thisListener in listenerObjects)
            {
                this.WriteDebug("Stopping " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim());
                // Force skips the prompt; -WhatIf still only previews.
                if (this.Forced(Force) || ShouldProcess("Stop " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim(), "Stopping " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim(), "Confirm stopping of WebSphere MQ object"))
                {
                    PCFMessageAgent stopAgent = new PCFMessageAgent();
                    try
                    {
                        // Connect the PCF agent
                        stopAgent.Connect(thisListener.QueueManager.GetConnection(this));

                        // build the StopListener PCFMessage
                        PCFMessage stopListenerCommand = new PCFMessage(MQC.MQCMD_STOP_CHANNEL_LISTENER);
                        // Only the listener name is passed, so the stop applies to that listener
                        // on the connected queue manager.
                        stopListenerCommand.AddParameter(MQC.MQCACH_LISTENER_NAME, thisListener.Name);

                        // Send the StopListener message
                        PCFMessage[] response = stopAgent.Send(stopListenerCommand);
                        response[0].GetParameters();

                        // produce output object depending on passThru
                        if (passThru.ToBool())
                        {
                            this.WriteObject(thisListener);
                        }
                    }
                    catch (PCFException pcfe)
                    {
                        ErrorRecord errRecord = new ErrorRecord(
                                    new RuntimeException("Failed (" + pcfe.CompCode + ") stopping " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim() + " due to reason code: " + pcfe.ReasonCode, pcfe),
                                    "Error stopping listeners",
                                    ErrorCategory.NotSpecified,
                                    null);
                        this.WriteError(errRecord);
                    }
                    finally
                    {
                        // Runs whether or not the stop succeeded, releasing this agent before the
                        // next listener gets its own.
                        stopAgent.Disconnect();
                    }
                }
            }
        }
    }
}
