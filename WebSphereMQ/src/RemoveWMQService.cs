/*
 * Implements Remove-WMQService, which deletes each MQService object passed or piped in from its
 * own queue manager with a PCF delete-service command. Unless Force is set, every deletion must
 * pass ShouldProcess. A PCF failure on one service is reported as a non-terminating error and the
 * loop continues with the next service.
 */
namespace WebSphereMQ
{
    using System;
    using System.Management.Automation;
    using IBM.WMQ;
    using IBM.WMQ.PCF;

    [CmdletAttribute(VerbsCommon.Remove, "WMQService", SupportsShouldProcess=true)]
    public class RemoveWMQService : PSCmdlet
    {
        /// <summary>
        /// Both Name and QueueManager of every element are read when building the debug and
        /// confirmation text, before any command is sent.
        /// </summary>
        private MQService[] serviceObjects = new MQService[0];
        [Parameter(Position=0, Mandatory=true, ValueFromPipelineByPropertyName=true, ValueFromPipeline=true), ValidateNotNullOrEmpty()]
        public MQService[] Service
        {
            get
            {
                return this.serviceObjects;
            }
            set
            {
                this.serviceObjects = value;
            }
        }
        /// <summary>
        /// Stays false unless -Force is supplied.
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
            foreach (MQService service in this.serviceObjects)
            {
                base.WriteDebug("Deleting " + service.Name + " from " + service.QueueManager.Name.Trim());
                string description = "Delete " + service.Name + " from " + service.QueueManager.Name.Trim();
                // Setting Force skips the confirmation; -WhatIf still only previews.
                if (this.Forced(this.Force) || base.ShouldProcess(description, "Deleting " + service.Name + " from " + service.QueueManager.Name.Trim(), "Confirm deletion of WebSphere MQ object"))
                {
                    // Declared before the try so the finally can disconnect it whether the delete
                    // succeeds, raises PCFException or fails in another way.
                    PCFMessageAgent agent = new PCFMessageAgent();
                    try
                    {
                        agent.Connect(service.QueueManager.GetConnection(this));
                        PCFMessage message = new PCFMessage(MQC.MQCMD_DELETE_SERVICE);
                        // The service is named only by its Name, on the queue manager that the
                        // same object carries.
                        message.AddParameter(MQC.MQCA_SERVICE_NAME, service.Name);
                        PCFMessage[] messageArray = agent.Send(message, true);
                        // The first response's parameters are read but not used.
                        messageArray[0].GetParameters();
                    }
                    catch (PCFException exception)
                    {
                        // PCFException is reported with its completion and reason codes. Other
                        // exception types pass through after the finally has disconnected the
                        // agent.
                        ErrorRecord errorRecord = new ErrorRecord(new RuntimeException("Failed (" + exception.CompCode + ") deleting " + service.Name + " from " + service.QueueManager.Name.Trim() + " due to reason code: " + exception.ReasonCode, exception), "Error deleting services", ErrorCategory.NotSpecified, null);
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
