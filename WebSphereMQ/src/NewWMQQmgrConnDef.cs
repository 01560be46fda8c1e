/*
 * PowerShell cmdlet that emits a new MQQmgrConnDef for each pipeline record, copying into it the
 * first queue manager name, host name, port and channel it was given.
 */
using IBM.WMQ;
using System.Management.Automation;
 
namespace WebSphereMQ
{
    /// <summary>
    /// Create a new queue manager connection definition object (used to login to a remote QM, when host doesn't have a local QM)
    /// </summary>
 
    [Cmdlet(VerbsCommon.New, "WMQQmgrConnDef")]
 
    public class NewWMQQmgrConnDef : PSCmdlet
    {
        /// <summary>
        /// Each backing array starts empty rather than null, so ProcessRecord can test Length when
        /// an optional parameter was never bound.
        /// </summary>
        private string[] qmgrNames = new string[0];
        [Alias("QmgrName", "QueueManagerName")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public string[] Name
        {
            get { return qmgrNames; }
            set { qmgrNames = value; }
        }
 
        private string[] hostnames = new string[0];
        [Alias("Host", "Server")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public string[] Hostname
        {
            get { return hostnames; }
            set { hostnames = value; }
        }
 
        private int[] ports = new int[0];
        [Parameter(Position = 2, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [Alias("PortNumber")]
        [ValidateNotNullOrEmpty]
        public int[] Port
        {
            get { return ports; }
            set { ports = value; }
        }
 
        private string[] channels = new string[0];
        [Alias("Chan", "ServerConnection", "Svrconn", "ServerConn")]
        [Parameter(Position = 3, Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        [ValidateNotNullOrEmpty]
        public string[] Channel
        {
            get { return channels; }
            set { channels = value; }
        }
 
        /// <summary>
        /// Only the first element of each array is used: -Name A,B gives a definition named A, and
        /// B is dropped. An array left empty leaves that property at whatever MQQmgrConnDef sets by
        /// default.
        /// </summary>
        protected override void ProcessRecord()
        {
            MQQmgrConnDef newqmgr = new MQQmgrConnDef();
 
            if (qmgrNames.Length >= 1)
                newqmgr.Name = qmgrNames[0];
            if (hostnames.Length >= 1)
                newqmgr.Hostname = hostnames[0];
            if (ports.Length >= 1)
                newqmgr.Port = ports[0];
            if (channels.Length >= 1)
                newqmgr.Channel = channels[0];
 
            // One object goes down the pipeline per call, so piped input yields one definition per
            // record.
            this.WriteObject(newqmgr);
        }
    }

}
