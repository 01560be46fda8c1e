/*
 * Creates one listener per given name on each selected queue manager by sending a PCF
 * create-listener command. ProcessRecord first resolves the queue managers, either as passed
 * objects or by matching names, then settles the transport type, taking it from the model listener
 * when none was given. For each name it builds one request, filling each optional field through
 * the AddListenerField overloads, which fall back to the model's values when a parameter is empty.
 * It sends that same request to every queue manager that passes the Force or ShouldProcess check.
 * A PCF failure on one queue manager is written as a non-terminating error and the loop goes on.
 */
using System;
using System.Collections.Generic;

using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    /// <summary>
    /// Creates a MQ Listener.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "WMQListener", SupportsShouldProcess = true, DefaultParameterSetName = "GetQmgr")]
    public class NewWMQListener : PSCmdlet
    {
        /// <summary>
        /// Empty by default; while it stays empty the loop in ProcessRecord builds and sends
        /// nothing.
        /// </summary>
        string[] listenerNames = new string[] { };
        /// <summary>
        /// Read only in the Default parameter set, and empty unless queue manager objects are
        /// passed.
        /// </summary>
        MQQueueManager[] queueManagers = new MQQueueManager[] {};
        /// <summary>
        /// Read only in the GetQmgr set; when no names are given, the "*" default goes to
        /// GetWMQQueueManager.GetMatchingQmgrsByName.
        /// </summary>
        string[] queueManagerNames = new string[] {"*"};
        /// <summary>
        /// Stays null unless -Like is given; the transport-type check and both AddListenerField
        /// overloads read it to fill what the caller left empty.
        /// </summary>
        private MQListener listenerTemplate = null;
        /// <summary>
        /// Single-element value sent with MQIACF_REPLACE when -Replace is set; it is static and never
        /// changed, so it is shared by every instance.
        /// </summary>
        static private int[] setreplace = new int[] { MQC.MQRP_YES };

        #region Mandatory_Parameters
        /// <summary>
        /// Name of the listener object to be created.
        /// </summary>
        /// <value>Object conforms to MQ object naming restrictions</value>
        [Parameter(ParameterSetName = "Default")]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("ListenerName")]
        public string[] Name
        {
            get { return listenerNames; }
            set { listenerNames = value;}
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
        /// Model listener: every field whose parameter is left empty is read from it by property
        /// id, and its TransportType is used when -TransportType is not given.
        /// </summary>
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(Mandatory = false)]
        [Parameter(ParameterSetName = "Default")]
        [Alias("Model", "ListenerModel")]
        [ValidateNotNullOrEmpty]
        public MQListener Like
        {
            get { return listenerTemplate; }
            set { listenerTemplate = value; }
        }
        /// <summary>
        /// Passed to this.Forced before ShouldProcess, and because of the short-circuit OR,
        /// ShouldProcess is consulted only when that call returns false.
        /// </summary>
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }
        /// <summary>
        /// Off by default; when set, no confirmation prompt is shown, but -WhatIf still only
        /// previews.
        /// </summary>
        SwitchParameter force = new SwitchParameter(false);
        /// <summary>
        /// When set, each request also carries MQIACF_REPLACE with MQRP_YES.
        /// </summary>
        [Parameter]
        public SwitchParameter Replace
        {
            get { return replace; }
            set { replace = value; }
        }
        SwitchParameter replace = new SwitchParameter(false);

        /// <summary>
        /// The transport type of the listener object to be created.
        /// </summary>
        /// <value>MQC.TransmissionProtocolTypes</value>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("Type")]
        public MQC.TransmissionProtocolTypes TransportType
        {
            get { return lstrpropTransportType; }
            set { lstrpropTransportType = value; }
        }
        /// <summary>
        /// Holds zero until assigned, since an enum field defaults to zero; ProcessRecord treats
        /// zero as not given.
        /// </summary>
        MQC.TransmissionProtocolTypes lstrpropTransportType;

        /// <summary>
        /// This and each array parameter below follow one rule in AddListenerField: empty means not
        /// given, one element is sent as a single value and several are sent as a list.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("AdapterNumber")]
        public int[] Adapter
        {
            get { return lstrpropAdapter; }
            set { lstrpropAdapter = value; }
        }
        int[] lstrpropAdapter = new int[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Backlog
        {
            get { return lstrpropBacklog; }
            set { lstrpropBacklog = value; }
        }
        int[] lstrpropBacklog = new int[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Commands
        {
            get { return lstrpropCommands; }
            set { lstrpropCommands = value; }
        }
        int[] lstrpropCommands = new int[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("IPADDR")]
        public string[] IPAddress
        {
            get { return lstrpropIPAddress; }
            set { lstrpropIPAddress = value; }
        }
        string[] lstrpropIPAddress = new string[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("DESCR", "ListenerDesc", "ListenerDescription")]
        public string[] Description
        {
            get { return lstrpropDescription; }
            set { lstrpropDescription = value; }
        }
        string[] lstrpropDescription = new string[] { };

        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("LOCLNAME")]
        public string[] LocalName
        {
            get { return lstrpropLocalName; }
            set { lstrpropLocalName = value; }
        }
        string[] lstrpropLocalName = new string[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("NTBNAMES")]
        public int[] NetBIOSNames
        {
            get { return lstrpropNetbiosNames; }
            set { lstrpropNetbiosNames = value; }
        }
        int[] lstrpropNetbiosNames = new int[] { };

        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Port
        {
            get { return lstrpropPort; }
            set { lstrpropPort = value; }
        }
        int[] lstrpropPort = new int[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Sessions
        {
            get { return lstrpropSessions; }
            set { lstrpropSessions = value; }
        }
        int[] lstrpropSessions = new int[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public int[] Socket
        {
            get { return lstrpropSocket; }
            set { lstrpropSocket = value; }
        }
        int[] lstrpropSocket = new int[] { };

        /// <summary>
        /// Reaches the request through the integer overload as the enum members' numeric values.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("CONTROL")]
        public MQC.StartModeTypes[] StartMode
        {
            get { return lstrpropStartMode; }
            set { lstrpropStartMode = value; }
        }
        MQC.StartModeTypes[] lstrpropStartMode = new MQC.StartModeTypes[] { };

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Alias("TransactionProgram","TransactionProgramName")]
        public string[] TPName
        {
            get { return lstrpropTPName; }
            set { lstrpropTPName = value; }
        }
        string[] lstrpropTPName = new string[] { };

        /// <summary>
        /// Creates cmdlet process record handler: Creates a MQ object for the object provided.
        /// </summary>
        protected override void ProcessRecord()
        {
            List<MQQueueManager> selectedqManagers;
            // Both named cases yield a list; the default branch only catches a set name that no
            // attribute declares.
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
                    // ThrowTerminatingError throws, but the compiler cannot tell, so this return
                    // keeps selectedqManagers definitely assigned for the loops below.
                    return;
            }

            // Zero means no transport type was given. Without a model listener this is a
            // terminating error, because the transport type is always sent.
            if(TransportType == 0)
            {
                if (listenerTemplate != null)
                {
                    // The copied value stays in the field, so later pipeline records handled by
                    // the same cmdlet instance skip this branch.
                    lstrpropTransportType = listenerTemplate.TransportType;
                }
                else
                {
                    this.ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Missing required parameter: transport type"), "Unable to create listener", ErrorCategory.InvalidArgument, null));
                }
            }

            // One request is built per name and reused unchanged for every selected queue manager.
            foreach (string lstrLName in listenerNames)
            {
                // Create the PCF message for the Create command
                PCFMessage pcfRequest = new PCFMessage(MQC.MQCMD_CREATE_LISTENER);

                // The listener name and the transport type are in every request, whatever the
                // parameters or model hold.
                pcfRequest.AddParameter(MQC.MQCACH_LISTENER_NAME, lstrLName);
                // Sent as the enum's integer value, either from the parameter or as copied from
                // the model.
                pcfRequest.AddParameter(MQC.MQIACH_XMIT_PROTOCOL_TYPE, (int)lstrpropTransportType);

                // NUMBER SETTINGS
                AddListenerField(lstrpropAdapter, MQC.MQIACH_ADAPTER, pcfRequest);
                AddListenerField(lstrpropBacklog, MQC.MQIACH_BACKLOG, pcfRequest);
                AddListenerField(lstrpropCommands, MQC.MQIACH_COMMAND_COUNT, pcfRequest);
                // Overload resolution picks the string version for string arrays, so IPAddress,
                // Description, LocalName and TPName get the padded-list handling when several
                // values are given.
                AddListenerField(lstrpropIPAddress, MQC.MQCACH_IP_ADDRESS, pcfRequest);
                AddListenerField(lstrpropDescription, MQC.MQCACH_LISTENER_DESC, pcfRequest);
                AddListenerField(lstrpropLocalName, MQC.MQCACH_LOCAL_NAME, pcfRequest);
                AddListenerField(lstrpropNetbiosNames, MQC.MQIACH_NAME_COUNT, pcfRequest);
                AddListenerField(lstrpropPort, MQC.MQIACH_PORT, pcfRequest);
                AddListenerField(lstrpropSessions, MQC.MQIACH_SESSION_COUNT, pcfRequest);
                AddListenerField(lstrpropSocket, MQC.MQIACH_SOCKET, pcfRequest);
                // Casting through object reinterprets the enum array as int[], so the integer
                // overload sends the numeric values; when empty, the model's
                // MQIACH_LISTENER_CONTROL values are used instead.
                AddListenerField((int[])(object)lstrpropStartMode, MQC.MQIACH_LISTENER_CONTROL, pcfRequest);
                AddListenerField(lstrpropTPName, MQC.MQCACH_TP_NAME, pcfRequest);
                // MQIACF_REPLACE is added only when -Replace is given; without it nothing is sent for
                // that field.
                if (replace.ToBool())
                {
                    // The shared static array always has one element, so the model is never
                    // consulted and the field is added as a single value.
                    AddListenerField(setreplace, MQC.MQIACF_REPLACE, pcfRequest);
                }
                foreach (MQQueueManager qm in selectedqManagers)
                {
                    // With -WhatIf, ShouldProcess shows the first message and returns false, so
                    // nothing is sent; with -Confirm the user is prompted using the caption and
                    // the second message.
                    if (this.Forced(Force) || this.ShouldProcess("Create " + lstrLName + " on " + qm.Name.Trim(), "Creating " + lstrLName + " on " + qm.Name.Trim(), "Confirm creation of WebSphere MQ object"))
                    {
                        // A new agent for each queue manager; the finally block disconnects it
                        // whether Connect fails, Send fails or neither does.
                        PCFMessageAgent pcfagent = new PCFMessageAgent();

                        try
                        {

                            // PCFMessageAgent.Connect must be called to allow it for use
                            pcfagent.Connect(qm.GetConnection(this));

                            // Only PCFException is caught below; any other exception type still
                            // runs the finally block and then leaves ProcessRecord.
                            PCFMessage[] pcfResponse = pcfagent.Send(pcfRequest, true);
                            pcfResponse[0].GetParameters();

                        }
                        catch (PCFException pe)
                        {
                            // The error is non-terminating, so the next queue manager and the next
                            // listener name are still tried.
                            ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + pe.CompCode + ") due to reason code: " + pe.ReasonCode, pe), "Error creating listeners on " + qm.Name.Trim(), ErrorCategory.WriteError, null);
                            this.WriteError(er);
                        }
                        finally
                        {
                            // Disconnect from the queue manager
                            pcfagent.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a string listener field to the request, falling back to the model listener when no value was given.
        /// </summary>
        private void AddListenerField(string[] listenerproperty, int fieldid, PCFMessage pcfRequest)
        {
            // Model values are used only when the caller gave none, so a caller value always wins
            // over the model's.
            if (listenerproperty.Length == 0 && listenerTemplate != null)
            {
                this.WriteDebug("using template");
                listenerproperty = listenerTemplate.GetStrProperties(fieldid);
            }

            // A single value goes in as a plain string parameter, without padding.
            if (listenerproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, listenerproperty[0]);
            }
            else if (listenerproperty.Length > 1)
            {
                // String lists are padded to a common length rounded up to a multiple of four
                int strLength = 0;
                foreach (string lstrValue in listenerproperty)
                {
                    if (lstrValue.Length > strLength) strLength = lstrValue.Length;
                }
                // Rounds the longest length up and always adds room: a longest value of 5 gives
                // (1+1)*4 = 8, and a longest value of 8 gives (2+1)*4 = 12, so an exact multiple
                // of four still gains four more.
                strLength = (strLength / 4 + 1) * 4;
                this.WriteDebug("strlength = " + strLength);

                // Pads a copy, so the cmdlet's own parameter array and the model's returned array
                // stay as given for the next listener.
                listenerproperty = (string[])listenerproperty.Clone();
                for (int i = 0; i < listenerproperty.Length; i++)
                {
                    // PadRight adds trailing spaces up to strLength, so every entry in the list
                    // has the same length.
                    listenerproperty[i] = listenerproperty[i].PadRight(strLength);
                }
                // Sent as a string list of equal-length entries.
                pcfRequest.AddParameter(fieldid, listenerproperty);
            }
            else
            {
                // No value given and no model value: the field is left out of the request.
                this.WriteDebug("no values to modify");
            }
        }

        /// <summary>
        /// Adds an integer listener field to the request, falling back to the model listener when no value was given.
        /// </summary>
        private void AddListenerField(int[] listenerproperty, int fieldid, PCFMessage pcfRequest)
        {
            // Same fallback rule as the string overload: the model is read only when the caller
            // gave nothing.
            if (listenerproperty.Length == 0 && listenerTemplate != null)
            {
                this.WriteDebug("using template");
                listenerproperty = listenerTemplate.GetIntProperties(fieldid);
            }

            if (listenerproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, listenerproperty[0]);
            }
            else if (listenerproperty.Length > 1)
            {
                // Integer lists need no padding and go in as given.
                pcfRequest.AddParameter(fieldid, listenerproperty);
            }
            else
            {
                this.WriteDebug("no values to modify");
            }
        }
    }
}
