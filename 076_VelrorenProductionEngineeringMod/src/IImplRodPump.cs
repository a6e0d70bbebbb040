/*
 * Equipment record for a rod pump. It combines geometry (plunger and rod diameters, stroke
 * length), speed in strokes per minute, limits on differential pressure and power, pump and
 * gas-separator efficiencies, and flags for gas separation and viscosity correction. Each double
 * declares NaN as its default, and each flag declares false.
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
	public interface IImplRodPump : IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplRodPump>
	{
		/// <summary>
		/// Enum choosing the basis of the pump's performance data, with NominalRate as the declared
		/// default.
		/// </summary>
		[DefaultValue(RodPumpPerformanceDataBasisType.NominalRate)]
		RodPumpPerformanceDataBasisType BasisType
		{
			get;
			set;
		}

		[UnitMeasurement("Efficiency")]
		[DefaultValue(double.NaN)]
		double GasSeparatorEfficiency
		{
			get;
			set;
		}

		/// <summary>
		/// Independent of HasGasSeparator, and both flags default to false.
		/// </summary>
		[DefaultValue(false)]
		bool HasGasRecombinedAtWellHead
		{
			get;
			set;
		}

		[DefaultValue(false)]
		bool HasGasSeparator
		{
			get;
			set;
		}

		[UnitMeasurement("Differential_Pressure")]
		[DefaultValue(double.NaN)]
		double MaxDP
		{
			get;
			set;
		}

		[UnitMeasurement("Power")]
		[DefaultValue(double.NaN)]
		double MaxPower
		{
			get;
			set;
		}

		[UnitMeasurement("Flowing_Liquid_Flowrate")]
		[DefaultValue(double.NaN)]
		double NominalFlowRate
		{
			get;
			set;
		}

		[UnitMeasurement("Inside_Diameter")]
		[DefaultValue(double.NaN)]
		double PlungerDiameter
		{
			get;
			set;
		}

		[UnitMeasurement("Efficiency")]
		[DefaultValue(double.NaN)]
		double PumpEfficiency
		{
			get;
			set;
		}

		[UnitMeasurement("Inside_Diameter")]
		[DefaultValue(double.NaN)]
		double RodDiameter
		{
			get;
			set;
		}

		/// <summary>
		/// Uses the Liquid_Productivity_Index unit category, the category of a rate per unit of
		/// pressure difference.
		/// </summary>
		[UnitMeasurement("Liquid_Productivity_Index")]
		[DefaultValue(double.NaN)]
		double SlipCoefficient
		{
			get;
			set;
		}

		/// <summary>
		/// Uses the Inside_Diameter unit category, the same length category as PlungerDiameter and
		/// RodDiameter.
		/// </summary>
		[UnitMeasurement("Inside_Diameter")]
		[DefaultValue(double.NaN)]
		double StrokeLength
		{
			get;
			set;
		}

		[UnitMeasurement("Dimensionless")]
		[DefaultValue(double.NaN)]
		double StrokesPerMinute
		{
			get;
			set;
		}

		[DefaultValue(false)]
		bool UseViscosityCorrection
		{
			get;
			set;
		}
	}
}
