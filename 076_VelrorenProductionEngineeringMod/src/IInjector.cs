/*
 * Exposes an injector's settable state against concrete model types rather than the IImpl
 * contracts. That state covers fluid references and overrides, the flow-rate choice, rates, phase
 * ratios and temperature. It declares no default or unit attributes.
 */
using CoreMdl = Velroren.Production.Engineering.Model.StandardDomain;
using SimTC = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IInjector
	{
		BlackOilFluid AssociatedBlackOilFluid
		{
			get;
			set;
		}

		CompositionalFluid AssociatedCompositionalFluid
		{
			get;
			set;
		}

		MFLFluid AssociatedMFLFluid
		{
			get;
			set;
		}

		FlowRateType FlowrateType
		{
			get;
			set;
		}

		SimTC::IDomainObjectCollection<Fluid> Fluids
		{
			get;
		}

		double GasFlowRate
		{
			get;
			set;
		}

		/// <summary>
		/// GLR, GOR, GWR, LGR, OGR and WGR are independent doubles, and nothing here keeps a ratio
		/// and its inverse in step. For example, setting GOR to 500 leaves OGR unchanged rather
		/// than making it 0.002.
		/// </summary>
		double GLR
		{
			get;
			set;
		}

		double GOR
		{
			get;
			set;
		}

		double GWR
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.FluidType InjectedFluid
		{
			get;
			set;
		}

		double LGR
		{
			get;
			set;
		}

		double LiquidFlowRate
		{
			get;
			set;
		}

		double MassFlowRate
		{
			get;
			set;
		}

		double OGR
		{
			get;
			set;
		}

		/// <summary>
		/// OverridesInitialized and UseFluidOverrides are separate flags. Setting one does not
		/// change the other.
		/// </summary>
		bool OverridesInitialized
		{
			get;
			set;
		}

		double Temperature
		{
			get;
			set;
		}

		bool UseFluidOverrides
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.GasOilRatioType UseGasRatio
		{
			get;
			set;
		}

		Velroren.Production.Engineering.Model.StandardDomain.GasWaterRatioType UseWaterRatio
		{
			get;
			set;
		}

		double WaterCut
		{
			get;
			set;
		}

		double WGR
		{
			get;
			set;
		}
	}
}
