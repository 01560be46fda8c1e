/*
 * Implements Remove-WMQProcess, which deletes each MQProcess object passed or piped in from the
 * queue manager it belongs to, using a PCF delete-process command. Each deletion goes through the
 * ShouldProcess confirmation unless Force is set. A PCF failure on one process is written as a
 * non-terminating error, so the remaining processes are still tried.
 */
namespace WebSphereMQ
{
    using System;
    using System.Management.Automation;
    using IBM.WMQ;
    using IBM.WMQ.PCF;

    [CmdletAttribute(VerbsCommon.Remove, "WMQProcess", SupportsShouldProcess=true)]
    public class RemoveWMQProcess : PSCmdlet
    {
        /// <summary>
        /// Each element must carry both a Name and a QueueManager, because both are read for the
        /// debug and confirmation text before anything is deleted.
        /// </summary>
        private MQProcess[] processObjects = new MQProcess[0];
        [Parameter(Position=0, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true), ValidateNotNullOrEmpty]
        public MQProcess[] Process
        {
            get
            {
                return this.processObjects;
            }
            set
            {
                this.processObjects = value;
            }
        }
        /// <summary>
        /// Off unless -Force is given on the command line.
        /// </summary>
        private SwitchParameter force = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter Force
        {
            get
            {
                return this.force;
            }
            set
            {
                this.force = value;
            }
        }
        protected override void ProcessRecord()
        {
            foreach (MQProcess process in this.processObjects)
            {
                base.WriteDebug("Deleting " + process.Name + " from " + process.QueueManager.Name.Trim());
                string description = "Delete " + process.Name + " from " + process.QueueManager.Name.Trim();
                // Force skips the confirmation; -WhatIf still only previews.
                if (this.Forced(this.Force) || base.ShouldProcess(description, "Deleting " + process.Name + " from " + process.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
                {
                    // Created outside the try so the finally block can reach it and disconnect on
                    // every path, including when Connect itself throws.
                    PCFMessageAgent agent = new PCFMessageAgent();
                    try
                    {
                        agent.Connect(process.QueueManager.GetConnection(this));
                        PCFMessage message = new PCFMessage(MQC.MQCMD_DELETE_PROCESS);
                        // The process is identified only by its name, on the queue manager taken
                        // from the same object.
                        message.AddParameter(MQC.MQCA_PROCESS_NAME, process.Name);
                        PCFMessage[] messageArray = agent.Send(message, true);
                        // Only the first response is touched; its parameters are read and
                        // discarded.
                        messageArray[0].GetParameters();
                    }
                    catch (PCFException exception)
                    {
                        // Only PCFException becomes an error record here. Any other exception
                        // still runs the finally and then ends the cmdlet.
                        ErrorRecord errorRecord = new ErrorRecord(new RuntimeException("Failed (" + exception.CompCode + ") deleting " + process.Name + " from " + process.QueueManager.Name.Trim() + " due to reason code: " + exception.ReasonCode, exception), "Error deleting processs", ErrorCategory.NotSpecified, null);
                        base.WriteError(errorRecord);
                    }
                    finally
                    {
                        agent.Disconnect();
                    }
                }
            }
        }
    }
}
