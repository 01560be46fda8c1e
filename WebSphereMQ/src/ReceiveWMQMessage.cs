/*
 * Gets one message from each given queue, or with Browse copies it without removing it, or with
 * BrowseAll copies every message in turn. Open and get options are built once and shared by all
 * queues. Each queue is opened on its queue manager's connection and closed in finally. MQ reason
 * codes in IgnoreErrors, by default only no-message-available, are written as debug output instead
 * of errors.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;

namespace WebSphereMQ
{
	/// <summary>
	/// <para type="description">An cmdlet to receive (i.e. get) a message from an MQ queue</para>
	/// </summary>
	[Cmdlet(VerbsCommunications.Receive, "WMQMessage")]
    public class ReceiveWMQMessage : PSCmdlet
	{

		private MQQueue[] queueObjects = new MQQueue[0];

	    private Int32 waitInterval = 15; // Seconds

		private SwitchParameter browse = new SwitchParameter(false);
		private SwitchParameter browseall = new SwitchParameter(false);

		private Int32[] errorsToIgnore = {MQC.MQRC_NO_MSG_AVAILABLE};

	    [ValidateNotNullOrEmpty]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
		public MQQueue[] Queue
		{
			get { return queueObjects;}
			set { queueObjects = value;}
		}

        [Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
		public Int32 WaitInterval
		{
            get { return waitInterval; }
            set { waitInterval = value; }
		}

		[Parameter]
		public SwitchParameter Browse
		{
			get { return browse; }
			set { browse = value; }
		}

		[Parameter]
		public SwitchParameter BrowseAll
		{
			get { return browseall; }
			set { browseall = value; }
		}

        [ValidateNotNullOrEmpty]
		[Parameter(Mandatory = false, ValueFromPipelineByPropertyName = false, ValueFromPipeline = false)]
		public Int32[] IgnoreErrors
		{
			get { return errorsToIgnore;}
			set { errorsToIgnore = value;}
		}

		protected override void ProcessRecord()
		{
			Int32 openMode = IBM.WMQ.MQC.MQOO_INPUT_SHARED | IBM.WMQ.MQC.MQOO_FAIL_IF_QUIESCING;
			// Browse modes replace the open options, adding browse access and dropping the
			// fail-if-quiescing flag.
			if (Browse || BrowseAll) openMode = IBM.WMQ.MQC.MQOO_INPUT_SHARED | IBM.WMQ.MQC.MQOO_BROWSE;

			MQGetMessageOptions gmo = new MQGetMessageOptions();
		    // MQ expects milliseconds, so the default of 15 seconds becomes 15000.
		    gmo.WaitInterval = this.waitInterval * 1000; // Convert to milliseconds
			gmo.Options |= IBM.WMQ.MQC.MQGMO_WAIT | IBM.WMQ.MQC.MQGMO_FAIL_IF_QUIESCING;

			// Browse-next makes each Get move a browse cursor forward and leave the message on the
			// queue.
			if (Browse || BrowseAll) gmo.Options |= IBM.WMQ.MQC.MQGMO_BROWSE_NEXT;

			foreach (MQQueue queueObj in queueObjects)
			{
				IBM.WMQ.MQQueue mqQueue = null;
				try
				{
					mqQueue = queueObj.QueueManager.GetConnection(this).AccessQueue(queueObj.Name, openMode);

					// Output the messages read to the pipeline
					if (BrowseAll)
					{
						// The loop ends only by exception: once the wait runs out with no further
						// message, MQRC_NO_MSG_AVAILABLE is raised and, with the default
						// IgnoreErrors, is only logged as debug.
						while (true)
						{
							MQMessage msg = new MQMessage();

							// With no match options every message is browsed, not only ones
							// matching the new message's identifiers.
							gmo.MatchOptions = IBM.WMQ.MQC.MQMO_NONE ; // No match - Browse all messages on queue

							mqQueue.Get(msg, gmo);
							WriteObject(msg);
						}
					}
					else
					{
						MQMessage msg = new MQMessage();
						mqQueue.Get(msg, gmo);
						WriteObject(msg);
					}
			    }
				catch (MQException ex)
				{
					if (Array.IndexOf(errorsToIgnore, ex.ReasonCode) == -1)
					{
						WriteError(new ErrorRecord(new RuntimeException("Failed (" + ex.CompCode + ") receiving a message from " + queueObj.Name + " due to reason code: " + ex.ReasonCode, ex), "Error receiving a message", ErrorCategory.NotSpecified, null));
					}
					else
					{
						WriteDebug("WMQ Error " + ex.ReasonCode + " receiving message from " + queueObj.Name + " on " + queueObj.QueueManager.Name.Trim());
					}
				}
			    finally
				{
					// Close the MQ object if it has been opened
					if (mqQueue != null) mqQueue.Close();
				}
			}
		}
	}
}
