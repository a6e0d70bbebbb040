using System.ComponentModel;

namespace Velroren.Production.Engineering.Desktop.Utility
{
    /// <summary>
    /// The licence context of the application's components at run time. It keeps no saved keys:
    /// a component that asks for one gets none, as under the default run-time context.
    /// </summary>
    internal class CustomLicenseContext : LicenseContext
    {
        public override LicenseUsageMode UsageMode => LicenseUsageMode.Runtime;
    }
}
