using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;

namespace Velroren.Production.Engineering.Desktop.Upgrade
{
    /// <summary>
    /// Brings an opened model's GIS elevation settings to the current version before the converter
    /// saves it: a model without GIS settings gets them, and an elevation source that is no longer
    /// offered is replaced. Unlike the desktop's upgrade, it shows nothing (the converter has no
    /// network views to warn about).
    /// </summary>
    internal static class GisSettingsUpgrader
    {
        public static void UpgradeGISElevationSettings(Network network)
        {
            var model = network.Model;
            if (model.GISSettings == null)
            {
                var geographicalOptionsService = ServiceDirectory.GetService<IGeographicalOptionsService>();
                model.InsideTransaction(t => model.CreateGISSettings(geographicalOptionsService));
            }

            GisElevationSourceUpgradeHelper.UpgradeElevationSource(network);
        }
    }
}
