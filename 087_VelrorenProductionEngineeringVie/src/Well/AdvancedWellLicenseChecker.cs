using Velroren.Ocean.Avocet.Licensing;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Asks the licence manager whether the advanced well feature is licensed; the licence manager decides.
    /// </summary>
    public static class AdvancedWellLicenseChecker
    {
        public const string FeatureName = LicenseHelper.PipesimAdvancedWellFeature;

        public static bool IsValid()
        {
            return LicenseManager.Instance.LicenseIsValid(FeatureName);
        }
    }
}
