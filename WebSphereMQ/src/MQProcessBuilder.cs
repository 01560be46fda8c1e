using System;
using System.Threading;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;


namespace WebSphereMQ
{
    /// <summary>
    /// Builds MQProcess objects from a single inquire-process PCF request.
    /// </summary>
    public class MQProcessBuilder
    {
        // all specified attributes retrieved
        static int[] ALL_ATTRS = { MQC.MQIACF_ALL };

        /*
         * Method: CreateProcess(
         *                       name,
         *                       host,
         *                      )
         * Purpose: This method queries the host for a particular process definition.
         * Side Effects: This method never alters environment state.
         * Preconditions: 
         *      name = Process Name defined on host
         *      host = Connected MQQueueManager
         * Postconditions:
         *      Method Result = New MQProcess
         *      DESIGN NOTE:
         *      Source State on Entry:
         *              host is an existing queue manager
         *              process (name) already exists and is configured
         * Design Notes:
         *      - Is designed to support the ease-of-use cmdlets
         */
        public static MQProcess CreateProcess(
                                            Cmdlet parent,
                                            // required:
                                            string name,
                                            MQQueueManager host)
        {
            // working variables
            // defaults for all objects
            string description = "";
            // MinValue marks "not yet set" so the date and time parameters can be combined in
            // either order.
            DateTime alterationTime = DateTime.MinValue;
            // object-specific properties
            string applId = "";
            MQC.ApplicationTypeTypes appType = default(MQC.ApplicationTypeTypes); // guess at a reasonable default value
            string envData = "";
            string userData = "";
            // loval variables
            // mapping for PCF return values
            MQC.QueueSharingGroupDispositionTypes queueShareGroupDisp = MQC.QueueSharingGroupDispositionTypes.Qmgr;

            // Create the PCF agent
            PCFMessageAgent pcfMsgAgent = new PCFMessageAgent();
            // connect to the specified queue manager
            pcfMsgAgent.Connect(host.GetConnection(parent));

            // Build the request
            PCFMessage inquireCmdsRequest = new PCFMessage(MQC.MQCMD_INQUIRE_PROCESS);
            // A name that matches no process makes Send throw, so callers see an exception rather
            // than an empty result.
            inquireCmdsRequest.AddParameter(MQC.MQCA_PROCESS_NAME, name);
            inquireCmdsRequest.AddParameter(MQC.MQIACF_PROCESS_ATTRS, ALL_ATTRS);

            // Send the request
            PCFMessage[] inquireCmdsResponse;
            try { inquireCmdsResponse = pcfMsgAgent.Send(inquireCmdsRequest); }
            finally { pcfMsgAgent.Disconnect(); }

            // Only the first reply is read; any further replies are ignored.
            PCFParameter[] properties = inquireCmdsResponse[0].GetParameters();

            foreach (PCFParameter thisProp in properties)
            {
                switch (thisProp.Parameter)
                {
                    // Shared Attributes
                    case MQC.MQIA_APPL_TYPE:              appType = (MQC.ApplicationTypeTypes)thisProp.GetValue(); break;
                    case MQC.MQCA_APPL_ID:                applId = ((String)thisProp.GetValue()).Trim(); break;
                    case MQC.MQCA_ENV_DATA:               envData = ((String)thisProp.GetValue()).Trim(); break;
                    case MQC.MQCA_PROCESS_DESC:           description = ((String)thisProp.GetValue()).Trim(); break;
                    case MQC.MQCA_USER_DATA:              userData = ((String)thisProp.GetValue()).Trim(); break;
                    // two calls yield the date and the time - more for zOS than regular platforms
                    case MQC.MQCA_ALTERATION_DATE:
                        // When the time has already been read, its clock part is kept and only the
                        // date is taken from this value.
                        DateTime alteredDate = DateTime.Parse(((String)thisProp.GetValue()).Trim());
                        if (alterationTime == DateTime.MinValue)
                        {
                            alterationTime = alteredDate;
                        }
                        else
                        {
                            // Example: a time of 14.05.09 read first, then a date of 2020-03-01,
                            // gives 2020-03-01 14:05:09.
                            alterationTime = new DateTime(alteredDate.Year, alteredDate.Month, alteredDate.Day, alterationTime.Hour, alterationTime.Minute, alterationTime.Second, alterationTime.Millisecond);
                        }
                        break;
                    case MQC.MQCA_ALTERATION_TIME:
                        // The format is fixed as "HH.mm.ss", so any other shape throws
                        // FormatException out of this method.
                        DateTime alteredTime = DateTime.ParseExact(((String)thisProp.GetValue()).Trim(), "HH.mm.ss", Thread.CurrentThread.CurrentCulture);
                        if (alterationTime == DateTime.MinValue)
                        {
                            alterationTime = alteredTime;
                        }
                        else
                        {
                            // When the date was read first, only its calendar part is kept and the
                            // clock comes from this value.
                            alterationTime = new DateTime(alterationTime.Year, alterationTime.Month, alterationTime.Day, alteredTime.Hour, alteredTime.Minute, alteredTime.Second, alteredTime.Millisecond);
                        }
                        break;
                    // zOS SPECIFIC MAPPINGS
                    case MQC.MQIA_QSG_DISP:               queueShareGroupDisp = (MQC.QueueSharingGroupDispositionTypes)thisProp.GetValue(); break;
                    // ignore everything else
                    default: break;
                }
            }

            // Create the process object
            MQProcess foundProcess;
            // z/OS queue managers get the subclass so the queue-sharing-group disposition is kept;
            // elsewhere that value is dropped.
            if (host.Platform == MQC.PlatformTypes.zOS)
            {
                foundProcess = new MQProcessZ();
                ((MQProcessZ)foundProcess).QueueSharingGroupDisposition = queueShareGroupDisp;
            }
            else
            {
                foundProcess = new MQProcess();
            }

            foundProcess.QueueManager = host;
            foundProcess.Name = name;
            foundProcess.Description = description;
            foundProcess.AlterationDateTime = alterationTime;
            foundProcess.ApplId = applId;
            foundProcess.ApplicationType = appType;
            foundProcess.EnvironmentData = envData;
            foundProcess.UserData = userData;

            return foundProcess;
        }
    }
}
