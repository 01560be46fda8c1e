namespace WebSphereMQ {
	using System;
	using IBM.WMQ;
	
	/// <summary>
	/// A process definition on a queue manager
	/// </summary>
	public class MQProcess {
		/// <summary>
		/// Some labels, such as command scope and queue sharing group disposition, have no matching
		/// field and so no value from GetStrProperties or GetIntProperties.
		/// </summary>
		protected const string LABEL_APPLICATIONID = "application id";
		protected const string LABEL_APPLICATIONTYPE = "application type";
		protected const string LABEL_SCOPE = "command scope";
		protected const string LABEL_ENVIRONMENTDATA = "environment data";
		protected const string LABEL_DESCRIPTION = "description";
		protected const string LABEL_QUEUESHARINGGROUPDISPOSITION = "queue sharing group disposition";
		protected const string LABEL_USERDATA = "user data";
		
		public MQQueueManager QueueManager;
		public string Name;
		public string Description;
		public MQC.ApplicationTypeTypes ApplicationType;
		public DateTime AlterationDateTime;
		public string ApplId;
		public string EnvironmentData;
		public string UserData;
		
		/// <summary>
		/// Get a readable label for a process property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public static string GetPropertyDescription (int propertyid) {
			// An ID with no label falls back to its number as text.
			switch (propertyid) {
				case MQC.MQCA_APPL_ID: return LABEL_APPLICATIONID;
				case MQC.MQIA_APPL_TYPE:    return LABEL_APPLICATIONTYPE;
				case MQC.MQCACF_COMMAND_SCOPE: return LABEL_SCOPE;
				case MQC.MQCA_ENV_DATA: return LABEL_ENVIRONMENTDATA;
				case MQC.MQCA_PROCESS_DESC: return LABEL_DESCRIPTION;
				case MQC.MQIA_QSG_DISP:   return LABEL_QUEUESHARINGGROUPDISPOSITION;
				case MQC.MQCA_USER_DATA: return LABEL_USERDATA;
				default:   return propertyid.ToString();
			}
		}
		
		/// <summary>
		/// Get the value of a string property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public virtual string[] GetStrProperties (int propertyid) {
			// Virtual so a subclass can add properties; unknown IDs give an empty array rather
			// than null.
			switch (propertyid) {
				case MQC.MQCA_APPL_ID: return new string[] { ApplId };
				case MQC.MQCA_ENV_DATA: return new string[] { EnvironmentData };
				case MQC.MQCA_PROCESS_DESC: return new string[] { Description };
				case MQC.MQCA_USER_DATA: return new string[] { UserData };
				default:   return new string[0];
			}
		}
		
		/// <summary>
		/// Get the value of an integer property
		/// </summary>
		/// <param name="propertyid">The PCF ID of the property</param>
		public virtual int[] GetIntProperties (int propertyid) {
			// The application type is the only integer property with a value here; every other ID
			// gives an empty array.
			if (propertyid == MQC.MQIA_APPL_TYPE)
				return new int[] { (int)ApplicationType };
			return new int[0];
		}
	}
}
