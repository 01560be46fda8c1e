using System;
using IBM.WMQ.PCF;
using System.Management.Automation;
using IBM.WMQ;

// ------------------------------
// MQService.cs - A WMQ Service
// ------------------------------

namespace WebSphereMQ
{
/// <summary>
/// <para type="description">Builder for MQSeries service objects</para>
/// </summary>
public class MQServiceBuilder
{

    // Static method to return an MQService type
    public static MQService CreateService(Cmdlet parent, string name, MQQueueManager host)
    {
        // Default member variable values 
        DateTime alterationDate = System.DateTime.MinValue;
        // Defaults stand for any attribute the reply leaves out; the strings start empty rather
        // than null.
        string description = "";
        MQC.ServiceTypeTypes serviceType = MQC.ServiceTypeTypes.Command;
        string startArguments = "";
        string startCommand = "";
        MQC.StartModeTypes startMode   = MQC.StartModeTypes.Qmgr;
        string stderrDestination  = "";
        string stdoutDestination  = "";
        string stopArguments  = "";
        string stopCommand  = "";

        // Create a connection to the MQ broker (queue manager)
        PCFMessageAgent agent = new PCFMessageAgent();
        // One agent connection is opened per service lookup and closed once the reply has been
        // read.
        agent.Connect(host.GetConnection(parent));

        // Construct an MQSeries inquiry to retrieve the service information for a given queue manager
        PCFMessage request = new PCFMessage(MQC.MQCMD_INQUIRE_SERVICE);
        request.AddParameter(MQC.MQCA_SERVICE_NAME, name);
        // Asking for the all-attributes selector returns every service attribute in a single
        // inquiry.
        request.AddParameter(MQC.MQIACF_SERVICE_ATTRS, ALL_ATTRS); // Send up the ALL_ATTRS attribute list to get all property types

        // Send the command to the queue manager to execute the PCF command
        PCFMessage[] response;
        try { response = agent.Send(request, true); }
        finally { agent.Disconnect(); }
        // Only the first response message is read, which assumes the name matches a single
        // service.
        PCFParameter[] pcfParameter = response[0].GetParameters();


        // Extract the information returned into the member variables of this class
        foreach (PCFParameter param in pcfParameter)
        {
            switch (param.Parameter)
            {
                // Date and time arrive as separate parameters in either order; MinValue marks that
                // neither has been seen yet, and the second one to arrive is merged with the
                // first.
                case MQC.MQCA_ALTERATION_DATE : // Alteration date
                {
                    // Read the date into a datetype and then copy the value back into this object date if it does not contain the value yet
                    DateTime alterDate = DateTime.Parse(((string)param.GetValue()).Trim());

                    if (alterationDate == System.DateTime.MinValue)
                    {
                        // No date value yet - just store incomplete value
                        alterationDate = alterDate;
                    }
                    else
                    {
                        // Have a time - replace the date with the full details we have
                        alterationDate = new DateTime(alterDate.Year, alterDate.Month, alterDate.Day, alterationDate.Hour, alterationDate.Minute, alterationDate.Second, alterationDate.Millisecond);
                    }
                }
                break;

                case MQC.MQCA_ALTERATION_TIME : // Alteration time
                {
                    // Read the time into a datetype and then copy the value back into this object datetype if it does not contain the value yet
                    DateTime alterTime = DateTime.ParseExact(((string)param.GetValue()).Trim(), "HH.mm.ss", System.Threading.Thread.CurrentThread.CurrentCulture);

                    if (alterationDate == System.DateTime.MinValue)
                    {
                        // No date value yet - just store incomplete value
                        alterationDate = alterTime;
                    }
                    else
                    {
                        // Have a date - replace the time with the full details we have
                        alterationDate = new DateTime(alterationDate.Year, alterationDate.Month, alterationDate.Day, alterTime.Hour, alterTime.Minute, alterTime.Second, alterTime.Millisecond);
                    }
                }
                break;

                case MQC.MQCA_SERVICE_DESC :
                    description = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_SERVICE_START_ARGS :
                    startArguments = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_SERVICE_START_COMMAND :
                    startCommand = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_STDERR_DESTINATION :
                    stderrDestination = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_STDOUT_DESTINATION :
                    stdoutDestination = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_SERVICE_STOP_ARGS :
                    stopArguments = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQCA_SERVICE_STOP_COMMAND :
                    stopCommand = ((string)param.GetValue()).Trim();
                    break;

                case MQC.MQIA_SERVICE_TYPE :
                    serviceType = (MQC.ServiceTypeTypes) param.GetValue();
                    break;

                case MQC.MQIA_SERVICE_CONTROL :
                    startMode = (MQC.StartModeTypes) param.GetValue();
                    break;
            }
        }

        // Construct and populate a service object
        MQService returnObject = new MQService();
        returnObject.QueueManager = host;
        returnObject.Name = name;
        returnObject.Description = description;
        returnObject.AlterationDateTime = alterationDate;
        returnObject.ServiceType = serviceType;
        returnObject.StartArguments = startArguments;
        returnObject.StartCommand = startCommand;
        returnObject.StartMode = startMode;
        returnObject.StderrDestination = stderrDestination;
        returnObject.StdoutDestination = stdoutDestination;
        returnObject.StopArguments = stopArguments;
        returnObject.StopCommand = stopCommand;

        return returnObject;
    }

    // Private data

    // All possible PCF elements to request from MQ (input message to the Inquire command)
    static private int[] ALL_ATTRS    = {
                           IBM.WMQ.MQC.MQIACF_ALL
                        };
}
}
