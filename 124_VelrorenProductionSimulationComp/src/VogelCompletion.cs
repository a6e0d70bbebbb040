/*
 * Sets up a Vogel inflow completion whose two properties write their values through to the
 * engine's inflow data when assigned.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

namespace Velroren.Production.Simulation.Components
{
  internal class VogelCompletion : Completion
  {
    private double _aofp;
    /// <summary>
    /// The 0.8 default reaches the engine only if a VogelModel assignment overwrites it; otherwise
    /// the setter is not called.
    /// </summary>
    private double vogelCoeff = 0.8;
    
    public VogelCompletion(CompletionModel completion, FluidMode fluidMode)
      : base(completion, fluidMode)
    {
      var vogelCompletion = completion as VogelModel;
      if (null != vogelCompletion)
      {
        PsUtilities.StringToCharArray("VOGEL", EngineData.IFP.ifptyp);
        AOFP = vogelCompletion.AbsoluteOpenFlowPotential;
        VogelCoeff = vogelCompletion.VogelCoefficient;
      }
    }

    public double VogelCoeff
    {
      get { return vogelCoeff; }
      set
      {
        vogelCoeff = value;
        EngineData.IFP.vogel_picoef = value;
      }
    }

    public double AOFP
    {
      get { return _aofp; }
      set
      {
        _aofp = value;
        // The absolute open flow potential is stored in SI, and the engine receives it converted
        // as a liquid flow rate.
        EngineData.IFP.aofp = UnitConverterFactory.GetSIToEngine("Liquid_Flowrate").Invoke(value);
      }
    }
    
  }
}
