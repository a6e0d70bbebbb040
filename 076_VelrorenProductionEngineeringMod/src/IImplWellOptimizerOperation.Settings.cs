/*
 * Declares the stored settings of a well optimizer operation as bodiless get/set properties, plus
 * two read-only child collections. Callers read and write values through the contract, and an
 * implementation holds them. Declared defaults are false, NaN, int.MinValue or a named enum
 * member. These come from DefaultValue attributes, which only describe a default to tools and
 * serializers and never assign one. Physical quantities also carry a UnitMeasurement tag that
 * names a unit category as a string; the tag itself does not convert anything.
 */
using System;
using System.Transactions;
using SimCore = Velroren.Production.Engineering.Model.StandardDomain;
using SimData = Velroren.Production.Engineering.Model.Infrastructure.Data;
using SimTC = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using SimHosting = Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using SimBridge = Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Implementers must supply three Equals overloads: for IImplModelItem, IImplOperation and
	/// IImplWellOptimizerOperation. Which overload runs depends on the static type of the argument
	/// at the call site, so all three should agree for the same pair of objects.
	/// </summary>
	public interface IImplWellOptimizerOperation : IImplOperation, IImplModelItem, SimBridge::IDomainObjectImpl, SimData::INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplOperation>, IEquatable<IImplWellOptimizerOperation>
	{
		/// <summary>
		/// The attribute names FixedPower only as metadata. An implementation has to initialise the
		/// property to that member itself if the real starting value is to match what tools report.
		/// </summary>
		[System.ComponentModel.DefaultValue(OptimizerPowerTypes.FixedPower)]
		OptimizerPowerTypes PowerType
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool AccelerateBranchConstraints
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool ChokeBeanSize
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool CompareToOriginalSettings
		{
			get;
			set;
		}

		/// <summary>
		/// The declared default is int.MinValue, which differs from default(int), 0. An
		/// implementation that leaves its backing value untouched reports 0, not the declared
		/// default. A test for the default must compare against int.MinValue exactly, because a
		/// test for zero or for negative values gives a different answer.
		/// </summary>
		[System.ComponentModel.DefaultValue(-2147483648)]
		int ControlValuesPerCurve
		{
			get;
			set;
		}

		/// <summary>
		/// NaN never equals itself, so a check for the declared default has to use double.IsNaN
		/// rather than ==. Any arithmetic on an unset value stays NaN; for example, NaN * 0.5 is
		/// NaN.
		/// </summary>
		[System.ComponentModel.DefaultValue(double.NaN)]
		double DampingFactor
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(double.NaN)]
		double DampingThreshold
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool ESPFrequency
		{
			get;
			set;
		}

		/// <summary>
		/// The unit category is a plain string, here Percent. It is only matched where the
		/// attribute is read, so a misspelled category still compiles.
		/// </summary>
		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double FailureTolerance
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool ForceIntoLowestValve
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool FullTraverse
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool GasliftRate
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(OptimizerGenerateCurvesTypes.Always)]
		OptimizerGenerateCurvesTypes GenerateCurvesType
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool IgnoreGlobalConstrains
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool IgnoreLocalConstrains
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Pressure")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double InitialWellheadPressure
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double InjectionGasRate
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(OptimizerInjectionGasrateTypes.FixedInjectionGasrate)]
		OptimizerInjectionGasrateTypes InjectionType
		{
			get;
			set;
		}

		/// <summary>
		/// The (Type, string) constructor converts the string through the DateTime type converter
		/// when the attribute is created. The result equals DateTime.MinValue, which is also
		/// default(DateTime), so an unassigned timestamp and the declared default cannot be told
		/// apart.
		/// </summary>
		[System.ComponentModel.DefaultValue(typeof(System.DateTime), "01/01/0001 00:00:00")]
		System.DateTime LastPwiSaved
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool LinkToTolerance
		{
			get;
			set;
		}

		/// <summary>
		/// No UnitMeasurement tag is attached to this property. Code that looks up unit categories
		/// through that attribute therefore finds none here, unlike MaximumLiquidRate.
		/// </summary>
		[System.ComponentModel.DefaultValue(double.NaN)]
		double LiquidRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Choke_Size")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaxBeanSizePerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Frequency")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaxFrequencyPerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaxGasliftPerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumCO2
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumH2S
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Liquid_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumLiquidRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Liquid_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumOilRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumProducedGasRate
		{
			get;
			set;
		}

		/// <summary>
		/// This count has the same int.MinValue default as the other integer settings. Adding 1 to
		/// that value stays negative, but subtracting 1 wraps to int.MaxValue in unchecked
		/// arithmetic.
		/// </summary>
		[System.ComponentModel.DefaultValue(-2147483648)]
		int MaximumRestarts
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumTotalGasRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_To_Liquid_Ratio")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumTotalGOR
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Liquid_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaximumWaterRate
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int MaxIterationsConstraint
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int MaxIterationsPressure
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Motor_Speed")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MaxSpeedPerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Choke_Size")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MinBeanSizePerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Frequency")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MinFrequencyPerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MinGasliftPerWell
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MinimumTotalGasRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Motor_Speed")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double MinSpeedPerWell
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool NetworkSolveOnly
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(OptimizerObjectiveFunction.MaxOilRate)]
		OptimizerObjectiveFunction ObjectiveFunction
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int OptimizerMaxFunction
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int OptimizerMaxIterations
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int OptimizerMaxNoProgress
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool PCPSpeed
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Power")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double Power
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(-2147483648)]
		int PressureValuesPerWell
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(OptimizerRateTypes.FixedLiquidrate)]
		OptimizerRateTypes RateType
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SearchConverganceTolerance
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Liquid_To_Gas_Ratio")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SearchMarginGradient
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Gas_Flowrate")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SearchMinGasRate
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Power")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SearchMinPower
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Power")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SearchPowerMarginGradient
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double SolverTolerance
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double StableFlowMargin
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double ToleranceConstraint
		{
			get;
			set;
		}

		[SimHosting::UnitMeasurementAttribute("Percent")]
		[System.ComponentModel.DefaultValue(double.NaN)]
		double TolerancePressure
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool UseCurrentControlParameters
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool UseLastKnownWellheadPressures
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool UseRestartFiles
		{
			get;
			set;
		}

		[System.ComponentModel.DefaultValue(false)]
		bool VerboseMessages
		{
			get;
			set;
		}

		/// <summary>
		/// The interface gives no setter, so callers cannot assign a different collection. They add
		/// or remove group entities through the returned IDomainObjectCollection itself.
		/// </summary>
		SimTC::IDomainObjectCollection<IImplGroupEntity> GroupEntities
		{
			get;
		}

		/// <summary>
		/// This collection holds the per-well constraints. The ILocalConstraintItem contract points
		/// the other way, through its Operation property typed as WellOptimizerOperation.
		/// </summary>
		SimTC::IDomainObjectCollection<IImplLocalConstraintItem> LocalConstraints
		{
			get;
		}
	}
}
