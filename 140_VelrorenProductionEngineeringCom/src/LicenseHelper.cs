using System.Threading.Tasks;
using Velroren.Ocean.Avocet.Licensing;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// The desktop's licensed features, by the name each is asked for at the licence manager, and the
    /// check-out and check-in of the simulation engine's features. The licence manager decides.
    /// </summary>
    public static class LicenseHelper
    {
        public const string PipesimSingleBranchModelingLicenseFeature = "SingleBranchModeling";
        public const string PipesimNetworkModelingLicenseFeature = "NetworkModeling";
        public const string PipesimAdvancedWellFeature = "AdvancedWell";
        public const string SymmetryPVTFeature = "SymmetryPVT";
        public const string PVTToolboxBaseLicenseFeature = "PVTToolboxBase";
        public const string MultiflashBaseLicenseFeature = "MultiflashBase";
        public const string MultiflashHydratesLicenseFeature = "MultiflashHydrates";
        public const string MultiflashAsphalteneLicenseFeature = "MultiflashAsphaltene";
        public const string MultiflashWaxLicenseFeature = "MultiflashWax";
        public const string Olga3PhaseLicenseFeature = "Olga3Phase";
        public const string LedaFlow3PhaseLicenseFeature = "LedaFlow3Phase";
        public const string PythonToolkitLicenseFeature = "PythonToolkit";
        public const string TPAFeature = "TPA";

        private static readonly string[] EngineFeatures = { PipesimSingleBranchModelingLicenseFeature, PipesimNetworkModelingLicenseFeature };

        /// <summary>Checks the engine's features out in the background (the start does when the settings ask for a check-out at start).</summary>
        public static Task CheckoutEngineLicensesAsync()
        {
            return Task.Run(() =>
            {
                foreach (var feature in EngineFeatures)
                {
                    LicenseManager.Instance?.Checkout(feature);
                }
            });
        }

        /// <summary>Hands the engine's features back when the desktop closes.</summary>
        public static void ReleaseEngineLicenses()
        {
            foreach (var feature in EngineFeatures)
            {
                LicenseManager.Instance?.Checkin(feature);
            }
        }
    }
}
