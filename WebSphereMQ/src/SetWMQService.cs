/*
 * Implements a PowerShell cmdlet that changes attributes of MQ service definitions on their queue
 * managers and mirrors each accepted change onto the service object it was given. ProcessRecord
 * walks the given services and, for every attribute parameter that was supplied, calls
 * ModifyServiceField. That asks for confirmation unless forced, then builds a PCF change-service
 * request naming the service and that one attribute. SendPCFRequest connects an agent to the
 * service's queue manager, sends the request and reports a PCFException as a non-terminating
 * error. Each attribute is its own request, so one rejected attribute does not stop the rest.
 */
using Microsoft.Win32;
using System;
using System.Timers;

using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// <para>The Set-WMQService cmdlet sets the attributes and properties
    /// </para>
    /// <para>
    /// The Set-WMQService cmdlet sets the attributes and properties of services on a queue manager
    /// </para>
    /// </summary>

    [Cmdlet(VerbsCommon.Set, "WMQService", SupportsShouldProcess = true)]
    public class SetWMQService : PSCmdlet
    {
        /// <summary>
        /// Services to change; each element must carry Name and QueueManager, which identify the
        /// target in every request and in the confirmation and debug text.
        /// </summary>
        private MQService[] serviceObjects = new MQService[0];
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public MQService[] Service
        {
            get { return serviceObjects; }
            set { serviceObjects = value; }
        }

        /// <summary>
        /// When set, each service is written to the pipeline only after all of its attributes were
        /// tried, whether or not some of them failed.
        /// </summary>
        private SwitchParameter passThru = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Read again for every attribute, not once per service, when ModifyServiceField decides
        /// whether to ask for confirmation.
        /// </summary>
        private SwitchParameter force = new SwitchParameter(false);
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        /// <summary>
        /// Each attribute array starts empty, and empty means leave that attribute alone; only
        /// element 0 is ever sent, so -Description 'a','b' sets the description to 'a'.
        /// </summary>
        private string[] servpropDescription = new string[0];
        [Alias("DESCR", "ServiceDesc", "ServiceDescription")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public string[] Description
        {
            get { return servpropDescription; }
            set { servpropDescription = value; }
        }

        /// <summary>
        /// Enum-typed values reach the queue manager as their numbers through the int[] overload,
        /// by way of the casts in ProcessRecord.
        /// </summary>
        private MQC.ServiceTypeTypes[] servpropServiceType = new MQC.ServiceTypeTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("SERVTYPE", "Type")]
        public MQC.ServiceTypeTypes[] ServiceType
        {
            get { return servpropServiceType; }
            set { servpropServiceType = value; }
        }

        private string[] servpropStartArguments = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STARTARG", "StartArgs")]
        public string[] StartArguments
        {
            get { return servpropStartArguments; }
            set { servpropStartArguments = value; }
        }

        private string[] servpropStartCommand = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STARTCMD")]
        public string[] StartCommand
        {
            get { return servpropStartCommand; }
            set { servpropStartCommand = value; }
        }

        private MQC.StartModeTypes[] servpropStartMode = new MQC.StartModeTypes[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONTROL")]
        public MQC.StartModeTypes[] StartMode
        {
            get { return servpropStartMode; }
            set { servpropStartMode = value; }
        }

        private string[] servpropStderrDestination = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STDERR")]
        public string[] StderrDestination
        {
            get { return servpropStderrDestination; }
            set { servpropStderrDestination = value; }
        }

        private string[] servpropStdoutDestination = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STDOUT")]
        public string[] StdoutDestination
        {
            get { return servpropStdoutDestination; }
            set { servpropStdoutDestination = value; }
        }

        private string[] servpropStopArguments = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STOPARG")]
        public string[] StopArguments
        {
            get { return servpropStopArguments; }
            set { servpropStopArguments = value; }
        }

        private string[] servpropStopCommand = new string[0];
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("STOPCMD")]
        public string[] StopCommand
        {
            get { return servpropStopCommand; }
            set { servpropStopCommand = value; }
        }

        /// <summary>
        /// Runs once per pipeline input, and attributes are applied in the fixed order below, one
        /// request each. A service with three supplied attributes therefore costs three requests
        /// and, without Force, up to three prompts.
        /// </summary>
        protected override void ProcessRecord()

        {
            foreach (MQService acsvc in serviceObjects)
            {
                // Trim strips leading and trailing whitespace from the queue manager name, which
                // is used the same way in every message text.
                WriteDebug("Modifying " + acsvc.Name + " on " + acsvc.QueueManager.Name.Trim());
                // The local object is updated only when the queue manager took the change; a
                // rejected change is reported and returned as false.
                if (ModifyServiceField(servpropDescription, acsvc, MQC.MQCA_SERVICE_DESC))
                    acsvc.Description = servpropDescription[0];

                // The cast through object hands the enum array to the int[] overload; the runtime
                // accepts this for an enum backed by int, and each element's numeric value is what
                // gets sent.
                if (ModifyServiceField((int[])(object)servpropServiceType, acsvc, MQC.MQIA_SERVICE_TYPE))
                    acsvc.ServiceType = servpropServiceType[0];

                if (ModifyServiceField(servpropStartArguments, acsvc, MQC.MQCA_SERVICE_START_ARGS))
                    acsvc.StartArguments = servpropStartArguments[0];

                if (ModifyServiceField(servpropStartCommand, acsvc, MQC.MQCA_SERVICE_START_COMMAND))
                    acsvc.StartCommand = servpropStartCommand[0];

                if (ModifyServiceField((int[])(object)servpropStartMode, acsvc, MQC.MQIA_SERVICE_CONTROL))
                    acsvc.StartMode = servpropStartMode[0];

                if (ModifyServiceField(servpropStderrDestination, acsvc, MQC.MQCA_STDERR_DESTINATION))
                    acsvc.StderrDestination = servpropStderrDestination[0];

                if (ModifyServiceField(servpropStdoutDestination, acsvc, MQC.MQCA_STDOUT_DESTINATION))
                    acsvc.StdoutDestination = servpropStdoutDestination[0];

                if (ModifyServiceField(servpropStopArguments, acsvc, MQC.MQCA_SERVICE_STOP_ARGS))
                    acsvc.StopArguments = servpropStopArguments[0];

                if (ModifyServiceField(servpropStopCommand, acsvc, MQC.MQCA_SERVICE_STOP_COMMAND))
                    acsvc.StopCommand = servpropStopCommand[0];

                // Output comes after every attribute attempt, so the written object reflects only
                // the changes the queue manager accepted.
                if (passThru.ToBool())
                    WriteObject(acsvc);
            }
        }

        /// <summary>
        /// The two overloads differ only in value type, so the matching BuildPCFRequest overload
        /// adds either a string or an integer parameter.
        /// </summary>
        private bool SendPCFModifyCommand(int id, string newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        private bool SendPCFModifyCommand(int id, int newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfRequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfRequest, hostqmgr);
        }
        private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            // A fresh agent is made for every request, giving one connect, send and disconnect
            // round per attribute.
            PCFMessageAgent agent = new PCFMessageAgent();
            try
            {
                agent.Connect(hostqmgr.GetConnection(this));
                PCFMessage[] responses = agent.Send(pcfRequest, true);
                // Reads the first response after a successful send. Only PCFException is caught
                // below, so any other exception propagates out of ProcessRecord after the finally
                // block has disconnected.
                responses[0].GetParameters();
                return true;
            }
            catch (PCFException pcfex)
            {
                // WriteError is non-terminating: after false is returned, ProcessRecord carries on
                // with the next attribute and the next service.
                System.Management.Automation.ErrorRecord errRecord =
                    new System.Management.Automation.ErrorRecord(
                            new RuntimeException("Failed (" + pcfex.CompCode + ") due to reason code: " + pcfex.ReasonCode, pcfex), "Error accessing services", ErrorCategory.NotSpecified, null);
                WriteError(errRecord);
                return false;
            }
            finally
            {
                // Runs on success and on failure alike, so no request leaves its agent connected.
                agent.Disconnect();
            }
        }

        /// <summary>
        /// The service name goes in first to pick the target, and the single attribute follows, so
        /// each message changes exactly one attribute.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, int newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CHANGE_SERVICE);
            pcfRequest.AddParameter(MQC.MQCA_SERVICE_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        private PCFMessage BuildPCFRequest(int id, string newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CHANGE_SERVICE);
            pcfRequest.AddParameter(MQC.MQCA_SERVICE_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }
        /// <summary>
        /// Returns true only when a value was given, the change was either confirmed or forced and
        /// the queue manager took it; a declined confirmation skips both the request and the local
        /// update.
        /// </summary>
        private bool ModifyServiceField(int[] serviceproperty, MQService serviceobject, int fieldid)
        {
            // An empty array means the parameter was not given; nothing is sent, and false keeps
            // the local object unchanged.
            if (serviceproperty.Length > 0)
            {
                WriteDebug("have at least one property to modify");
                // Force skips the confirmation prompt; -WhatIf still only previews the change.
                if (!this.Forced(Force))
                {
                    // ShouldProcess also returns false under -WhatIf, after printing the first
                    // text, which quotes element 0 as the new value; no request is built in that
                    // case.
                    if (!ShouldProcess("Modify " + MQService.GetPropertyDescription(fieldid) + " of " + serviceobject.Name + " on " + serviceobject.QueueManager.Name.Trim() + " to " + serviceproperty[0], "Modifying " + MQService.GetPropertyDescription(fieldid) + " of " + serviceobject.Name + " on " + serviceobject.QueueManager.Name.Trim() + " to " + serviceproperty[0], "Confirm change to WebSphere MQ object"))
                        return false;
                }
                // Only the first element is sent, and the result is SendPCFRequest's: true only
                // when no PCFException came back.
                return SendPCFModifyCommand(fieldid, serviceproperty[0], serviceobject.Name, serviceobject.QueueManager);
            }
            WriteDebug("no values to modify");
            return false;
        }
        /// <summary>
        /// Same flow as the int[] overload, for text attributes; the value is passed on as given,
        /// with no trimming or length check here.
        /// </summary>
        private bool ModifyServiceField(string[] serviceproperty, MQService serviceobject, int fieldid)
        {
            if (serviceproperty.Length > 0)
            {
                WriteDebug("have at least one property to modify");
                if (!this.Forced(Force))
                {
                    if (!ShouldProcess("Modify " + MQService.GetPropertyDescription(fieldid) + " of " + serviceobject.Name + " on " + serviceobject.QueueManager.Name.Trim() + " to " + serviceproperty[0], "Modifying " + MQService.GetPropertyDescription(fieldid) + " of " + serviceobject.Name + " on " + serviceobject.QueueManager.Name.Trim() + " to " + serviceproperty[0], "Confirm change to WebSphere MQ object"))
                        return false;
                }
                return SendPCFModifyCommand(fieldid, serviceproperty[0], serviceobject.Name, serviceobject.QueueManager);
            }
            WriteDebug("no values to modify");
            return false;
        }
    }
}
