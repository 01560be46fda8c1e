/*
 * Extends MQNamelist with public fields for queue-sharing-group disposition, namelist type and
 * scope.
 */
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
    public class MQNamelistZ : MQNamelist
    {
        public MQC.QueueSharingGroupDispositionTypes QueueSharingGroupDisposition;
        public MQC.NamelistTypeTypes NamelistType;
        public MQC.ScopeTypes Scope;
    }


}
