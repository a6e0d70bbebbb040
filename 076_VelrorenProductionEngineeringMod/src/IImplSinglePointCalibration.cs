/*
 * Single-point black-oil calibration settings. They include calibration points grouped above and
 * below BBP, a saturated gas point at the bubble point, and calibration factor data for each fluid
 * property. They also include correlation choices for dead oil viscosity, oil FVF above the bubble
 * point, water FVF and water viscosity. CalibrationMode defaults to SinglePoint and
 * CalibrationFluidType defaults to Oil. Test data points form a get-only collection taken at one
 * TestTemperature.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IImplSinglePointCalibration : IImplBlackOilCalibration, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplBlackOilCalibration>, IEquatable<IImplSinglePointCalibration>
	{
		IImplCalibrationPoint AboveBBPCompressibility
		{
			get;
			set;
		}

		IImplCalibrationPoint AboveBBPDensity
		{
			get;
			set;
		}

		IImplCalibrationPoint AboveBBPOFVF
		{
			get;
			set;
		}

		/// <summary>
		/// Enum choosing the above-BBP calibration type, with Density as the declared default.
		/// BelowBBPType is its counterpart below BBP.
		/// </summary>
		[DefaultValue(CalibrationType.Density)]
		CalibrationType AboveBBPType
		{
			get;
			set;
		}

		IImplCalibrationPoint AboveBBPUndersatOilViscosity
		{
			get;
			set;
		}

		IImplCalibrationPoint BelowBBPDensity
		{
			get;
			set;
		}

		IImplCalibrationPoint BelowBBPGasViscosity
		{
			get;
			set;
		}

		IImplCalibrationPoint BelowBBPGasZ
		{
			get;
			set;
		}

		IImplCalibrationPoint BelowBBPLiveOilViscosity
		{
			get;
			set;
		}

		IImplCalibrationPoint BelowBBPOFVF
		{
			get;
			set;
		}

		[DefaultValue(CalibrationType.Density)]
		CalibrationType BelowBBPType
		{
			get;
			set;
		}

		IImplCalibrationPoint BubblepointSatGas
		{
			get;
			set;
		}

		[DefaultValue(CalibrationFluidType.Oil)]
		CalibrationFluidType CalibrationFluidType
		{
			get;
			set;
		}

		[DefaultValue(CalibrationMode.SinglePoint)]
		CalibrationMode CalibrationMode
		{
			get;
			set;
		}

		[DefaultValue(DeadOilViscosityCorrelation.BeggsAndRobinson)]
		DeadOilViscosityCorrelation DeadOilViscCorrelation
		{
			get;
			set;
		}

		/// <summary>
		/// Each CalibrationFactorData field is a separate settable reference for one fluid
		/// property. The interface places no link between these and the calibration points.
		/// </summary>
		IImplCalibrationFactorData DeadOilViscosityCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData GasViscosityCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData GasZCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData GorCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData OilFvfAboveBpCalibrationFactorData
		{
			get;
			set;
		}

		[DefaultValue(OilDensityAboveBubblePointCorrelation.PetroskyFarshad)]
		OilDensityAboveBubblePointCorrelation OilFVFAboveBpCorrelation
		{
			get;
			set;
		}

		IImplCalibrationFactorData OilFvfAtOrBelowBpCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData OilViscosityAboveBpCalibrationFactorData
		{
			get;
			set;
		}

		IImplCalibrationFactorData OilViscosityAtOrBelowBpCalibrationFactorData
		{
			get;
			set;
		}

		/// <summary>
		/// Get-only, so test points are edited in the collection in place rather than by assigning
		/// a new one.
		/// </summary>
		IDomainObjectCollection<IImplCalibrationTestData> TestDataPoints
		{
			get;
		}

		[UnitMeasurement("Temperature")]
		[DefaultValue(double.NaN)]
		double TestTemperature
		{
			get;
			set;
		}

		[DefaultValue(false)]
		bool UseOilDensity
		{
			get;
			set;
		}

		IImplCalibrationFactorData WaterFvfCalibrationFactorData
		{
			get;
			set;
		}

		/// <summary>
		/// Water property correlations default to Meehan for FVF and to Krestin for viscosity.
		/// </summary>
		[DefaultValue(WaterFvfCorrelation.Meehan)]
		WaterFvfCorrelation WaterFvfCorrelation
		{
			get;
			set;
		}

		IImplCalibrationFactorData WaterViscosityCalibrationFactorData
		{
			get;
			set;
		}

		[DefaultValue(WaterViscosityCorrelation.Krestin)]
		WaterViscosityCorrelation WaterViscosityCorrelation
		{
			get;
			set;
		}
	}
}
