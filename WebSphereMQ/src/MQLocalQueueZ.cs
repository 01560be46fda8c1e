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
      // Only the two z/OS-specific integer ids are answered here; every other id falls through to
      // the base queue.
      switch (propertyid)
      {
        // Returns a one-element array, matching the array shape the base method uses for every
        // property.
        case MQC.MQIA_INDEX_TYPE:
          return new int[] { this.IndexType };
        case MQC.MQIA_QSG_DISP:
          return new int[] { (int)this.QueueSharingGroupDisposition };
        default:
          return base.GetIntProperties(propertyid);
      }
    }
    /// <exclude/>
    public override string[] GetStrProperties(int propertyid)
    {
      switch (propertyid)
      {
        // The storage class and structure ids map to the two z/OS string fields; all others go to
        // the base class.
        case MQC.MQCA_STORAGE_CLASS:
          return new string[] { this.StorageClass };
        case MQC.MQCA_CF_STRUC_NAME:
          return new string[] { this.CouplingFacilityStructure };
        default:
          return base.GetStrProperties(propertyid);
      }
    }
  }
}
