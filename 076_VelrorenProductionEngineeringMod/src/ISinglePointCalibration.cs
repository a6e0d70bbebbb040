/*
 * Holds fluid calibration settings. There are CalibrationPoint values and a CalibrationType for
 * the AboveBBP and BelowBBP groups, a fluid type and mode, and correlation choices paired with
 * per-property CalibrationFactorData. It also has a get-only collection of test data points taken
 * at one test temperature.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISinglePointCalibration
	{
		CalibrationPoint AboveBBPCompressibility { get; set; }
		
		CalibrationPoint AboveBBPDensity { get; set; }
		
		CalibrationPoint AboveBBPOFVF { get; set; }
		
		/// <summary>
		/// Type for the AboveBBP point group; BelowBBPType plays the same role for the BelowBBP
		/// points listed next.
		/// </summary>
		CalibrationType AboveBBPType { get; set; }
		
		CalibrationPoint AboveBBPUndersatOilViscosity { get; set; }
		
		CalibrationPoint BelowBBPDensity { get; set; }
		
		CalibrationPoint BelowBBPGasViscosity { get; set; }
		
		CalibrationPoint BelowBBPGasZ { get; set; }
		
		CalibrationPoint BelowBBPLiveOilViscosity { get; set; }
		
		CalibrationPoint BelowBBPOFVF { get; set; }
		
		CalibrationType BelowBBPType { get; set; }		
		
		CalibrationPoint BubblepointSatGas { get; set; }		
		
		CalibrationFluidType CalibrationFluidType { get; set; }

		CalibrationMode CalibrationMode { get; set; }
		
		DeadOilViscosityCorrelation DeadOilViscCorrelation { get; set; }

		/// <summary>
		/// From here on, each CalibrationFactorData property covers the fluid property in its name.
		/// The correlation-typed properties between them sit next to the factor data they share a
		/// name with.
		/// </summary>
		CalibrationFactorData DeadOilViscosityCalibrationFactorData { get; set; }

		CalibrationFactorData GasViscosityCalibrationFactorData { get; set; }

		CalibrationFactorData GasZCalibrationFactorData { get; set; }

		CalibrationFactorData GorCalibrationFactorData { get; set; }

		CalibrationFactorData OilFvfAboveBpCalibrationFactorData { get; set; }

		OilDensityAboveBubblePointCorrelation OilFVFAboveBpCorrelation { get; set; }
		
		CalibrationFactorData OilFvfAtOrBelowBpCalibrationFactorData { get; set; }
		
		CalibrationFactorData OilViscosityAboveBpCalibrationFactorData { get; set; }
		
		CalibrationFactorData OilViscosityAtOrBelowBpCalibrationFactorData { get; set; }
				
		/// <summary>
		/// Test data is exposed get-only, so the collection reference cannot be replaced through
		/// this interface.
		/// </summary>
		IDomainObjectCollection<CalibrationTestData> TestDataPoints { get; }
		
		double TestTemperature { get; set; }

		bool UseOilDensity { get; set; }

		CalibrationFactorData WaterFvfCalibrationFactorData { get; set; }

		WaterFvfCorrelation WaterFvfCorrelation { get; set; }

		CalibrationFactorData WaterViscosityCalibrationFactorData { get; set; }

		WaterViscosityCorrelation WaterViscosityCorrelation { get; set; }
	}
}
