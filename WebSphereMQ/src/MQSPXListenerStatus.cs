/*
 * Adds the SPX listener's Backlog and Socket integers to the inherited listener status.
 */
using System.Management;
using System.Management.Automation;
using IBM.WMQ;

namespace WebSphereMQ
{
	public class MQSPXListenerStatus: MQListenerStatus
	{
		public int Backlog;
		public int Socket;
	}
}
