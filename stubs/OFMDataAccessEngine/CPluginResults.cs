// Stand-in for the native calculation engine's results helper (OFMCalcEngine.CPluginResults,
// absent): the members 115 calls. Variables are evaluated by the native engine only, so every
// evaluation fails here; a forecast's result is the rates that the host gives with it.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Internals;

namespace OFMCalcEngine
{
    public class CPluginResults : IDisposable
    {
        public CPluginResults(ushort workspaceId)
        {
        }

        internal Result EvaluateResult(EntityContextInformation entity, Variable variable) { throw NoEngine(); }

        internal Result EvaluateOfmVariable(EntityContextInformation entity, Variable variable, ResultsContext context) { throw NoEngine(); }

        public IList<Result> EvaluateResults(IList<Entity> entities, IList<Variable> variables, IList<ResultsContext> contexts) { throw NoEngine(); }

        internal Result EvaluateAdHocVariable(EntityContextInformation entity, string variable) { throw NoEngine(); }

        public Result<double> ForecastResult(Forecast forecast)
        {
            var row = (CPluginManager.Instance().Tables ?? new EngineWorkspace()).Forecasts.First(f => f.Name == forecast.Name);
            return forecast.Workspace.ResultsServices.CreateResult(row.Start, ResultTimePeriodLength.Month, row.Rates);
        }

        public void Dispose()
        {
        }

        private static Exception NoEngine()
        {
            return new NotSupportedException("The native calculation engine is not available.");
        }
    }
}
