/*
 * Declares a single-branch calibration operation. It holds a collection of
 * IImplWellCalibrationParameter entries and a collection of IImplWellCalibrationTestData sets,
 * plus the settings for the run: process and fluid type, flow correlation, heat-transfer options,
 * and pressure and temperature weight factors.
 */
using System.ComponentModel;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IImplWellCalibrationOperation : IImplSingleBranchOperation, System.IEquatable<IImplWellCalibrationOperation>
    {
        IDomainObjectCollection<IImplWellCalibrationParameter> CalibrationParameters { get; }
        
        /// <summary>
        /// Calibration Process type
        /// </summary>
        [DefaultValue(CalibrationProcessType.DataMatching)]
        CalibrationProcessType CalibrationProcessType { get; set; }
        
        IImplFlowCorrelation FlowCorrelation { get; set; }
        
        /// <summary>
        /// Indicate if this calibration has been done for Oil or Gas
        /// </summary>
        [DefaultValue(CalibrationFluidType.Oil)]
        CalibrationFluidType FluidType { get; set; }

        /// <summary>
        /// Heat Transfer Option
        /// </summary>
        IImplHeatTransferOptions HeatTransferOptions { get; set; }
    
        /// <summary>
        /// OverrideHeatTransferOptions defaults to false and is its own flag, separate from whether
        /// HeatTransferOptions holds a reference.
        /// </summary>
        [DefaultValue(false)]
        bool OverrideHeatTransferOptions { get; set; }

        /// <summary>
        /// Both weight factors have no unit tag and default to NaN.
        /// </summary>
        [DefaultValue(double.NaN)]
        double PressureWeightFactor { get; set; }

        [DefaultValue(double.NaN)]
        double TemperatureWeightFactor { get; set; }

        IDomainObjectCollection<IImplWellCalibrationTestData> TestData { get; }
    }
}
