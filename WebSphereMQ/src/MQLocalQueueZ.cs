using IBM.WMQ;

namespace WebSphereMQ
{
  /// <summary> A z/OS-specific queue. </summary>
  /// <exclude/>
  public class MQLocalQueueZ : MQLocalQueue
  {
    /// <summary> Name of the storage class. </summary>
    /// <exclude/>
    public string StorageClass;

    /// <exclude/>
    public string CouplingFacilityStructure;

    /// <exclude/>
    public int IndexType;

    /// <exclude/>
    public MQC.QueueSharingGroupDispositionTypes QueueSharingGroupDisposition;

    /// <exclude/>
    public override int[] GetIntProperties(int propertyid)
    {
      int[] returnvalue;
      // Only the two z/OS-specific integer ids are answered here; every other id falls through to
      // the base queue.
      switch (propertyid)
      {
        // Returns a one-element array, matching the array shape the base method uses for every
        // property.
        case MQC.MQIA_INDEX_TYPE:
          returnvalue = new int[1];
          returnvalue[0] = this.IndexType;
          return returnvalue;
        case MQC.MQIA_QSG_DISP:
          returnvalue = new int[1];
          returnvalue[0] = (int)this.QueueSharingGroupDisposition;
          return returnvalue;
        default:
          return base.GetIntProperties(propertyid);
      }
    }
    /// <exclude/>
    public override string[] GetStrProperties(int propertyid)
    {
      string[] returnvalue;
      switch (propertyid)
      {
        // The storage class and structure ids map to the two z/OS string fields; all others go to
        // the base class.
        case MQC.MQCA_STORAGE_CLASS:
          returnvalue = new string[1];
          returnvalue[0] = this.StorageClass;
          return returnvalue;
        case MQC.MQCA_CF_STRUC_NAME:
          returnvalue = new string[1];
          returnvalue[0] = this.CouplingFacilityStructure;
          return returnvalue;
        default:
          return base.GetStrProperties(propertyid);
      }
    }
  }
}
