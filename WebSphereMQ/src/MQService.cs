/*
 * Holds one queue manager service's settings as public fields and maps PCF property IDs onto them.
 * GetPropertyDescription turns an ID into a readable label, and falls back to the ID's own digits
 * when the ID is not one it knows. GetStrProperties and GetIntProperties return the matching field
 * wrapped in a one-element array for known IDs. For any other ID they return an empty array, so
 * callers can test the length to learn whether the ID applies.
 */
namespace WebSphereMQ {
	using System;
	using IBM.WMQ;
	
	/// <summary>
	/// A service defined on a queue manager
	/// </summary>
	public class MQService {
		protected const string LABEL_DESCRIPTION = "description";
		protected const string LABEL_SERVICETYPE = "service type";
		protected const string LABEL_STARTARGS = "start arguments";
		protected const string LABEL_STARTCOMMAND = "start command";
		protected const string LABEL_CONTROL = "service start mode";
		protected const string LABEL_STDERR = "standard error destination";
		protected const string LABEL_STDOUT = "standard output destination";
		protected const string LABEL_STOPARGS = "stop arguments";
		protected const string LABEL_STOPCOMMAND = "stop command";
		
		public MQQueueManager QueueManager;
		public string Name;
		public DateTime AlterationDateTime;
		public string Description;
		public MQC.ServiceTypeTypes ServiceType;
		public string StartArguments;
		public string StartCommand;
		public MQC.StartModeTypes StartMode;
		public string StderrDestination;
		public string StdoutDestination;
		public string StopArguments;
		public string StopCommand;
		
		/// <summary>
		/// Get a readable label for a service property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public static string GetPropertyDescription (int propertyid) {
			// An unrecognised ID still yields printable text: for example, 42 gives back "42".
			switch (propertyid) {
				case MQC.MQCA_SERVICE_DESC: return LABEL_DESCRIPTION;
				case MQC.MQIA_SERVICE_TYPE:  return LABEL_SERVICETYPE;
				case MQC.MQCA_SERVICE_START_ARGS: return LABEL_STARTARGS;
				case MQC.MQCA_SERVICE_START_COMMAND: return LABEL_STARTCOMMAND;
				case MQC.MQIA_SERVICE_CONTROL:  return LABEL_CONTROL;
				case MQC.MQCA_STDERR_DESTINATION: return LABEL_STDERR;
				case MQC.MQCA_STDOUT_DESTINATION: return LABEL_STDOUT;
				case MQC.MQCA_SERVICE_STOP_ARGS: return LABEL_STOPARGS;
				case MQC.MQCA_SERVICE_STOP_COMMAND: return LABEL_STOPCOMMAND;
				default:   return propertyid.ToString();
			}
		}
		
		/// <summary>
		/// Get the value of a string property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public string[] GetStrProperties (int propertyid) {
			// A known ID gives a one-element array even when its field is null. MQCA_SERVICE_NAME
			// can be read here, yet GetPropertyDescription has no label for it, so its label comes
			// back as the number.
			switch (propertyid) {
				case MQC.MQCA_SERVICE_NAME: return new string[] { Name };
				case MQC.MQCA_SERVICE_DESC: return new string[] { Description };
				case MQC.MQCA_SERVICE_START_ARGS: return new string[] { StartArguments };
				case MQC.MQCA_SERVICE_START_COMMAND: return new string[] { StartCommand };
				case MQC.MQCA_STDERR_DESTINATION: return new string[] { StderrDestination };
				case MQC.MQCA_STDOUT_DESTINATION: return new string[] { StdoutDestination };
				case MQC.MQCA_SERVICE_STOP_ARGS: return new string[] { StopArguments };
				case MQC.MQCA_SERVICE_STOP_COMMAND: return new string[] { StopCommand };
				default:   return new string[0];
			}
		}
		
		/// <summary>
		/// Get the value of an integer property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public int[] GetIntProperties (int propertyid) {
			// Enum fields are cast to their int values so these IDs fit the same array shape as
			// the string getter; any other ID gives an empty array.
			switch (propertyid) {
				case MQC.MQIA_SERVICE_TYPE: return new int[] { (int)ServiceType };
				case MQC.MQIA_SERVICE_CONTROL: return new int[] { (int)StartMode };
				default:  return new int[0];
			}
		}
	}
}
