using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>Implementation contract for class FetkovitchEquationModel</summary>
	public partial interface IImplFetkovitchEquationModel: IImplCompletionModel, IEquatable<IImplFetkovitchEquationModel>
	{
		/// <summary>Interface implementation for AbsoluteOpenFlowPotential</summary>
				[DefaultValue(double.NaN)]
		[UnitMeasurementAttribute("Liquid_Flowrate")]		 double AbsoluteOpenFlowPotential
		{
			// Although named as a potential, it is tagged with the Liquid_Flowrate unit.
			get;
			set;
		}

		/// <summary>Interface implementation for NExponent</summary>
				[DefaultValue(double.NaN)]
		 double NExponent
		{
			// Unitless, with NaN marking the exponent as not entered.
			get;
			set;
		}
	} //IImplFetkovitchEquationModel
} //end of root namespace
