/*
 * Creates namelists on one or more queue managers through PCF. For each pipeline record,
 * ProcessRecord picks the target queue managers from the bound parameter set. It then builds one
 * create request per namelist name from the description, the object names and the replace switch,
 * and AddNamelistField fills any empty value from the Like template. Each request is sent on a
 * fresh agent connection to every target queue manager that passes confirmation. A PCF failure on
 * one queue manager is reported as a non-terminating error and the others still run.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    #region Cmdlet

    /// <summary>
    /// Create a WebSphere MQ namelist object.
    /// </summary>
    [Cmdlet(VerbsCommon.New, "WMQNamelist", SupportsShouldProcess=true, DefaultParameterSetName="GetQmgr")]
    public class NewWMQNamelist : PSCmdlet
    {
        /// <summary>
        /// Bound from the mandatory Name parameter; each entry becomes its own create request in
        /// ProcessRecord.
        /// </summary>
        private string[] namelistNames = new string[0];
        /// <summary>
        /// <para type="description">The name of the namelist to create.</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                    ValueFromPipelineByPropertyName=true,
                    Position=0, Mandatory=true)]
        [Parameter(ParameterSetName="Default")]
        [Parameter(ParameterSetName="GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Alias("NamelistName")]
        public string[] Name {
            get {
                return namelistNames;
            }
            set {
                namelistNames = value;
            }
        }

        /// <summary>
        /// Targets used only in the Default parameter set, where they are copied into a list as
        /// given.
        /// </summary>
        private MQQueueManager[] queueManagers = new MQQueueManager[0];

        /// <summary>
        /// <para type="description">The queue manager to create the namelist on.</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                   ParameterSetName="Default",
                   ValueFromPipelineByPropertyName=true,
                   Position=1, Mandatory=false)]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr {
            get {
                return queueManagers;
            }
            set {
                queueManagers = value;
            }
        }

        /// <summary>
        /// Names resolved to queue managers in the GetQmgr parameter set, which is the cmdlet's
        /// default set; stays "*" unless QmgrName is bound.
        /// </summary>
        private string[] queueManagerNames = { "*" };
        /// <summary>
        /// <para type="description">The name of the queue manager to create the namelist on. Default is "*" (all queue managers)</para>
        /// </summary>
        [Parameter(ValueFromPipeline=true,
                   ParameterSetName="GetQmgr",
                   ValueFromPipelineByPropertyName=true,
                   Position=1, Mandatory=false)]
        [ValidateNotNullOrEmpty]
        [Alias("QueueManagerName")]
        public string[] QmgrName {
            get {
                return queueManagerNames;
            }
            set {
                queueManagerNames = value;
            }
        }

        /// <summary>
        /// When set, supplies the description or the names for any of those parameters left empty,
        /// looked up through GetStrProperties by PCF field identifier.
        /// </summary>
        private MQNamelist namelistTemplate;
        /// <summary>
        /// <para type="description">The namelist to use as a template. Properties that are specified will override properties from the template</para>
        /// </summary>
        [Parameter(ParameterSetName="Default")]
        [Parameter(ParameterSetName="GetQmgr")]
        [Parameter(Mandatory=false)]
        [ValidateNotNullOrEmpty]
        [Alias("Model", "NamelistModel")]
        public MQNamelist Like {
            get {
                return namelistTemplate;
            }
            set {
                namelistTemplate = value;
            }
        }

        private SwitchParameter force = false;
        /// <summary>
        /// <para type="description">Force the action without asking for confirmation if ShouldProcess is true.</para>
        /// </summary>
        [Parameter()]
        public SwitchParameter Force {
            get {
                return force;
            }
            set {
                force = value;
            }
        }

        /// <summary>
        /// Read only as a flag; when set, the shared replace value is appended to every request.
        /// </summary>
        private SwitchParameter replace = false;
        /// <summary>
        /// <para type="description">Replace the namelist if it already exists.</para>
        /// </summary>
        [Parameter()]
        public SwitchParameter Replace {
            get {
                return replace;
            }
            set {
                replace = value;
            }
        }

        /// <summary>
        /// An empty array means the description was not given, so AddNamelistField falls back to
        /// the template or leaves the field out.
        /// </summary>
        private string[] nlistpropDescription = new string[0];
        /// <summary>
        /// <para type="description">Namelist description.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        [Alias("DESCR","NamelistDesc","NamelistDescription")]
        public string[] Description {
            get {
                return nlistpropDescription;
            }
            set {
                nlistpropDescription = value;
            }
        }

        /// <summary>
        /// The member object names; when non-empty they are padded to a common width and always
        /// sent as a string list.
        /// </summary>
        private string[] nlistpropNames = new string[0];
        /// <summary>
        /// <para type="description">List of WebSphere MQ object names.</para>
        /// </summary>
        [Parameter(Mandatory=false, ValueFromPipelineByPropertyName=false,
                    ValueFromPipeline=false)]
        public string[] Names {
            get {
                return nlistpropNames;
            }
            set {
                nlistpropNames = value;
            }
        }

        /// <summary>
        /// The replace value sent as an integer. Because it has exactly one element,
        /// AddNamelistField sends it as one integer, and because it is never empty the template is
        /// never consulted for it.
        /// </summary>
        private static int[] setreplace = { CMQCFC.MQRP_YES };

        /// <summary>
        /// <para type="description">The main processing method executed for each input queue manager.</para>
        /// </summary>
        protected override void ProcessRecord ()
        {
            // Rebuilt on every call, so each pipeline record resolves its own targets.
            List<MQQueueManager> queueManagers;

            switch (ParameterSetName) {
                case "Default":
                  // Copies the bound array so the loop below works on a list in both parameter
                  // sets.
                  queueManagers = new List<MQQueueManager>(this.queueManagers);
                  break;
                case "GetQmgr":
                  queueManagers = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                  break;
                default:
                  ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                  // Unreached once ThrowTerminatingError throws, yet needed so the compiler sees
                  // queueManagers assigned on every path that reaches the loops.
                  return;
            }

            // One request per namelist name, built once and then reused unchanged for every target
            // queue manager.
            foreach (string namelistName in namelistNames) {
                /* Create PCF message to send */
                PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CREATE_NAMELIST);
                // The name goes in first; the optional fields follow only if the parameters or the
                // template supply a value.
                pcfRequest.AddParameter(CMQC.MQCA_NAMELIST_NAME, namelistName);
                AddNamelistField(nlistpropDescription, CMQC.MQCA_NAMELIST_DESC, pcfRequest);
                AddNamelistField(nlistpropNames, CMQC.MQCA_NAMES, pcfRequest);
                // Replace is added after the other fields and only when the switch is set; without
                // it the request carries no replace value.
                if (replace.ToBool()) {
                  AddNamelistField(setreplace, CMQCFC.MQIACF_REPLACE, pcfRequest);
                }

                /* Send to queue manager(s) */
                foreach (MQQueueManager queueManager in queueManagers) {
                    // -Force skips the prompt for every pair; -WhatIf still only previews.
                    if (this.Forced(Force) || this.ShouldProcess("Create " + namelistName + " on " + queueManager.Name.Trim(),
                                                "Creating " + namelistName + " on " + queueManager.Name.Trim(),
                                                "Confirm creation of WebSphere MQ object")) {
                        /* create the namelist */
                        PCFMessageAgent agent = new PCFMessageAgent();
                        // Only written in the try block; the first response is read for its
                        // parameters and nothing else is kept.
                        PCFMessage[] responses = null;
                        try {
                            // A new agent and connection are made for each namelist and queue
                            // manager pair.
                            agent.Connect(queueManager.GetConnection(this));
                            responses = agent.Send(pcfRequest, true);
                            responses[0].GetParameters();
                        }
                        catch (IBM.WMQ.PCF.PCFException ex) {
                            // Wraps the PCF failure with its completion and reason codes so the
                            // user sees which queue manager failed, and keeps the original as the
                            // inner exception.
                            ErrorRecord errorRecord = new ErrorRecord(
                                new System.Management.Automation.RuntimeException("Failed (" +
                                                                                    ex.CompCode + ") due to reason code: " +
                                                                                    ex.ReasonCode, ex),
                                                                                    "Error creating namelists on " + queueManager.Name.Trim(),
                                                                                    ErrorCategory.InvalidOperation,
                                                                                    null);
                            WriteError(errorRecord);
                            // Moves on to the next queue manager after the finally block has
                            // disconnected; exceptions other than PCFException are not caught here
                            // and end ProcessRecord.
                            continue;
                        }
                        finally {
                            // Runs on success, on a caught PCF failure and on any other exception,
                            // so each agent is disconnected whether or not the send worked.
                            agent.Disconnect();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <para type="description">Utility method to add a string namelist property to the PCF request.</para>
        /// </summary>
        private void AddNamelistField(string[] namelistproperty, int fieldid, PCFMessage pcfRequest)
        {
          // An empty parameter array counts as not given, and only then is the template asked for
          // the same field. If no template is set, the empty array stays and nothing is added.
          if (namelistproperty.Length == 0 && namelistTemplate != null) {
            WriteDebug("using template");
            namelistproperty = namelistTemplate.GetStrProperties(fieldid);
          }

          // The names always go as a list, even a list of one.
          if (namelistproperty.Length == 1 && fieldid != CMQC.MQCA_NAMES) {
            // A single description is sent as a plain string parameter.
            pcfRequest.AddParameter(fieldid, namelistproperty[0]);
          } else if (namelistproperty.Length > 0) {
            // Finds the longest value so every entry can be padded to one width. For names of 3,
            // 10 and 7 characters the longest is 10, and the rounding below gives (10/4 + 1) * 4 =
            // 12. A longest of 8 also gives 12, since a full 4 is added even on an exact multiple.
            int strlength = 0;
            foreach(string s in namelistproperty) {
              if (s.Length > strlength) { strlength = s.Length; }
            }
            // Round up to word boundaries
            strlength = ((strlength/4) + 1) * 4;
            WriteDebug("strlength = " + strlength);
            // A copy is padded, so the array that was passed in stays as given.
            namelistproperty = (string[])namelistproperty.Clone();
            for(int i = 0; i < namelistproperty.Length; i++) {
              namelistproperty[i] = namelistproperty[i].PadRight(strlength);
            }
            // The padded copy goes as a string list parameter, whatever the number of entries.
            pcfRequest.AddParameter(fieldid, namelistproperty);
          } else {
            // Reached when neither the parameter nor the template gives values; the field is left
            // out of the request.
            WriteDebug("no values to modify");
          }
        }

        /// <summary>
        /// Integer counterpart, used here only for the replace value; it applies the same
        /// empty-means-template rule through GetIntProperties.
        /// </summary>
        private void AddNamelistField(int[] namelistproperty, int fieldid, PCFMessage pcfRequest)
        {
            if (namelistproperty.Length == 0 && namelistTemplate != null) {
              WriteDebug("using template");
              namelistproperty = namelistTemplate.GetIntProperties(fieldid);
            }

            // One value goes as a single integer, two or more as an integer list, and none adds no
            // field.
            if (namelistproperty.Length == 1) {
              pcfRequest.AddParameter(fieldid, namelistproperty[0]);
            } else if (namelistproperty.Length > 1) {
              pcfRequest.AddParameter(fieldid, namelistproperty);
            } else {
              WriteDebug("no values to modify");
            }
        }
    }

    #endregion Cmdlet
}
