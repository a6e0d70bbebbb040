/*
 * Exposes a workspace's forecast cases and phases, and resolves the rate and cumulative variables
 * for a case and phase. Case names are matched against the workspace list. The current case name
 * and the variable names come from the plugin manager through GetCurrentCase and GetDcaVariables,
 * and are then matched back to workspace objects. When a variable lookup fails, the variable
 * methods return the workspace's None variable instead of null, while the case lookups return
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common
{
    public class ForecastServicesFacade : IForecastServicesFacade
    {
        private readonly Workspace _workspace;
        public ForecastServicesFacade(Workspace workspace)
        {
            if (workspace == null)
            {
                throw new ArgumentNullException("workspace");
            }

            _workspace = workspace;
        }

        public IEnumerable<ForecastCase> ForecastCases
        {
            get
            {
                if (_workspace == null)
                    throw new ArgumentNullException("_workspace is null!");
                return _workspace.ForecastCases;
            }
        }

        public IEnumerable<ForecastPhase> ForecastPhases
        {
            get
            {
                if (_workspace == null)
                    throw new ArgumentNullException("_workspace is null!");
                // Select(x => x) hands callers a projection instead of the workspace's own
                // collection object.
                return _workspace.ForecastPhases.Select(x => x);
            }
        }

        public ForecastCase GetCase(string name)
        {
            // The name comparison is exact and case-sensitive; when no case matches, the result is
            // null.
            return _workspace?.ForecastCases.AsParallel().FirstOrDefault(x => x.Name == name);
        }

        public ForecastCase GetCurrentCase()
        {
            var currentCaseName = OfmServices.PluginManagerFacade.GetCurrentCase();
            // Null when the plugin manager's current case name matches no workspace case.
            return _workspace?.ForecastCases.AsParallel().FirstOrDefault(x => x.Name == currentCaseName);
        }

        public Variable GetRateVariable(ForecastCase forecastCase, ForecastPhase phase, bool bShowDlg)
        {
            // A null case sends a null name on to the plugin manager.
            var calcVar = OfmServices.PluginManagerFacade.GetDcaVariables(forecastCase?.Name, phase.Name, bShowDlg);
            // Two names are required even though this method uses only the first; with fewer than
            // two entries, the method falls back to the None variable.
            if (calcVar == null || calcVar.Count < 2)
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }
            // Both names are lower-cased before comparing, so "Oil_Rate" matches "OIL_RATE"; if
            // nothing matches, the None variable is returned.
            Variable retValue = _workspace.Variables.FirstOrDefault(x => x.Name.ToLower() == calcVar[0].ToLower());
            if (retValue == null)
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }
            return retValue;
        }

        public Variable GetCumlativeRateVariable(ForecastCase forecastCase, ForecastPhase phase, bool bShowDlg)
        {
            var calcVar = OfmServices.PluginManagerFacade.GetDcaVariables(forecastCase?.Name, phase.Name, bShowDlg);
            if (calcVar == null || calcVar.Count < 2)
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }
            // Takes the second entry and matches it in the same case-insensitive way.
            Variable retValue = _workspace.Variables.FirstOrDefault(x => x.Name.ToLower() == calcVar[1].ToLower());
            if (retValue == null)
            {
                return OfmServices.WorkspaceFacade.GetNoneVariable();
            }
            return retValue;
        }
    }
}
