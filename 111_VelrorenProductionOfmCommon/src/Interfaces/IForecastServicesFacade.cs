/*
 * Lists forecast cases and phases and finds a case by name or the current case. A case and a phase
 * resolve to a rate variable or a cumulative one. Both variable lookups also take a bShowDlg flag.
 */
using System.Collections.Generic;
using System.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common.TemplateModels;
using Variable = Velroren.Production.Ofm.Api.Variable;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IForecastServicesFacade
    {
        IEnumerable<ForecastCase> ForecastCases { get; }
        ForecastCase GetCase(string name);
        ForecastCase GetCurrentCase();
        Variable GetRateVariable(ForecastCase forecastCase, ForecastPhase phase, bool bShowDlg);
        Variable GetCumlativeRateVariable(ForecastCase forecastCase, ForecastPhase phase, bool bShowDlg);
        IEnumerable<ForecastPhase> ForecastPhases { get; }
    }
}
