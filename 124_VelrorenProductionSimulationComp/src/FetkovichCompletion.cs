/*
 * Builds a Fetkovich inflow completion from a completion model. When the model is a
 * FetkovitchEquationModel, the constructor tags the engine inflow type and assigns the open flow
 * potential and the exponent. Their setters write these values into EngineData.IFP.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using PipesimCSLink;

// simulation namespace
namespace Velroren.Production.Simulation.Components
{
	internal class FetkovichCompletion : Completion
	{
		private double _aofp;
		private double _nexponent;
		public FetkovichCompletion(CompletionModel completion, FluidMode fluidMode)
			: base(completion, fluidMode)
		{
			// Convert and initialize
			FetkovitchEquationModel model = completion as FetkovitchEquationModel;
			// For any other model type, nothing is written and both properties stay at zero.
			if (model != null)
			{
				PsUtilities.StringToCharArray("FETCOVICH", EngineData.IFP.ifptyp);
				this.AOFP = model.AbsoluteOpenFlowPotential;
				this.NExponent = model.NExponent;
			}
		}

		public double AOFP
		{
			get { return _aofp; }
			// The SI-to-engine converter for Liquid_Flowrate is looked up and then applied to the
			// value.
			private set { _aofp = value; EngineData.IFP.aofp = UnitConverterFactory.GetSIToEngine("Liquid_Flowrate")(value); }
		}

		public double NExponent
		{
			get { return _nexponent; }
			// The exponent goes to the engine unconverted.
			private set { _nexponent = value; EngineData.IFP.fetk_exp = value; }
		}
	}
}
