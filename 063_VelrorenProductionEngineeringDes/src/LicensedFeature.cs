namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>A licensed feature of the desktop: its code at the licence server and the name shown for it.</summary>
    public class LicensedFeature
    {
        public LicensedFeature(string licenseCode, string displayName)
        {
            LicenseCode = licenseCode;
            DisplayName = displayName;
        }

        public string LicenseCode { get; }

        public string DisplayName { get; }
    }
}
