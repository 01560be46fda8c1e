using System;
using System.Collections.Generic;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	/// <summary>
	/// <para type="description">Get the status of a WebSphere MQ Channel</para>
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "WMQChannelStatus", DefaultParameterSetName = "GetQmgr")]
	public class GetWMQChannelStatus : PSCmdlet
	{
		String[] channelstatusNames = new string[1] {"*"};
		MQChannel[] channelObjects = new MQChannel[0];

        MQQueueManager[] queueManagers = new MQQueueManager[0];
        String[] queueManagerNames = new String[1] { "*" };

        /// <summary>
        /// Reason code 3065 is ignored by default, so those failures are written only as debug
        /// output unless IgnoreErrors replaces the list.
        /// </summary>
        Int32[] errorsToIgnore = { MQC.MQRCCF_CHL_STATUS_NOT_FOUND };

        [Alias("ChannelStatusName")]
        [Parameter(ParameterSetName = "GetQmgr")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Parameter(ParameterSetName = "Default")]
		public String[] Name
		{
			get { return channelstatusNames; }
			set { channelstatusNames = value; }
		}

        [ValidateNotNullOrEmpty]
		[Parameter(ParameterSetName = "Objects")]
        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
		public MQChannel[] Channel
		{
			get {return channelObjects;}
			set {channelObjects = value;}
		}

        [Alias("QueueManager")]
        [ValidateNotNullOrEmpty]
        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "Default")]
        public MQQueueManager[] Qmgr
        {
            get { return queueManagers; }
            set { queueManagers = value; }
        }

        [Parameter(Position = 1, Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false, ParameterSetName = "GetQmgr")]
        [Alias("QueueManagerName")]
        [ValidateNotNullOrEmpty]
        public String[] QmgrName
        {
            get { return queueManagerNames; }
            set { queueManagerNames = value; }
        }

        [ValidateNotNullOrEmpty]
		[Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
        [Parameter(ParameterSetName = "Default")]
        [Parameter(ParameterSetName = "GetQmgr")]
        [Parameter(ParameterSetName = "Objects")]
		public Int32[] IgnoreErrors
		{
			get { return errorsToIgnore;}
			set { errorsToIgnore = value;}
		}

		protected override void ProcessRecord()
		{
            List<MQQueueManager> qmgrs = new List<MQQueueManager>(); // Destination for the qmgrs to run the cmdlets against
            // Each parameter set supplies queue managers differently; Objects leaves the list
            // empty because each channel object carries its own queue manager.
            switch (ParameterSetName)
            {
                case "Objects": break; // Handled below

                case "Default":
                    // A comma-seperated list of queue managers given
                    qmgrs = new List<MQQueueManager>(queueManagers);
                    break;

                case "GetQmgr":
                    // Get the list of Qmgrs via the Get-WMQQueueManager cmdlet
                    qmgrs = GetWMQQueueManager.GetMatchingQmgrsByName(this, this.queueManagerNames);
                    break;

                // Only reachable if a new parameter set is declared without a matching case here.
                default: ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessQmgrList", ErrorCategory.ObjectNotFound, null)); return;
            }

            // If we have been given MQChannel objects instead, get their statuses
            if (ParameterSetName.Equals("Objects"))
            {
                // Read in all the specified MQChannel
                foreach (MQChannel channel in channelObjects)
                {
                    try
                    {
                        foreach (MQChannelStatus channelstatus in MQChannelStatusBuilder.CreateChannelStatus(this, channel.Name, channel.QueueManager, errorsToIgnore))
                        {
                            WriteObject(channelstatus); // Output the MQChannel object to PowerShell 
                        }
                    }
                    catch (MQException ex)
                    {
                        // Only MQ failures are filtered against IgnoreErrors; other exception
                        // types stop the cmdlet.
                        if (Array.IndexOf(this.errorsToIgnore, ex.ReasonCode) == -1)
                        {
                            WriteError(new ErrorRecord(new RuntimeException("WMQ Error " + ex.ReasonCode + " accessing " + channel.Name + " on " + channel.QueueManager.Name.Trim(), ex), "Error accessing channel statuses", ErrorCategory.ReadError, null));
                        }
                        else
                        {
                            WriteDebug("WMQ Error " + ex.ReasonCode + " accessing " + channel.Name + " on " + channel.QueueManager.Name.Trim());
                        }
                    }
                }

                return;
            }

            // Else rewrite the object names to objects  
            foreach (MQQueueManager objQmgr in qmgrs)
            {
                List<MQChannelStatus> channels = GetMatchingChannelStatusesByName(objQmgr);

				foreach (MQChannelStatus channel in channels)
				{
                    WriteObject(channel);
				}
            }
		}

        /// <summary>
        /// Every channel name on the queue manager is tested against every pattern, so a channel
        /// matching two patterns has its status added twice.
        /// </summary>
        List<MQChannelStatus> GetMatchingChannelStatusesByName(MQQueueManager qmgr)
        {
            List<MQChannelStatus> matchingChannels = new List<MQChannelStatus>();

            // A list of the channel names to process - get all possible names
            string[] allChannelNames = GetWMQChannel.GetChannelNames(qmgr, this);

            // For the specified channelStatus names, get the matching channel names
            foreach (string channelName in channelstatusNames)
            {
                WriteDebug(channelName);

                // Create a wildcard pattern for the given channel name
                WildcardOptions options = WildcardOptions.CultureInvariant | WildcardOptions.IgnoreCase;
                // Both pattern and channel name are trimmed because MQ pads names with blanks;
                // matching ignores case, so "sys*" matches "SYSTEM.DEF.RECEIVER".
                WildcardPattern pattern = new WildcardPattern(channelName.Trim(), options);

                foreach (string allNames in allChannelNames)
                {
                    // Test to see if the pattern matches the current channel name
                    if (!pattern.IsMatch(allNames.Trim()))
                    {
                        // No match - do not output it
                        WriteDebug("WILDCARD (for " + channelName.Trim() + ") DOES NOT MATCH CHANNEL_STATUS (" + allNames.Trim() + ")");
                    }
                    else
                    {
                        // Found a match - add it to the array of channels to process
                        matchingChannels.AddRange(MQChannelStatusBuilder.CreateChannelStatus(this, allNames.Trim(), qmgr, this.errorsToIgnore));
                    }
                }   
            }

            return matchingChannels;
        }
	}
}
