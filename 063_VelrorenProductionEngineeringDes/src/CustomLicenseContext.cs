using System.ComponentModel;

namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// The application's run-time licence context for licensed components; it holds no saved keys,
    /// so each component's licence provider decides as at any run time.
    /// </summary>
    internal class CustomLicenseContext : LicenseContext
    {
    }
}
