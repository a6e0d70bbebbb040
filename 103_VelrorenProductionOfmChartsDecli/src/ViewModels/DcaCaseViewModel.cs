// Written for this build: the first commit's decline curve view model lists the forecast cases and
// phases through these view models but no part holds them. Only what their callers use.
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels
{
    /// <summary>A forecast case of the workspace, as the analysis offers it.</summary>
    public class DcaCaseViewModel
    {
        public DcaCaseViewModel(ForecastCase forecastCase)
        {
            Case = forecastCase;
        }

        public ForecastCase Case { get; }

        public string Name => Case.Name;

        public string DisplayName => Name;

        /// <summary>Whether the case is picked for new forecast inputs.</summary>
        public bool IsSelected { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A forecast phase of the workspace, as the analysis offers it.</summary>
    public class DcaPhaseViewModel
    {
        public DcaPhaseViewModel(ForecastPhase phase)
        {
            Phase = phase;
        }

        public ForecastPhase Phase { get; }

        public string Name => Phase.Name;

        public string DisplayName => Name;

        public PhaseType PhaseType => Phase.PhaseType;

        /// <summary>Whether the phase is picked for new forecast inputs.</summary>
        public bool IsSelected { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
