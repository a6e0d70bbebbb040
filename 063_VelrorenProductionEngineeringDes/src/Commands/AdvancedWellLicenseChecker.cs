namespace Velroren.Production.Engineering.Views.Well
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Desktop;

    /// <summary>
    /// Checks out the licence feature that advanced wells need.
    /// </summary>
    internal static class AdvancedWellLicenseChecker
    {
        public const string FeatureName = LicenseHelper.PipesimAdvancedWellFeature;

        public static bool IsValid()
        {
            return App.Licensing.CheckOutFeature(FeatureName);
        }
    }
}
