/*
 * PowerShell cmdlet that changes the description or the name list of MQ namelists and can pass the
 * updated objects on. For each namelist, ProcessRecord tries the description and then the names.
 * ModifyNamelistField asks for confirmation through ShouldProcess unless Forced(force) is true.
 * SendPCFModifyCommand then builds an MQCMD_CHANGE_NAMELIST request and sends it over a PCF agent
 * opened on the namelist's own queue manager. Only when the queue manager accepts the change is
 * the matching property on the local object updated; a rejected change becomes a non-terminating
 * error and the loop moves on.
 */
using IBM.WMQ;
using IBM.WMQ.PCF;
using System.Management.Automation;
using System;

namespace WebSphereMQ
{
    /// <summary>
    /// Set properties of namelist objects
    /// </summary>
    [Cmdlet(VerbsCommon.Set, "WMQNamelist", SupportsShouldProcess = true)]
    public class SetWMQNamelist : PSCmdlet
    {
        /// <summary>
        /// Starts empty, so the loop does nothing if nothing was bound; the attribute forbids
        /// binding null or an empty array.
        /// </summary>
        private MQNamelist[] namelistObjects = new MQNamelist[0];
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQNamelist[] Namelist
        {
            get { return namelistObjects; }
            set { namelistObjects = value; }
        }

        /// <summary>
        /// When set, each namelist is written to the pipeline after its changes, whether or not any
        /// change was made.
        /// </summary>
        SwitchParameter passThru = false;
        [Parameter]
        public SwitchParameter PassThru
        {
            get { return passThru; }
            set { passThru = value; }
        }

        /// <summary>
        /// Passed to Forced; when that returns true, changes are sent without the ShouldProcess
        /// confirmation.
        /// </summary>
        SwitchParameter force = false;
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        //
        // Namelist Property modification parameters
        //
        //
        String[] nlistpropDescription = new String[0];
        /// <summary>
        /// Several values are allowed. With more than one, the whole array is sent as a list, while
        /// the local Description takes only the first.
        /// </summary>
        [Alias("DESCR", "NamelistDesc", "NamelistDescription")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] Description
        {
            get { return nlistpropDescription; }
            set { nlistpropDescription = value; }
        }

        String[] nlistpropNames = new String[0];
        /// <summary>
        /// The namelist's new members; an empty array leaves the names untouched.
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        public String[] Names
        {
            get { return nlistpropNames; }
            set { nlistpropNames = value; }
        }

        protected override void ProcessRecord()
        {
            foreach (MQNamelist MyNamelist in namelistObjects)
            {
                
                // Description and names are handled separately, so declining or failing one does
                // not stop the other.
                WriteDebug("Modifying " + MyNamelist.Name + " on " + MyNamelist.QueueManager.Name.Trim());

                //
                // String property changes
                //
                if (ModifyNamelistField(nlistpropDescription, MyNamelist, CMQC.MQCA_NAMELIST_DESC))
                {
                    // The local object is updated only when the change was made, that is when it
                    // was confirmed or forced and the queue manager took it.
                    MyNamelist.Description = nlistpropDescription[0];
                }

                if (ModifyNamelistField(nlistpropNames, MyNamelist, CMQC.MQCA_NAMES))
                {
                    // The stored array is the one the user gave, without the blank padding added
                    // when the request was built.
                    MyNamelist.Names = nlistpropNames;
                }

                //
                // return this object to the user (if that's what is wanted)
                if (passThru.ToBool())
                {
                    this.WriteObject(MyNamelist);
                }
            }
        }

        #region PCF Methods

        #region PCFModify

        /// <summary>
        /// Send a PCF command to modify a parameter of one namelist
        /// </summary>
        /// <param name="id">The PCF Selector to modify</param>
        /// <param name="newval">The new value to set</param>
        /// <param name="objname">The name of the object to modify</param>
        /// <param name="hostqmgr">The QueueManager which will be connected to for the PCf command</param>
        private bool SendPCFModifyCommand(int id, string newval, string objname, MQQueueManager hostqmgr)
        {
            // Each overload builds the request with the matching AddParameter form and shares one
            // sender, so the result is true only if the queue manager answered.
            PCFMessage pcfrequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfrequest, hostqmgr);
        }

