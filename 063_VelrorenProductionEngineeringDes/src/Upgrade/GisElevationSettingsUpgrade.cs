/*
 * Brings a network's GIS elevation settings up to date during an upgrade. It first creates the
 * model's GIS settings inside a transaction if they are absent. It then copies values from an
 * obsolete map properties object in the current workspace into those settings and removes that
 * object. Finally it calls the elevation source helper, and when the helper returns true it logs a
 * warning only if the network has positioned surface equipment or GIS-surveyed flowlines.
 */
using System.Linq;

using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
using Velroren.Production.Engineering.Model.StandardDomain.ObsoleteGIS;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Upgrade
{
    internal class GisElevationSettingsUpgrade
    {
        /// <summary>
        /// Upgrades the GIS elevation settings.
        /// </summary>
        /// <param name="network">The network.</param>
        public static void UpgradeGISElevationSettings(Network network)
        {
            var model = network.Model;
            // The settings must exist before UpgradeGisProperties runs, because that path reads
            // GISSettings.GISElevationSettings without a null check.
            if (model.GISSettings == null)
            {
                var geograohicalOptionsService = ServiceDirectory.GetService<IGeographicalOptionsService>();
                model.InsideTransaction(t =>
                {
                    model.CreateGISSettings(geograohicalOptionsService);
                });
            }
            UpgradeGisProperties(network);
            if (GisElevationSourceUpgradeHelper.UpgradeElevationSource(network))
            {
                WarnWillUpgradeToNoElevation();
            }
        }

        /// <summary>
        /// Arcgis3D and any old type not listed map to GoogleMaps; only ETOPO1 keeps its own kind.
        /// </summary>
        private static ElevationSourceType GetNewType(ObsoleteElevationModelType oldVal)
        {
            switch (oldVal)
            {
                case ObsoleteElevationModelType.Arcgis3D:
                    {
                        return ElevationSourceType.GoogleMaps;
                    }

                case ObsoleteElevationModelType.ETOPO1:
                    {
                        return ElevationSourceType.ETOPO1;
                    }

                default:
                    {
                        return ElevationSourceType.GoogleMaps;
                    }
            }
        }

        private static void UpdateElevationSettingsFromMapProperties(INetwork network, ObsoleteMapProperties oldMapProperties)
        {
            var elevationSettings = network.Model.GISSettings.GISElevationSettings;
            elevationSettings.InsideTransaction(t =>
            {
                elevationSettings.ElevationSourceType = GetNewType(oldMapProperties.ElevationModel);
                elevationSettings.ElevationMaxPoints = oldMapProperties.IntervalMaxItems;
                // Without a unit value, the existing interval is left as it was. Otherwise the old
                // value is converted from its stored unit, named by string, into the SI length
                // unit.
                if (oldMapProperties.UnitValue != null)
                {
                    elevationSettings.ElevationInterval = UnitsHelper.ConvertValueToSISystem(Model.StandardDomain.Units.Measurements.Length, oldMapProperties.UnitValue.Unit.ToString(), oldMapProperties.UnitValue.Value);
                }
            });
        }

        private static void UpgradeGisProperties(Network network)
        {
            var workspace = ProductionWorkspace.CurrentWorkspace;
            // Only the first obsolete map properties object found is applied, and it is removed
            // from the workspace state after its values are copied.
            var obsoleteGisProps = workspace.Find<ObsoleteMapProperties>().FirstOrDefault();
            if (obsoleteGisProps != null)
            {
                UpdateElevationSettingsFromMapProperties(network, obsoleteGisProps);
                workspace.RemoveWorkspaceState(obsoleteGisProps);
            }
        }

        private static void WarnWillUpgradeToNoElevation()
        {
            var presentationService = ServiceDirectory.GetService<IPresentationService>();
            // Equipment is checked first, and || skips the flowline scan once equipment already
            // calls for the warning, so the warning is logged at most once.
            if (HasPositionedEquipmentInNoElevation(presentationService) ||
                HasPositionedFlowlinesInNoElevation(presentationService))
            {
                NuLogger.Warn(CoreStrings.ElevationSouceWarning);
            }
        }

        private static bool HasPositionedEquipmentInNoElevation(IPresentationService presentationService)
        {
            // Gathers items of every surface-elevation equipment type and returns true if any has
            // a valid physical surface location. The as-cast passes null for a location that is
            // not a SurfaceLocation.
            return ModelItemTypeExtensions.SurfaceElevationEquipmentTypes.SelectMany(type => presentationService.GetAll(type).Cast<object>())
                .OfType<Equipment>().Any(equipment => SurfaceLocation.IsValidPhysicalLocation(equipment.Location as SurfaceLocation));
        }

        private static bool HasPositionedFlowlinesInNoElevation(IPresentationService presentationService)
        {
            // A flowline counts only when it is not drawn as a riser, uses the detailed model,
            // uses GIS data and has at least one simple geographic survey.
            return presentationService.GetAll(ModelItemType.Flowline).OfType<Flowline>().Any(x => !x.ShowAsRiser && x.DetailedModel && x.UseGISData && x.SimpleGeographicSurveys.Any());
        }
    }
}
