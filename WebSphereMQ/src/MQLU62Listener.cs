/*
 * Extends the listener attributes with an LU 6.2 transaction program name and answers lookups by
 * MQ property identifier: the TP-name constant yields that name in a one-element array, and every
 * other identifier, including each integer one, goes to the base class.
 */
using System.Management.Automation;
using System.Xml.Serialization;

using IBM.WMQ;

namespace WebSphereMQ
{
    #region WMQObj

    /// <summary>
    /// LU62 Listener attributes.
    /// </summary>
    public class MQLU62Listener : MQListener
    {
        /// <summary>
        /// LU62 Transaction Program
        /// </summary>
        public string TPName;

        public override string[] GetStrProperties(int propertyid)
        {
          switch(propertyid) {
            case (MQC.MQCACH_TP_NAME):
              return(new string[]{ TPName });
            default:
              return(base.GetStrProperties(propertyid));
          }
        }

        public override int[] GetIntProperties(int propertyid)
        {
          return(base.GetIntProperties(propertyid));
        }
    }

    #endregion WMQObj
}
