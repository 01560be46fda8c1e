using System.ComponentModel;
using System.Management.Automation;

namespace WebSphereMQ
{
  /// <summary>
  /// This class registers the MQ PowerShell snap-in
  /// </summary>
  [RunInstaller(true)]
  public class WebSphereMQSnapIn : PSSnapIn
  {
    /// <summary>
    /// Gets the name of the snap-in.
    /// </summary>
    public override string Name
    {
      // The RunInstaller attribute lets the installer utility register this snap-in. This name is
      // the one passed to Add-PSSnapin.
      get
      {
        return "IBM.PowerShell.WebSphereMQ";
      }
    }

    /// <summary>
    /// Gets the vendor of the snap-in.
    /// </summary>
    public override string Vendor
    {
      get
      {
        return "IBM";
      }
    }

    /// <summary>
    /// Gets the vendor resource string.
    /// </summary>
    public override string VendorResource
    {
      get
      {
        // Resource strings take the form "base name,resource key". PowerShell looks them up first
        // and falls back to the plain text properties.
        return "WebSphereMQ,IBM";
      }
    }

    /// <summary>
    /// Gets the description of this PSSnapin.
    /// </summary>
    public override string Description
    {
      get
      {
        return
            "This Windows PowerShell snap-in contains cmdlets to manage IBM WebSphere MQ resources.";
      }
    }

    /// <summary>
    /// Gets the description resource string.
    /// </summary>
    public override string DescriptionResource
    {
      get
      {
        return
            "WebSphereMQ,This Windows PowerShell snap-in contains cmdlets to manage IBM WebSphere MQ resources.";
      }
    }

  }
}
