// Stand-in for the snap-in base class of Windows PowerShell 5.1, which PowerShell 7 does not have
// and which does not run here: WebSphereMQSnapIn compiles against it and is not loaded by a host.
namespace System.Management.Automation
{
    public abstract class PSSnapIn
    {
        public abstract string Name { get; }
        public abstract string Vendor { get; }
        public abstract string VendorResource { get; }
        public abstract string Description { get; }
        public abstract string DescriptionResource { get; }
    }
}
