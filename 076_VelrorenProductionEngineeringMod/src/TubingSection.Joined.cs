// Written for the build: what TubingSection and WellString read and no file declares. The metadata
// names hold their own names, as _StandardDomainMetadata does. The annulus material defaults are the
// model's units (kg/m3, W/(m.K)); the cement conductivity is the section's own default (1.557).
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;

    internal static partial class Constants
    {
        internal static readonly IReadOnlyDictionary<AnnulusMaterialType, double> DefaultAnnulusMaterialDensities = new Dictionary<AnnulusMaterialType, double>
        {
            { AnnulusMaterialType.Cement, 1917.0 },
            { AnnulusMaterialType.Mud, 1198.0 },
            { AnnulusMaterialType.Brine, 1198.0 },
            { AnnulusMaterialType.Water, 1000.0 },
            { AnnulusMaterialType.Gas, 100.0 },
            { AnnulusMaterialType.Oil, 850.0 },
            { AnnulusMaterialType.Diesel, 840.0 },
            { AnnulusMaterialType.Acid, 1070.0 },
        };

        internal static readonly IReadOnlyDictionary<AnnulusMaterialType, double> DefaultAnnulusMaterialThermalConductivities = new Dictionary<AnnulusMaterialType, double>
        {
            { AnnulusMaterialType.Cement, 1.557 },
            { AnnulusMaterialType.Mud, 0.6923 },
            { AnnulusMaterialType.Brine, 0.5885 },
            { AnnulusMaterialType.Water, 0.5885 },
            { AnnulusMaterialType.Gas, 0.0346 },
            { AnnulusMaterialType.Oil, 0.1385 },
            { AnnulusMaterialType.Diesel, 0.1385 },
            { AnnulusMaterialType.Acid, 0.5885 },
        };
    }

    internal static partial class PipeBaseMetadata
    {
        internal const string PositionedTubingSections = "PositionedTubingSections";
    }

    internal static partial class _OdtMetadata
    {
        internal const string DurableId = "DurableId";
    }
}
