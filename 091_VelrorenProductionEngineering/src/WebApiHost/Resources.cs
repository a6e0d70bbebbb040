using System.Globalization;
using System.Resources;

namespace Velroren.Production.Engineering.WebApiHost
{
    /// <summary>
    /// The host's texts (Resources.resx): its licence messages and the classification of the
    /// licence error entry, and the message of a model that could not be opened.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager("Velroren.Production.Engineering.WebApiHost.Resources", typeof(Resources).Assembly);

        internal static string LicenseError => ResourceManager.GetString("LicenseError", CultureInfo.CurrentUICulture);
        internal static string LicenseErrorGuid => ResourceManager.GetString("LicenseErrorGuid", CultureInfo.CurrentUICulture);
        internal static string LicenseCheckoutSuccess => ResourceManager.GetString("LicenseCheckoutSuccess", CultureInfo.CurrentUICulture);
        internal static string LicenseTimeMessage => ResourceManager.GetString("LicenseTimeMessage", CultureInfo.CurrentUICulture);
        internal static string LicenseCheckInSuccess => ResourceManager.GetString("LicenseCheckInSuccess", CultureInfo.CurrentUICulture);
        internal static string LicenseFailure => ResourceManager.GetString("LicenseFailure", CultureInfo.CurrentUICulture);
        internal static string LicenseReconnecting => ResourceManager.GetString("LicenseReconnecting", CultureInfo.CurrentUICulture);
        internal static string LicenseReconnectSuccess => ResourceManager.GetString("LicenseReconnectSuccess", CultureInfo.CurrentUICulture);
        internal static string LicenseReconnectFailed => ResourceManager.GetString("LicenseReconnectFailed", CultureInfo.CurrentUICulture);
        internal static string LicenseNotValid => ResourceManager.GetString("LicenseNotValid", CultureInfo.CurrentUICulture);
        internal static string OpenBaseModelFailure => ResourceManager.GetString("OpenBaseModelFailure", CultureInfo.CurrentUICulture);
    }
}
