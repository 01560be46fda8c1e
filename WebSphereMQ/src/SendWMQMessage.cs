/*
 * Puts each given WebSphere MQ message onto each given queue. For every queue, up to two queue
 * handles are opened lazily and cached in fields: one for messages without application identity
 * data, and one opened with set-identity-context for messages that carry it. Both handles are
 * closed and cleared in finally before the next queue. An MQException stops the remaining messages
 * for that queue and is reported as a non-terminating error, and the next queue is still tried.
 */
using System;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    [Cmdlet(VerbsCommunications.Send, WebSphereMQ.Noun.WMQMessage)]
    public class SendWMQMessage : PSCmdlet
    {
        private MQMessage[] messageObjects = new MQMessage[0];
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 0, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQMessage[] Message
        {
            get { return messageObjects; }
            set
            {
                messageObjects = value;
            }
        }

        private MQQueue[] queueObjects = new MQQueue[0];
        [ValidateNotNullOrEmpty()]
        [Parameter(Position = 1, Mandatory = true, ValueFromPipelineByPropertyName = true, ValueFromPipeline = true)]
        public MQQueue[] Queue
        {
            get { return queueObjects; }
            set
            {
                queueObjects = value;
            }
        }

        protected override void ProcessRecord()
        {
            foreach (MQQueue thisQueue in queueObjects)
            {
                try
                {
                    // Clearing both handles first makes GetQueueHandleForMQPUT open fresh handles
                    // for this queue rather than reuse ones left from the previous queue.
                    this.wmqQueueWithoutIdentity = null;
                    this.wmqQueueWithIdentity = null;

                    MQPutMessageOptions mqpmo = new MQPutMessageOptions();
                    MQPutMessageOptions mqpmoWithIdentity = new MQPutMessageOptions();
                    // Messages that carry identity data are put with set-identity-context options,
                    // matching the handle opened for them; all others use the default options.
                    mqpmoWithIdentity.Options = MQC.MQPMO_SET_IDENTITY_CONTEXT;

                    // Example: messages A (no identity data), B (identity "x") and C (no identity
                    // data) sent to one queue open the plain handle for A and the identity handle
                    // for B, and C reuses the plain handle.
                    foreach (MQMessage thisMessage in messageObjects)
                    {
                        IBM.WMQ.MQQueue accessableQueue = GetQueueHandleForMQPUT(thisMessage, thisQueue);
                        if (thisMessage.ApplicationIdData == null || thisMessage.ApplicationIdData.Equals(String.Empty))
                        {
                            accessableQueue.Put(thisMessage, mqpmo);
                        }
                        else
                        {
                            accessableQueue.Put(thisMessage, mqpmoWithIdentity);
                        }
                    }
                }
                catch (MQException mqex)
                {
                    ErrorRecord errRecord = new ErrorRecord(
                        new RuntimeException("Failed (" + mqex.CompCode + ") sending a message to " + thisQueue.Name + " due to reason code: " + mqex.ReasonCode, mqex),
                        "Error sending a message",
                        ErrorCategory.NotSpecified,
                        null);
                    this.WriteError(errRecord);
                }
                finally
                {
                    // The handles are closed whether or not every put succeeded.
                    if (wmqQueueWithoutIdentity != null)
                    {
                        wmqQueueWithoutIdentity.Close();
                    }
                    if (wmqQueueWithIdentity != null)
                    {
                        wmqQueueWithIdentity.Close();
                    }
                    this.wmqQueueWithoutIdentity = null;
                    this.wmqQueueWithIdentity = null;
                }
            }

        }

        /// <summary>
        /// Handles for the queue currently being processed; they are meaningful only within one
        /// pass of the outer loop in ProcessRecord, which resets them before and after.
        /// </summary>
        private IBM.WMQ.MQQueue wmqQueueWithoutIdentity;
        private IBM.WMQ.MQQueue wmqQueueWithIdentity;
        private IBM.WMQ.MQQueue GetQueueHandleForMQPUT(MQMessage msg, MQQueue queueSpec)
        {
            // An MQQueue cannot be used to 'send' a message with AppIdentityData set
            // Get the related WMQ queue only once
            if (msg.ApplicationIdData == null || msg.ApplicationIdData.Equals(String.Empty))
            {
                if (this.wmqQueueWithoutIdentity == null)
                {
                    // The open-option flags are separate bits, so adding them gives the same value
                    // as or-ing them.
                    this.wmqQueueWithoutIdentity = queueSpec.QueueManager.GetConnection(this).AccessQueue(queueSpec.Name, MQC.MQOO_OUTPUT + MQC.MQOO_FAIL_IF_QUIESCING);
                }
                return this.wmqQueueWithoutIdentity;
            }
            // else (AppIdentityData != null)
            if (this.wmqQueueWithIdentity == null)
            {
                // This handle additionally requests set-identity-context, which a put with
                // MQPMO_SET_IDENTITY_CONTEXT relies on.
                this.wmqQueueWithIdentity = queueSpec.QueueManager.GetConnection(this).AccessQueue(queueSpec.Name, MQC.MQOO_OUTPUT + MQC.MQOO_FAIL_IF_QUIESCING + MQC.MQOO_SET_IDENTITY_CONTEXT);
            }
            return this.wmqQueueWithIdentity;

        }
    }
}
