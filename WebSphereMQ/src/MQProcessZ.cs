/*
 * Adds the queue-sharing-group disposition that the process builder fills in for z/OS hosts.
 */
using IBM.WMQ;

namespace WebSphereMQ
{
    public class MQProcessZ : MQProcess
    {
        public MQC.QueueSharingGroupDispositionTypes QueueSharingGroupDisposition;
    }
}
