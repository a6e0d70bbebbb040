/*
 * Declares the settings of a single-branch VFP tables operation. Each flow condition (pressure,
 * liquid or gas rate, and the gas, oil and water ratios) is an IImplSensitivityVariable. Enum
 * options pick the rate and ratio definitions and the table type and number, and flags choose
 * whether temperature, elevation and injection tables are included.
 */
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplVFPTablesOperation : IImplSingleBranchOperation, System.IEquatable<IImplVFPTablesOperation>
    {
        IImplSensitivityVariable GasRateCondition { get; set; }

        [DefaultValue(false)]
        bool GenerateInjectionTable { get; set; }

        /// <summary>
        /// GLRatioType defaults to GLR and GWRatioType to WaterCut; these enums sit beside the
        /// matching GLR/GOR and WaterCut/GWR/WGR condition properties.
        /// </summary>
        [DefaultValue(GasOilRatioType.GLR)]
        GasOilRatioType GLRatioType { get; set; }

        IImplSensitivityVariable GLRCondition { get; set; }

        IImplSensitivityVariable GORCondition { get; set; }
        
        [DefaultValue(GasWaterRatioType.WaterCut)]
        GasWaterRatioType GWRatioType { get; set; }

        IImplSensitivityVariable GWRCondition { get; set; }

        [DefaultValue(false)]
        bool IncludeTemperature { get; set; }

        IImplSensitivityVariable LGRCondition { get; set; }

        IImplSensitivityVariable LiquidRateCondition { get; set; }

        IImplSensitivityVariable OGRCondition { get; set; }

        IImplSensitivityVariable PressureCondition { get; set; }

        [DefaultValue(FlowRateType.LiquidFlowRate)]
        FlowRateType RateType { get; set; }

        /// <summary>
        /// The declared default, int.MinValue, is the most negative int, so it cannot collide with
        /// an ordinary positive table number.
        /// </summary>
        [DefaultValue(int.MinValue)]
        int TableNumber { get; set; }
        
        [DefaultValue(ReservoirTableType.TableEclipse)]
        ReservoirTableType TableType { get; set; }

        [DefaultValue(false)]
        bool UseElevation { get; set; }

        IImplSensitivityVariable WaterCutCondition { get; set; }

        [UnitMeasurement("Measured_Depth")]
        [DefaultValue(double.NaN)]
        double WellHeadDepth { get; set; }

        IImplSensitivityVariable WGRCondition { get; set; }
    }
}
