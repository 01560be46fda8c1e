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
				case 2001: return LABEL_APPLICATIONID;
				case 1:    return LABEL_APPLICATIONTYPE;
				case 3080: return LABEL_SCOPE;
				case 2007: return LABEL_ENVIRONMENTDATA;
				case 2011: return LABEL_DESCRIPTION;
				case 63:   return LABEL_QUEUESHARINGGROUPDISPOSITION;
				case 2021: return LABEL_USERDATA;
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
				case 2001: return new string[] { ApplId };
				case 2007: return new string[] { EnvironmentData };
				case 2011: return new string[] { Description };
				case 2021: return new string[] { UserData };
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
			if (propertyid == 1)
				return new int[] { (int)ApplicationType };
			return new int[0];
		}
	}
}