        private bool SendPCFModifyCommand(int id, string[] newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfrequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfrequest, hostqmgr);
        }

        private bool SendPCFModifyCommand(int id, int newval, string objname, MQQueueManager hostqmgr)
        {
            PCFMessage pcfrequest = BuildPCFRequest(id, newval, objname);
            return SendPCFRequest(pcfrequest, hostqmgr);
        }

        /// <summary>
        /// Connects over the cmdlet's connection to hostqmgr, sends the request and waits for the
        /// reply. A PCFException, whether from connecting or from the command, becomes a
        /// non-terminating error showing its completion and reason codes. False is then returned,
        /// so the caller leaves the local object unchanged; other exception types propagate. The
        /// agent is disconnected on every path.
        /// </summary>
        private bool SendPCFRequest(PCFMessage pcfRequest, MQQueueManager hostqmgr)
        {
            PCFMessageAgent agent = new PCFMessageAgent();
            try
            {
                agent.Connect(hostqmgr.GetConnection(this));
                PCFMessage[] pcfresponse = agent.Send(pcfRequest, true);

                //
                // verify we actually got a response?
                pcfresponse[0].GetParameters();
                return true;

            }
            catch (PCFException mqex)
            {
                ErrorRecord er = new ErrorRecord(new RuntimeException("Failed (" + mqex.CompCode + ") due to reason code: " + mqex.ReasonCode, mqex), "Error accessing namelists", ErrorCategory.NotSpecified, null);
                WriteError(er);
                return false;
            }
            finally
            {
                agent.Disconnect();
            }
        }

        /// <summary>
        /// Every request names the namelist to change and then carries one attribute, so each call
        /// alters a single field.
        /// </summary>
        private PCFMessage BuildPCFRequest(int id, int newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CHANGE_NAMELIST);
            pcfRequest.AddParameter(CMQC.MQCA_NAMELIST_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        private PCFMessage BuildPCFRequest(int id, string newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CHANGE_NAMELIST);
            pcfRequest.AddParameter(CMQC.MQCA_NAMELIST_NAME, objname);
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        private PCFMessage BuildPCFRequest(int id, string[] newval, string objname)
        {
            PCFMessage pcfRequest = new PCFMessage(CMQCFC.MQCMD_CHANGE_NAMELIST);
            pcfRequest.AddParameter(CMQC.MQCA_NAMELIST_NAME, objname);
            // Finds the longest name so that one element length can be chosen for the whole list.
            int maxlen = 0;
            foreach (string name in newval)
            {
                if (name.Length > maxlen)
                    maxlen = name.Length;
            }
            // Rounds up to the next multiple of four strictly above the longest name. A longest of
            // 6 gives (6/4+1)*4 = 8, and a longest of 8 gives 12, so there is always at least one
            // trailing blank. An empty array gives 4.
            maxlen = ((maxlen / 4 + 1) * 4);
            // This pads a copy, not the caller's array.
            newval = (string[])newval.Clone();
            for (int i = 0; i < newval.Length; i++)
            {
                // PadRight adds spaces so that every element ends up exactly maxlen long.
                newval[i] = newval[i].PadRight(maxlen);
            }
            pcfRequest.AddParameter(id, newval);
            return pcfRequest;
        }

        #endregion PCFModify

        #endregion PCF Methods


        #region Modify Methods

        /// <summary>
        /// Integer form of the check-and-send step: only the first value is sent. It returns false
        /// when the array is empty, the user declines, WhatIf is in effect, or sending fails.
        /// </summary>
        private bool ModifyNamelistField(int[] namelistproperty, MQNamelist namelistobject, int fieldid)
        {
            if (namelistproperty.Length > 0)
            {
                WriteDebug("have at least one property to modify");
                if ((!this.Forced(force)))
                {
                    if (ShouldProcess("Modify " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0],
                                        "Modifying " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0],
                                        "Confirm change to WebSphere MQ object"))
                    {
                        return SendPCFModifyCommand(fieldid, namelistproperty[0], namelistobject.Name, namelistobject.QueueManager);
                    }
                }
                else
                {
                    return SendPCFModifyCommand(fieldid, namelistproperty[0], namelistobject.Name, namelistobject.QueueManager);
                }
            }
            else
            {
                WriteDebug("no values to modify");
            }
            return false;
        }

        private bool ModifyNamelistField(String[] namelistproperty, MQNamelist namelistobject, int fieldid)
        {
            // With exactly one value, the string overload sends it as a single string, except
            // for the names, which always go as a list. With more than one, the whole array is
            // sent as a list. With none, nothing is sent and false is returned.
            if (namelistproperty.Length == 1 && fieldid != CMQC.MQCA_NAMES)
            {
                WriteDebug("have at least one property to modify");
                if ((!this.Forced(force)))
                {
                    // The first text is shown for WhatIf and verbose output, the second in the
                    // confirmation prompt, under the caption given last.
                    if (ShouldProcess("Modify " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0],
                                        "Modifying " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0],
                                        "Confirm change to WebSphere MQ object"))
                    {
                        return SendPCFModifyCommand(fieldid, namelistproperty[0], namelistobject.Name, namelistobject.QueueManager);
                    }
                }
                else
                {
                    return SendPCFModifyCommand(fieldid, namelistproperty[0], namelistobject.Name, namelistobject.QueueManager);
                }
            }
            else if (namelistproperty.Length > 0)
            {
                // A single value for the names field also lands here, because the first branch
                // excludes that field. The prompt shows only the first value, followed by an
                // ellipsis.
                WriteDebug("have multiple properties to modify");
                if ((!this.Forced(force)))
                {
                    if (ShouldProcess("Modify " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0] + " ...",
                                        "Modifying " + MQNamelist.GetPropertyDescription(fieldid) + " of " + namelistobject.Name + " on " + namelistobject.QueueManager.Name.Trim() + " to " + namelistproperty[0] + " ...",
                                        "Confirm change to WebSphere MQ object"))
                    {
                        return SendPCFModifyCommand(fieldid, namelistproperty, namelistobject.Name, namelistobject.QueueManager);
                    }
                }
                else
                {
                    return SendPCFModifyCommand(fieldid, namelistproperty, namelistobject.Name, namelistobject.QueueManager);
                }
            }
            else
            {
                WriteDebug("no values to modify");
            }
            // Reached when nothing was given, the user declined, or WhatIf was in effect, so the
            // caller skips updating the local object.
            return false;
        }


        #endregion Modify Methods
    }
}
