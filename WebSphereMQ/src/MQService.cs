namespace WebSphereMQ {
	using System;
	using IBM.WMQ;
	
	/// <summary>
	/// A service defined on a queue manager
	/// </summary>
	public class MQService {
		/// <summary>
		/// Labels read by GetPropertyDescription; they are protected so subclasses can reuse them.
		/// </summary>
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
			// An ID with no label falls back to its number as text, so a message still names the
			// property.
			switch (propertyid) {
				case 2078: return LABEL_DESCRIPTION;
				case 121:  return LABEL_SERVICETYPE;
				case 2080: return LABEL_STARTARGS;
				case 2079: return LABEL_STARTCOMMAND;
				case 139:  return LABEL_CONTROL;
				case 2084: return LABEL_STDERR;
				case 2083: return LABEL_STDOUT;
				case 2082: return LABEL_STOPARGS;
				case 2081: return LABEL_STOPCOMMAND;
				default:   return propertyid.ToString();
			}
		}
		
		/// <summary>
		/// Get the value of a string property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public string[] GetStrProperties (int propertyid) {
			// Each known ID gives a one-element array and an unknown ID gives an empty one,
			// matching the "empty means not set" rule of the modifying cmdlets.
			switch (propertyid) {
				// The name has a value here but no label in GetPropertyDescription, so it is shown
				// as its number.
				case 2077: return new string[] { Name };
				case 2078: return new string[] { Description };
				case 2080: return new string[] { StartArguments };
				case 2079: return new string[] { StartCommand };
				case 2084: return new string[] { StderrDestination };
				case 2083: return new string[] { StdoutDestination };
				case 2082: return new string[] { StopArguments };
				case 2081: return new string[] { StopCommand };
				default:   return new string[0];
			}
		}
		
		/// <summary>
		/// Get the value of an integer property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public int[] GetIntProperties (int propertyid) {
			// Enum values are returned as their underlying integers; unknown IDs give an empty
			// array.
			switch (propertyid) {
				case 121: return new int[] { (int)ServiceType };
				case 139: return new int[] { (int)StartMode };
				default:  return new int[0];
			}
		}
	}
}
