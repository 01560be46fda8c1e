/*
 * Extends MQQueue with the settings of an alias queue, kept in public fields, and answers
 * attribute queries by numeric id. GetIntProperties and GetStrProperties each switch on a CMQC id
 * and wrap the matching field in a one-element array, casting enum fields to int. Any other id
 * goes to the MQQueue version.
 */
using System.Management;
using System.Management.Automation;
using IBM.WMQ;
using IBM.WMQ.PCF;

namespace WebSphereMQ
{
	public class MQAliasQueue : MQQueue
	{
		public MQC.InhibitGetTypes	InhibitGet;
		public string 			BaseQueueName;
		public MQC.ScopeTypes	Scope;
		public string 			ClusterName;
		public string 			ClusterNamelist;
		public MQC.DefaultBindTypes DefaultBind;
		public int  			ClusterWorkLoadRank;
		public int  			ClusterWorkLoadPriority;
		public MQC.ReadAheadTypes	DefaultReadAhead;
		public MQC.PropertyControlTypes PropertyControl;
		public MQC.DefPutResponseTypes DefaultPutResponseType;

		/// <summary>
		/// Example: with DefaultBind set to MQC.DefaultBindTypes.NotFixed, asking for
		/// CMQC.MQIA_DEF_BIND returns a one-element array holding CMQC.MQBND_BIND_NOT_FIXED.
		/// </summary>
		public override int[]	GetIntProperties(int propertyid)
		{
			switch (propertyid)		{
				case CMQC.MQIA_INHIBIT_GET:
					return new int[] {(int)InhibitGet};
				case CMQC.MQIA_SCOPE:
					return new int[] {(int)Scope};
				case CMQC.MQIA_DEF_BIND:
					return new int[] {(int)DefaultBind};
				case CMQC.MQIA_CLWL_Q_RANK:
					return new int[] {ClusterWorkLoadRank};
				case CMQC.MQIA_CLWL_Q_PRIORITY:
					return new int[] {ClusterWorkLoadPriority};
				case CMQC.MQIA_DEF_READ_AHEAD:
					return new int[] {(int)DefaultReadAhead};
				case CMQC.MQIA_DEF_PUT_RESPONSE_TYPE:
					return new int[] {(int)DefaultPutResponseType};
				case CMQC.MQIA_PROPERTY_CONTROL:
					return new int[] {(int)PropertyControl};
				default:
					return base.GetIntProperties(propertyid);
			}
		}

		public override string[]	GetStrProperties(int propertyid)
		{
			switch (propertyid)		{
				case CMQC.MQCA_BASE_Q_NAME:
					// A string field that was never set comes back as a one-element array holding
					// null, not as an empty array.
					return new string[] {BaseQueueName};
				case CMQC.MQCA_CLUSTER_NAME:
					return new string[] {ClusterName};
				case CMQC.MQCA_CLUSTER_NAMELIST:
					return new string[] {ClusterNamelist};
				default:
					return base.GetStrProperties(propertyid);
			}
		}


	}
}
