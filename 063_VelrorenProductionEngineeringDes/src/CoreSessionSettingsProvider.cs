namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// Keys of the session settings the desktop reads at start-up.
    /// </summary>
    internal static class CoreSessionSettingsProvider
    {
        /// <summary>When the engine licences are checked out (a LicenseCheckoutOption).</summary>
        public const string LicenseCheckoutOptionKey = "LicenseCheckoutOption";
    }
}
