/*
 * Loads the parameters of a trilinear transient inflow model into the engine's global data when a
 * completion is created. After the base setup, a TrilinearTransientModel has its lengths,
 * permeabilities, compressibilities, well radius and time converted from SI to engine units, each
 * using its own quantity name. Porosities, fracture count and skin are copied unconverted. Gas and
 * liquid models set different engine flags. If the model is of another type, only the base
 * constructor takes effect.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

namespace Velroren.Production.Simulation.Components
{
  internal class TrilinearCompletion : Completion
  {
    
    public TrilinearCompletion(CompletionModel completion, FluidMode fluidMode)
      : base(completion, fluidMode)
    {
      var trilinearCompletion = completion as TrilinearTransientModel;
      if (trilinearCompletion != null)
      {
        // Engine selectors are written as character arrays; the liquid type is written for gas
        // models too, which only add the GAS basis below.
        PsUtilities.StringToCharArray("TRILINEAR", EngineData.IFP.ifptyp);
        PsUtilities.StringToCharArray("LIQ", EngineData.IFP.pitype);
        EngineData.trilinear.thickness = UnitConverterFactory.GetSIToEngine("Reservoir_Distance").Invoke(trilinearCompletion.ReservoirThickness);
        EngineData.trilinear.xe = UnitConverterFactory.GetSIToEngine("Length").Invoke(trilinearCompletion.DistanceToBoundary);
        EngineData.trilinear.xf = UnitConverterFactory.GetSIToEngine("Length").Invoke(trilinearCompletion.HydraulicFracHalf);
        // Fracture width and well radius use the inside-diameter conversion, not the length
        // conversion.
        EngineData.trilinear.wf = UnitConverterFactory.GetSIToEngine("Inside_Diameter").Invoke(trilinearCompletion.HydraulicFracWidth);
        EngineData.trilinear.kf = UnitConverterFactory.GetSIToEngine("Permeability").Invoke(trilinearCompletion.HydraulicFracPerm);
        EngineData.trilinear.ki = UnitConverterFactory.GetSIToEngine("Permeability").Invoke(trilinearCompletion.InnerResPerm);
        EngineData.trilinear.ko = UnitConverterFactory.GetSIToEngine("Permeability").Invoke(trilinearCompletion.OuterResPerm);
        EngineData.trilinear.porf = trilinearCompletion.HydraulicFracPorosity;
        EngineData.trilinear.pori = trilinearCompletion.InnerResPorosity;
        EngineData.trilinear.poro = trilinearCompletion.OuterResPorosity;
        EngineData.trilinear.number_of_fractures = trilinearCompletion.NumHydraulicFrac;
        EngineData.trilinear.ctf = UnitConverterFactory.GetSIToEngine("Compressibility").Invoke(trilinearCompletion.HydraulicFracCompressibility);
        EngineData.trilinear.cti = UnitConverterFactory.GetSIToEngine("Compressibility").Invoke(trilinearCompletion.InnerResCompressibility);
        EngineData.trilinear.cto = UnitConverterFactory.GetSIToEngine("Compressibility").Invoke(trilinearCompletion.OuterResCompressibility);
        EngineData.trilinear.rwell = UnitConverterFactory.GetSIToEngine("Inside_Diameter").Invoke(trilinearCompletion.WellRw);
        EngineData.trilinear.time = UnitConverterFactory.GetSIToEngine("Time").Invoke(trilinearCompletion.Time);

          EngineData.trilinear.choke_skin = trilinearCompletion.CalcSkin;
        if (trilinearCompletion.IsGasModel)
        {
          PsUtilities.StringToCharArray("GAS", EngineData.trilinear.basis);
        }
        else
        {
          // The Vogel-below-bubble-point flag is written for liquid models, and the water-cut
          // correction only when that flag is true.
          EngineData.ifpbpc = trilinearCompletion.UseVogelBelowBubblePoint;
          if (trilinearCompletion.UseVogelBelowBubblePoint)
          {
            EngineData.IFP.wcut_correct = trilinearCompletion.UseVogelWaterCutCorrection;
          }
        }
      
        PsUtilities.StringToCharArray(trilinearCompletion.Forecasting(), EngineData.trilinear.forecasting);
        // Completion length is bottom minus top measured depth: 2500 and 2000 give 500 in SI
        // before conversion to engine length.
        var completionLength = trilinearCompletion.DownholeLocation.BottomMeasuredDepth - trilinearCompletion.DownholeLocation.TopMeasuredDepth;
        EngineData.horwell.completion_length = UnitConverterFactory.GetSIToEngine("Length").Invoke(completionLength);
      }
    }
    
  }
}
