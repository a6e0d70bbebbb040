using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class FlowCorrelation</summary>
	public partial interface IImplFlowCorrelation: IImplNamedItem, IEquatable<IImplFlowCorrelation>
	{
		/// <summary>Interface implementation for HorizontalFlowCorrelation</summary>
			
		 IImplMultiPhaseFlowCorrelation HorizontalFlowCorrelation
		{
			// Horizontal and vertical slots both take the multiphase type, and
			// SinglePhaseFlowCorrelation is held separately.
			get;
			set;
		}

		/// <summary>Interface implementation for Network</summary>
			
		 IImplNetwork Network
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SinglePhaseFlowCorrelation</summary>
			
		 IImplSinglePhaseFlowCorrelation SinglePhaseFlowCorrelation
		{
			get;
			set;
		}

		/// <summary>Interface implementation for SwapAngle</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Plane_Angle")]		 double SwapAngle
		{
			// Plane_Angle unit, NaN until set.
			get;
			set;
		}

		/// <summary>Interface implementation for VerticalFlowCorrelation</summary>
			
		 IImplMultiPhaseFlowCorrelation VerticalFlowCorrelation
		{
			get;
			set;
		}
	} //IImplFlowCorrelation
} //end of root namespace
