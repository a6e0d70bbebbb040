using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;

namespace Velroren.Production.Simulation.Components
{
    /// <summary>
    /// Inflow of a hydraulically fractured well: the fracture in the engine's fracture inputs, the
    /// reservoir in its inflow inputs, in the same units as the Darcy completion's.
    /// </summary>
    internal class HydraulicFractureCompletion : Completion
    {
        public HydraulicFractureCompletion(CompletionModel completion, FluidMode fluidMode)
            : base(completion, fluidMode)
        {
            var fractureModel = completion as HydraulicFractureCompletionModel;
            if (fractureModel != null)
            {
                PsUtilities.StringToCharArray("HYDFRAC", EngineData.IFP.ifptyp);
                EngineData.IFP.ifp_swap_transient_to_pss = fractureModel.UseTransientModel;
                EngineData.WCOPTION.frac_tr = fractureModel.UseTransientModel;
                EngineData.WCOPTION.frac_xf = ConvertValue("Interval_Length", fractureModel.FractureHalfLength);
                EngineData.WCOPTION.frac_kf = ConvertValue("Permeability", fractureModel.FracturePermeability);
                EngineData.WCOPTION.frac_wf = ConvertValue("Length", fractureModel.FractureWidth);
                EngineData.IFP.ifpprm = ConvertValue("Permeability", fractureModel.ReservoirPermeability);
                EngineData.IFP.ifpthk = ConvertValue("Reservoir_Distance", fractureModel.ReservoirThickness);
                EngineData.IFP.ifprde = ConvertValue("Diameter", fractureModel.ReservoirRadius);
                EngineData.IFP.ifp_por = ConvertValue("Porosity", fractureModel.Porosity);
                EngineData.IFP.ifp_Ct = ConvertValue("Compressibility", fractureModel.TotalCompressibility);
                EngineData.IFP.ifp_time = ConvertValue("Time", fractureModel.Time);
                EngineData.ifpbpc = fractureModel.UseVogelBelowBubblepoint;
                EngineData.IFP.wcut_correct = fractureModel.UseVogelWaterCutCorrection;
            }
        }
    }
}
