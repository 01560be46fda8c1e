/*
 * Provides a cmdlet that deletes listener objects, taken from the pipeline or the Listener
 * parameter, from their queue managers. Each listener is removed by a PCF delete-listener command
 * sent through a fresh agent connected via that listener's queue manager. This happens after
 * confirmation unless forced. A PCF failure on one listener is written as a non-terminating error,
 * and the remaining listeners are still processed.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet(VerbsCommon.Remove, "WMQListener", SupportsShouldProcess = true)]
    public class RemoveWMQListener : PSCmdlet
    {
        private MQListener[] listenerObjects = new MQListener[] { };
        private SwitchParameter force = new SwitchParameter(false);

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ValidateNotNullOrEmpty]
        public MQListener[] Listener
        {
            get { return listenerObjects; }
            set { listenerObjects = value; }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        protected override void ProcessRecord()
        {
            foreach (MQListener listener in listenerObjects)
            {
                // The trimmed name is used only in messages; the delete request carries
                // listener.Name as given.
                String qmgrName = listener.QueueManager.Name.Trim();
                WriteDebug("Deleting " + listener.Name + " from " + qmgrName);

                // When Forced returns true, the ShouldProcess prompt is skipped; otherwise -WhatIf
                // and -Confirm decide whether the listener is deleted.
                if (this.Forced(Force) || ShouldProcess("Delete " + listener.Name + " from " + qmgrName,
                    "Deleting " + listener.Name + " from " + qmgrName,
                    "Confirm deletion of WebSphere MQ object"))
                {
                    // A new agent per listener, disconnected in the finally block even when the
                    // send throws.
                    PCFMessageAgent pcfAgent = new PCFMessageAgent();
                    try
                    {
                        pcfAgent.Connect(listener.QueueManager.GetConnection(this));
                        PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_DELETE_LISTENER);
                        pcfRequest.AddParameter(MQC.MQCACH_LISTENER_NAME, listener.Name);
                        PCFMessage[] pcfResponse = pcfAgent.Send(pcfRequest, true);
                        pcfResponse[0].GetParameters();
                    }
                    catch (PCFException e)
                    {
                        // The failure message names the listener, the queue manager, the
                        // completion code and the reason code, and the PCFException is kept as the
                        // inner exception.
                        ErrorRecord deletefailure = new
                            ErrorRecord(new RuntimeException("Failed (" + e.CompCode + ") deleting " + listener.Name +
                                " from " + qmgrName + " due to reason code: " + e.ReasonCode, e),
                            "Error deleting listeners", ErrorCategory.NotSpecified, null);
                        WriteError(deletefailure);
                    }
                    finally
                    {
                        pcfAgent.Disconnect();
                    }
                }
            }
        }
    }
}
