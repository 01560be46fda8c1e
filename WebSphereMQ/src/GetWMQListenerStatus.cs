/*
 * Implements a PowerShell cmdlet that returns listener status objects from WebSphere MQ. In the
 * Objects parameter set, each given listener is resolved directly on its own queue manager. In the
 * other sets, a list of queue managers is formed, either as given or by matching names. Each of
 * those queue managers is asked for its listener names, which are then filtered against the Name
 * wildcards. Each status object is built by MQListenerStatusBuilder.CreateListenerStatus;
 * MQException reason codes listed in IgnoreErrors go only to the debug stream, and other codes
 * become non-terminating errors.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet(VerbsCommon.Get, WebSphereMQ.Noun.WMQListenerStatus, DefaultParameterSetName = "GetQmgr")]
    public class GetWMQListenerStatus : PSCmdlet
    {
        /// <summary>
        /// Defaults to a single "*", so with no -Name every listener name on each searched queue
        /// manager matches; in the Objects set these patterns are not consulted at all.
        /// </summary>
        private string[] listenerStatusNames = { "*" };
        [ValidateNotNullOrEmpty()]
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(Position = 0, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Parameter(ParameterSetName = "Default")]
        [Alias("ListenerStatusName")]
        public string[] Name
        {
            get { return listenerStatusNames; }
            set
            {
                listenerStatusNames = value;
            }
        }

        /// <summary>
        /// Used only when ParameterSetName is Objects; each element supplies both the listener name
        /// and the queue manager it lives on, so no name search is done.
        /// </summary>
        private MQListener[] listenerObjects = new MQListener[0];
        [ValidateNotNullOrEmpty()]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "Objects")]
        public MQListener[] Listener
        {
            get { return listenerObjects; }
            set
            {
                listenerObjects = value;
            }
        }

        /// <summary>
        /// Queue manager connections supplied directly; in the Default set they are searched as
        /// given and in the same order.
        /// </summary>
        private MQQueueManager[] queueManagers = new MQQueueManager[0];
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "Default")]
        [Alias("QueueManager")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set
            {
                queueManagers = value;
            }
        }

        /// <summary>
        /// The patterns handed to GetWMQQueueManager.GetMatchingQmgrsByName in the GetQmgr set; the
        /// default "*" is passed when no -QmgrName is given.
        /// </summary>
        private string[] queueManagerNames = new string[] { "*" };
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "GetQmgr")]
        [Alias("QueueManagerName")]
        public string[] QmgrName
        {
            get { return queueManagerNames; }
            set
            {
                queueManagerNames = value;
            }
        }

        // IF an exception is returned from WMQ, then indicate that the listener may not exist
        // by default, permit reason code: 2085 "Unknown object name"
        private int[] errorsToIgnore = new int[] { MQC.MQRC_UNKNOWN_OBJECT_NAME };
        /// <summary>
        /// Passing an array replaces the default list rather than adding to it, so a caller who
        /// still wants the unknown-object code skipped must include it; a reason code found here is
        /// written only with WriteDebug.
        /// </summary>
        [ValidateNotNullOrEmpty()]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "Default")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "GetQmgr")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "Objects")]
        public int[] IgnoreErrors
        {
            get { return errorsToIgnore; }
            set
            {
                errorsToIgnore = value;
            }
        }

        // Build = find all WMQ listener statuses matching any parameters specified
        protected override void ProcessRecord()
        {
            List<MQListenerStatus> intermediateResults;
            // Stays empty in the Objects set, because that case leaves it untouched and its branch
            // below never reads it.
            List<MQQueueManager> qmgrsToBeSearched = new List<MQQueueManager>();
            MQListenerStatus newResult;

            // Chooses where the queue managers come from; any set name other than the three
            // declared ones ends the cmdlet with a terminating error.
            switch (this.ParameterSetName)
            {
                case "Objects":
                    break;
                case "Default":
                    qmgrsToBeSearched = new List<MQQueueManager>(this.queueManagers);
                    break;
                case "GetQmgr":
                    qmgrsToBeSearched = GetWMQQueueManager.GetMatchingQmgrsByName(this, queueManagerNames);
                    break;
                default:
                    ThrowTerminatingError(new ErrorRecord(new System.ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.InvalidOperation, null));
                    break;
            }

            // Objects input is handled listener by listener, each inside its own try, so one
            // failing listener does not stop the rest.
            if (this.ParameterSetName.Equals("Objects"))
            {
                foreach (MQListener thisListener in listenerObjects)
                {
                    try
                    {
                        newResult = MQListenerStatusBuilder.CreateListenerStatus(this, thisListener.Name, thisListener.QueueManager);
                        WriteObject(newResult);
                    }
                    catch (MQException mqex)
                    {
                        // IndexOf returns -1 when the reason code is absent from IgnoreErrors, and
                        // only then is a non-terminating error written; under the default list the
                        // unknown-object code lands on the debug stream instead.
                        if (Array.IndexOf<int>(errorsToIgnore, mqex.ReasonCode) == -1)
                        {
                            WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqex.ReasonCode + " accessing " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim(), mqex), "Error accessing listener statuses", System.Management.Automation.ErrorCategory.ObjectNotFound, null));
                        }
                        else
                        {
                            WriteDebug("WMQ Error " + mqex.ReasonCode + " accessing " + thisListener.Name + " on " + thisListener.QueueManager.Name.Trim());
                        }
                    }
                }
            }
            else
            {
                // All results for one queue manager are collected before any are written, so
                // output arrives grouped by queue manager in the order of qmgrsToBeSearched.
                foreach (MQQueueManager thisQmgr in qmgrsToBeSearched)
                {
                    intermediateResults = GetMatchingListenerStatusesByName(thisQmgr);
                    foreach (MQListenerStatus thisResult in intermediateResults)
                    {
                        WriteObject(thisResult);
                    }
                }
            }
        }


        /// <remarks>
        /// This method queries the information about matching listener statuses from IBM MQ
        /// and returns the result set as an MQListenerStatus list.
        /// </remarks>
        private List<MQListenerStatus> GetMatchingListenerStatusesByName(MQQueueManager qmgr)
        {
            List<MQListenerStatus> results = new List<MQListenerStatus>();

            MQListenerStatus newResult;
            // Listener names are fetched once per queue manager and then tested against every
            // pattern; if the fetch fails the array is empty and an empty list is returned.
            string[] dynamicNames = GetListenerStatusNames(qmgr);
            WildcardOptions wo;
            WildcardPattern wp;
            foreach (string thisName in listenerStatusNames)
            {
                wo = WildcardOptions.IgnoreCase;
                // Patterns are trimmed and matched case-insensitively, so " lis* " matches
                // "LISTENER.TCP"; a name that matches two patterns, as with -Name L*,*TCP, is
                // built and added twice.
                wp = new WildcardPattern(thisName.Trim(), wo);
                foreach (string thatName in dynamicNames)
                {
                    if (!wp.IsMatch(thatName.Trim()))
                    {
                        this.WriteDebug("WILDCARD (for " + thisName.Trim() + ") DOES NOT MATCH LISTENER_STATUS (" + thatName.Trim() + ")");
                    }
                    else
                    {
                        try
                        {
                            // Each matching name has its own try, so an MQException for one
                            // listener is reported and the loop goes on to the next name.
                            newResult = MQListenerStatusBuilder.CreateListenerStatus(this, thatName.Trim(), qmgr);
                            results.Add(newResult);
                        }
                        catch (MQException mqex)
                        {
                            if (Array.IndexOf<int>(errorsToIgnore, mqex.ReasonCode) == -1)
                            {
                                WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + mqex.ReasonCode + " accessing " + thatName.Trim() + " on " + qmgr.Name.Trim(), mqex), "Error accessing listener statuses", System.Management.Automation.ErrorCategory.ObjectNotFound, null));
                            }
                            else
                            {
                                WriteDebug("WMQ Error " + mqex.ReasonCode + " accessing " + thatName.Trim() + " on " + qmgr.Name.Trim());
                            }
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the trimmed names of every listener on qmgr, found by a PCF inquire that uses
        /// the name "*" and asks only for the name attribute; on a PCFException it writes an error
        /// instead.
        /// </summary>
        private string[] GetListenerStatusNames(MQQueueManager qmgr)
        {
            List<String> statusessFound = new List<string>();

            PCFMessageAgent inquiryAgent;
            PCFMessage showListenerStatusCommand;
            PCFMessage[] response;
            ErrorRecord errRecord;
            try
            {
                inquiryAgent = new PCFMessageAgent();
                inquiryAgent.Connect(qmgr.GetConnection(this));
                showListenerStatusCommand = new PCFMessage(MQC.MQCMD_INQUIRE_LISTENER);
                showListenerStatusCommand.AddParameter(MQC.MQCACH_LISTENER_NAME, "*");
                showListenerStatusCommand.AddParameter(MQC.MQIACF_LISTENER_ATTRS, new int[] { MQC.MQCACH_LISTENER_NAME });
                // Disconnect sits in finally so the agent is released even when Send throws, while
                // the PCFException still reaches the outer catch.
                try { response = inquiryAgent.Send(showListenerStatusCommand); }
                finally { inquiryAgent.Disconnect(); }
                foreach (PCFMessage PCFresult in response)
                {
                    // Trim removes any blank padding around the returned name before it is
                    // compared with the patterns.
                    statusessFound.Add(PCFresult.GetStringParameterValue(MQC.MQCACH_LISTENER_NAME).Trim());
                }
            }
            catch (PCFException pcfe)
            {
                errRecord = new ErrorRecord(
                            new RuntimeException("Failed (" + pcfe.CompCode + ") due to reason code: " + pcfe.ReasonCode, pcfe),
                            "Error accessing listeners on " + qmgr.Name.Trim(),
                            ErrorCategory.WriteError,
                            null);
                WriteError(errRecord);
                // An empty array rather than null lets the caller's foreach simply run zero times
                // for this queue manager.
                return new string[] { };
            }
            return statusessFound.ToArray();
        }
    }
}
