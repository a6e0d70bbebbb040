/*
 * Gathers per-well optimizer constraints. These are paired minimum and maximum limits, single caps
 * on composition, ratios, velocity and temperature, and control and shut-in flags. Every value is
 * independently settable, and Operation links the item back to its optimizer operation.
 */
using CoreMdl = Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ILocalConstraintItem
	{
		bool AlhanatiCheck
		{
			get;
			set;
		}

		NamedItem BoundaryNode
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.OptimizerConstraintTypes ConstraintType
		{
			get;
			set;
		}

		bool ForceStableFlow
		{
			get;
			set;
		}

		bool IsControlledWell
		{
			get;
			set;
		}

		/// <summary>
		/// Each Min and Max pair, such as MinBeanSize and MaxBeanSize, is set separately. Nothing
		/// in the contract rejects a minimum above its maximum.
		/// </summary>
		double MaxBeanSize
		{
			get;
			set;
		}

		double MaxChpForGasInjection
		{
			get;
			set;
		}

		double MaxCo2
		{
			get;
			set;
		}

		double MaxDrawdownPressure
		{
			get;
			set;
		}

		double MaxEvr
		{
			get;
			set;
		}

		double MaxFrequency
		{
			get;
			set;
		}

		double MaxGasliftRate
		{
			get;
			set;
		}

		double MaxGor
		{
			get;
			set;
		}

		double MaxH2s
		{
			get;
			set;
		}

		double MaxInjectionGasRate
		{
			get;
			set;
		}

		double MaxLiquidRate
		{
			get;
			set;
		}

		double MaxOilRate
		{
			get;
			set;
		}

		double MaxPower
		{
			get;
			set;
		}

		double MaxProducedGasRate
		{
			get;
			set;
		}

		double MaxSpeed
		{
			get;
			set;
		}

		double MaxTotalGasRate
		{
			get;
			set;
		}

		double MaxVelocity
		{
			get;
			set;
		}

		double MaxWaterRate
		{
			get;
			set;
		}

		double MaxWellheadTemperature
		{
			get;
			set;
		}

		double MinBeanSize
		{
			get;
			set;
		}

		double MinBubblePointPressure
		{
			get;
			set;
		}

		double MinFrequency
		{
			get;
			set;
		}

		double MinGasliftRate
		{
			get;
			set;
		}

		double MinLiquidRate
		{
			get;
			set;
		}

		double MinPower
		{
			get;
			set;
		}

		double MinSpeed
		{
			get;
			set;
		}

		double MinTotalGasRate
		{
			get;
			set;
		}

		/// <summary>
		/// This is a back-reference to the operation. The IImpl optimizer contract keeps the
		/// matching collection in LocalConstraints.
		/// </summary>
		CoreMdl::WellOptimizerOperation Operation
		{
			get;
			set;
		}

		bool RegenerateCurves
		{
			get;
			set;
		}

		int SiblingWellId
		{
			get;
			set;
		}

		bool WellMayShutIn
		{
			get;
			set;
		}
	}
}
