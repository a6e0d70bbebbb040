// Written for the build: what TubingSection and WellString read and no file declares. The metadata
// names hold their own names, as _StandardDomainMetadata does. The annulus material defaults are in
// the model's units (kg/m3, W/(m.K)) and hold only what the model itself gives: the cement
// conductivity is the section's own default (1.557), the gas conductivity the black oil thermal
// data's (0.0346); every other material's value is NaN, the sections' "not entered" default, as
// nothing in the model gives it.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;

    internal static partial class Constants
    {
        internal static readonly IReadOnlyDictionary<AnnulusMaterialType, double> DefaultAnnulusMaterialDensities = new Dictionary<AnnulusMaterialType, double>
        {
            { AnnulusMaterialType.Cement, double.NaN },
            { AnnulusMaterialType.Mud, double.NaN },
            { AnnulusMaterialType.Brine, double.NaN },
            { AnnulusMaterialType.Water, double.NaN },
            { AnnulusMaterialType.Gas, double.NaN },
            { AnnulusMaterialType.Oil, double.NaN },
            { AnnulusMaterialType.Diesel, double.NaN },
            { AnnulusMaterialType.Acid, double.NaN },
        };

        internal static readonly IReadOnlyDictionary<AnnulusMaterialType, double> DefaultAnnulusMaterialThermalConductivities = new Dictionary<AnnulusMaterialType, double>
        {
            { AnnulusMaterialType.Cement, 1.557 },
            { AnnulusMaterialType.Mud, double.NaN },
            { AnnulusMaterialType.Brine, double.NaN },
            { AnnulusMaterialType.Water, double.NaN },
            { AnnulusMaterialType.Gas, 0.0346 },
            { AnnulusMaterialType.Oil, double.NaN },
            { AnnulusMaterialType.Diesel, double.NaN },
            { AnnulusMaterialType.Acid, double.NaN },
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
