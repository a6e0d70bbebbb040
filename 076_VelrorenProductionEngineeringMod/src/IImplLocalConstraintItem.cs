/*
 * Describes one set of local operating limits for a well optimizer as a property contract. It
 * pairs minimum and maximum bounds on rates, pressures, choke size, frequency, speed and power,
 * and adds flags and links that tie the constraint to an operation, a boundary node and a sibling
 * well. Each Double limit carries a UnitMeasurement category and a NaN default. The other members
 * default to false, Int32.MinValue or a named enum member, so every member has a defined untouched
 * value.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Provides an interface for LocalConstraintItem domain objects.
	/// </summary>
	public interface IImplLocalConstraintItem : IImplNamedItem, IEquatable<IImplLocalConstraintItem>
	{

		#region Properties

		/// <summary>
		/// Every limit here defaults to NaN, and NaN fails all ordered comparisons, so a check such
		/// as rate &gt; MaxOilRate is false for every rate while the limit is unset. Code applying
		/// these limits has to test Double.IsNaN first.
		/// </summary>
		[UnitMeasurement("Choke_Size"), DefaultValue(Double.NaN)]
		Double MaxBeanSize { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double MaxChpForGasInjection { get; set; }

		[UnitMeasurement("Percent"), DefaultValue(Double.NaN)]
		Double MaxCo2 { get; set; }

		[UnitMeasurement("Differential_Pressure"), DefaultValue(Double.NaN)]
		Double MaxDrawdownPressure { get; set; }

		[UnitMeasurement("Dimensionless"), DefaultValue(Double.NaN)]
		Double MaxEvr { get; set; }

		[UnitMeasurement("Frequency"), DefaultValue(Double.NaN)]
		Double MaxFrequency { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxGasliftRate { get; set; }

		[UnitMeasurement("Gas_To_Liquid_Ratio"), DefaultValue(Double.NaN)]
		Double MaxGor { get; set; }

		[UnitMeasurement("Percent"), DefaultValue(Double.NaN)]
		Double MaxH2s { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxInjectionGasRate { get; set; }

		[UnitMeasurement("Liquid_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxLiquidRate { get; set; }

		[UnitMeasurement("Liquid_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxOilRate { get; set; }

		[UnitMeasurement("Power"), DefaultValue(Double.NaN)]
		Double MaxPower { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxProducedGasRate { get; set; }

		[UnitMeasurement("Motor_Speed"), DefaultValue(Double.NaN)]
		Double MaxSpeed { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxTotalGasRate { get; set; }

		[UnitMeasurement("Velocity"), DefaultValue(Double.NaN)]
		Double MaxVelocity { get; set; }

		[UnitMeasurement("Liquid_Flowrate"), DefaultValue(Double.NaN)]
		Double MaxWaterRate { get; set; }

		[UnitMeasurement("Temperature"), DefaultValue(Double.NaN)]
		Double MaxWellheadTemperature { get; set; }

		/// <summary>
		/// Where both a Min and a Max exist they share one UnitMeasurement category, for example
		/// MinBeanSize and MaxBeanSize are both Choke_Size and MinFrequency and MaxFrequency are
		/// both Frequency. This lets a pair be compared in the same units.
		/// </summary>
		[UnitMeasurement("Choke_Size"), DefaultValue(Double.NaN)]
		Double MinBeanSize { get; set; }

		[UnitMeasurement("Differential_Pressure"), DefaultValue(Double.NaN)]
		Double MinBubblePointPressure { get; set; }

		[UnitMeasurement("Frequency"), DefaultValue(Double.NaN)]
		Double MinFrequency { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MinGasliftRate { get; set; }

		[UnitMeasurement("Liquid_Flowrate"), DefaultValue(Double.NaN)]
		Double MinLiquidRate { get; set; }

		[UnitMeasurement("Power"), DefaultValue(Double.NaN)]
		Double MinPower { get; set; }

		[UnitMeasurement("Motor_Speed"), DefaultValue(Double.NaN)]
		Double MinSpeed { get; set; }

		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double MinTotalGasRate { get; set; }

		#endregion Properties

		/// <summary>
		/// The new modifier hides any inherited Operation member with one typed as
		/// IImplWellOptimizerOperation. Code holding this item through a base interface reaches the
		/// inherited member instead of this one.
		/// </summary>
		new IImplWellOptimizerOperation Operation { get; set; }

		[DefaultValue(false)]
		Boolean AlhanatiCheck { get; set; }

		IImplNamedItem BoundaryNode { get; set; }

		[DefaultValue(OptimizerConstraintTypes.SurfacePressure)]
		OptimizerConstraintTypes ConstraintType { get; set; }

		[DefaultValue(false)]
		Boolean ForceStableFlow { get; set; }

		[DefaultValue(false)]
		Boolean IsControlledWell { get; set; }

		[DefaultValue(false)]
		Boolean RegenerateCurves { get; set; }

		/// <summary>
		/// Defaults to Int32.MinValue rather than zero, so code looking for an unset sibling link
		/// has to compare against that value.
		/// </summary>
		[DefaultValue(Int32.MinValue)]
		Int32 SiblingWellId { get; set; }

		[DefaultValue(false)]
		Boolean WellMayShutIn { get; set; }
	}
}
