/*
 * Provides a PowerShell cmdlet that creates process definitions on queue managers by sending a PCF
 * create-process command. Target queue managers come from supplied objects or from names resolved
 * by GetWMQQueueManager.GetMatchingQmgrsByName, depending on the parameter set. For each process
 * name it builds one request. Each attribute is filled from its parameter or, when that parameter
 * is empty, from the Like template. The replace flag is added when Replace is set, and the request
 * is sent to every target after confirmation. A PCF failure on one queue manager is written as a
 * non-terminating error, and the remaining queue managers and names are still processed.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;
using System.Management.Automation.Host;

namespace WebSphereMQ
{
    [Cmdlet(VerbsCommon.New, "WMQProcess", SupportsShouldProcess = true, DefaultParameterSetName="GetQmgr")]

    /// <summary>Create a WebSphere MQ Processs on the selected queue managers.</summary>
    public class NewWMQProcess : PSCmdlet
    {
        private String[] processNames = new string[] { };
        private MQQueueManager[] queueManagers = new MQQueueManager[] { };
        /// <summary>
        /// Used by the "GetQmgr" parameter set when no names are bound; the value is passed
        /// unchanged to GetMatchingQmgrsByName.
        /// </summary>
        private String[] queueManagerNames = new string[] { "*" };
        private SwitchParameter force = new SwitchParameter(false);
        private SwitchParameter replace = new SwitchParameter(false);



        /// <summary>
        /// Every attribute array starts empty; empty means take the value from the template if
        /// there is one, otherwise leave the attribute out of the request.
        /// </summary>
        private String[] procpropApplId = new String[] { };
        private MQC.ApplicationTypeTypes[] procpropApplType = new MQC.ApplicationTypeTypes[] { };
        private String[] procpropEnvData = new String[] { };
        private String[] procpropDescription = new String[] { };
        private String[] procpropUserData = new String[] { };

        /// <summary>
        /// A single MQRP_YES value, so the integer AddProcessField adds it as one integer parameter
        /// rather than a list.
        /// </summary>
        private static int[] setreplace = new int[] { MQC.MQRP_YES };

        /// <summary>
        /// Set through Like and read only by AddProcessField when an attribute array is empty;
        /// explicit values always take precedence.
        /// </summary>
        private MQProcess processTemplate;

        [Parameter(Position = 0, Mandatory = true, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [ParameterAttribute(ParameterSetName = "Default")]
        [ParameterAttribute(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("ProcessName")]
        public String[] Name
        {
            get { return processNames; }
            set { processNames = value; }
        }

        [Parameter(Position = 1, Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "Default")]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }

        [Parameter(Position = 1, Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true, ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManagerName")]
        public String[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }

        [Parameter(Mandatory = false)]
        [Parameter(ParameterSetName = "Default")]
        [Parameter(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("ProcessModel", "Model")]
        public MQProcess Like
        {
            get { return processTemplate; }
            set { processTemplate = value; }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        [Parameter]
        public SwitchParameter Replace
        {
            get { return replace; }
            set { replace = value; }
        }


        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [Alias("APPLICID", "ApplicationId")]
        public String[] ApplId
        {
            get { return procpropApplId; }
            set { procpropApplId = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [Alias("ApplType")] //mqitype runmqsc
        public MQC.ApplicationTypeTypes[] ApplicationType
        {
            get { return procpropApplType; }
            set { procpropApplType = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [Alias("ENVRDATA")]
        public String[] EnvironmentData
        {
            get { return procpropEnvData; }
            set { procpropEnvData = value; }
        }
        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        [Alias("DESCR", "ProcessDesc", "ProcessDescription")]
        public String[] Description
        {
            get { return procpropDescription; }
            set { procpropDescription = value; }
        }

        [Parameter(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = false)]
        public String[] UserData
        {
            get { return procpropUserData; }
            set { procpropUserData = value; }
        }


        protected override void ProcessRecord()
        {

            List<MQQueueManager> validqmgrlist;

            // "Default" takes the bound MQQueueManager objects as they are, and "GetQmgr" resolves
            // names; any other set name ends the pipeline with a terminating error.
            switch (ParameterSetName)
            {
                case "Default": validqmgrlist = new List<MQQueueManager>(queueManagers);
                    break;
                case "GetQmgr": validqmgrlist = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                    break;
                default: ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    return;
            }

            foreach (String processName in processNames)
            {
                // One request per process name, built before the queue manager loop and sent
                // unchanged to every target.
                PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CREATE_PROCESS);
                pcfRequest.AddParameter(CMQC.MQCA_PROCESS_NAME, processName);

                AddProcessField(this.procpropApplId, CMQC.MQCA_APPL_ID, pcfRequest);
                // The enum array is reinterpreted as int[] through object, so the integer overload
                // is chosen and the values are sent as their numeric codes.
                AddProcessField((int[])(object)this.procpropApplType, CMQC.MQIA_APPL_TYPE, pcfRequest);
                AddProcessField(this.procpropEnvData, CMQC.MQCA_ENV_DATA, pcfRequest);
                AddProcessField(this.procpropDescription, CMQC.MQCA_PROCESS_DESC, pcfRequest);
                AddProcessField(this.procpropUserData, CMQC.MQCA_USER_DATA, pcfRequest);

                if (replace.ToBool())
                {
                    AddProcessField(setreplace, CMQCFC.MQIACF_REPLACE, pcfRequest);
                }


                foreach (MQQueueManager qmgr in validqmgrlist)
                {

                    // When Forced returns true, ShouldProcess is not called at all, so there is no
                    // prompt; otherwise -WhatIf and -Confirm decide whether this queue manager is
                    // touched.
                    if (this.Forced(Force) || ShouldProcess("Create " + processName + " on " + qmgr.Name.Trim(), 
                        "Creating " + processName + " on " + qmgr.Name.Trim(), 
                        "Confirm creation of WebSphere MQ object"))
                {
                    // A new agent per queue manager; the finally block disconnects it whether the
                    // send succeeds or throws.
                    PCFMessageAgent pcfAgent = new PCFMessageAgent();
                    try
                    {
                        pcfAgent.Connect(qmgr.GetConnection(this));
                        PCFMessage[] pcfResponse = pcfAgent.Send(pcfRequest, true);

                        pcfResponse[0].GetParameters();
                    }
                    catch (PCFException e)
                    {
                        // The completion and reason codes are put into the message, and the
                        // original PCFException is kept as the inner exception.
                        ErrorRecord mqcommsfailure = new
                            ErrorRecord(new RuntimeException("Failed (" + e.CompCode + ") due to reason code: " +
                                e.ReasonCode, e),
                            "Error creating processs on " + qmgr.Name.Trim(), ErrorCategory.FromStdErr, null);
                        WriteError(mqcommsfailure);
                    }
                    finally
                    {
                        pcfAgent.Disconnect();
                    }
                }
            }
        }
      }


        /// <summary>Apply the selected process property to the process.</summary>
        private void AddProcessField(String[] processproperty, int fieldid, PCFMessage pcfRequest)
        {
            // The template is consulted only when no explicit values were given; if it also yields
            // none, the attribute is skipped below.
            if (processproperty.Length == 0 && this.processTemplate != null)
            {
                WriteDebug("using template");
                processproperty = processTemplate.GetStrProperties(fieldid);
            }
            // One value is sent as a single string parameter, and several values are sent as a
            // string list.
            if (processproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, processproperty[0]);
            }
            else if (processproperty.Length > 1)
            {
                int length = 0;
                foreach (String str in processproperty)
                {
                    if (str.Length > length) length = str.Length;
                }

                // round up for strings to a four character increment (by definition of MQCFSL)
                length = (length / 4 + 1) * 4;
                WriteDebug("strlength = " + length);


                // Padding writes into a copy, so the caller's array, which can be the cmdlet's
                // own parameter array, stays as given for later records.
                processproperty = (string[])processproperty.Clone();
                // Every entry is padded to the same length, because the string list structure
                // holds one string length for all its entries.
                for (int i = 0; i < processproperty.Length; i++)
                {
                    processproperty[i] = processproperty[i].PadRight(length);
                }
                pcfRequest.AddParameter(fieldid, processproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }

        /// <summary>Apply the selected process property to the process.</summary>
        private void AddProcessField(int[] processproperty, int fieldid, PCFMessage pcfRequest)
        {
            // Same rule as the string overload: explicit values first, then the template; integer
            // lists need no padding.
            if (processproperty.Length == 0 && this.processTemplate != null)
            {
                WriteDebug("using template");
                processproperty = this.processTemplate.GetIntProperties(fieldid);
            }
            if (processproperty.Length == 1)
            {
                pcfRequest.AddParameter(fieldid, processproperty[0]);
            }
            else if (processproperty.Length > 1)
            {
                // Several integers are added as an integer list parameter under the same field id.
                pcfRequest.AddParameter(fieldid, processproperty);
            }
            else
            {
                WriteDebug("no values to modify");
            }
        }
    }
}
