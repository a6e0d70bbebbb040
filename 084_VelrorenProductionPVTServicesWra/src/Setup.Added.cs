namespace Velroren.Production.PVTServicesWrapper
{
    public partial class Setup
    {
        /// <summary>
        /// Takes the licence of a toolbox functionality; a licence that is not granted throws
        /// OptionUnavailableException.
        /// </summary>
        public unsafe void ActivateLicense(Velroren.Production.PVTToolboxWrapper.pvtEnumLicensedFunctionality functionality)
        {
            NativeMethods.ActivateLicense(this.m_pvtServicesSetup, (int)functionality);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>Gives back the licence of a flash package taken earlier.</summary>
        public unsafe void ReleaseFlashPackageLicense(int flashPackage)
        {
            NativeMethods.ReleaseFlashPackageLicense(this.m_pvtServicesSetup, flashPackage);
            global::System.GC.KeepAlive(this);
        }
    }
}
