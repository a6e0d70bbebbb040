// Written for this build: the first commit's decline curve builder queues these changes of a
// forecast (DcaSummaryResult.ForecastUpdates) and applies them before it reads the forecast, but no
// part holds them. A conventional (Arps) forecast is worked by the host's forecast engine through
// the plug-in manager; an unconventional one by the plug-in itself, from its template and input.
using System.Collections.Generic;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.TemplateModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.TemplateManager.ViewModel;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ForecastUpdate
{
    /// <summary>A queued change of a forecast.</summary>
    public interface IForecastUpdated
    {
        /// <summary>Hands the change to the host's forecast engine.</summary>
        void UpdateForecast(ForecastIdentifier identifier);

        /// <summary>Applies the change to a forecast the plug-in fits itself.</summary>
        void UpdateUnconventionalForecast(ForecastTemplateViewModel template);
    }

    /// <summary>The rate axis turned linear or logarithmic (only the engine fits on it).</summary>
    public class YAxisUpdate : IForecastUpdated
    {
        private readonly bool isLog;

        public YAxisUpdate(bool isLog)
        {
            this.isLog = isLog;
        }

        public void UpdateForecast(ForecastIdentifier identifier)
        {
            OfmServices.PluginManagerFacade.FcstUpdateYAxis(identifier, isLog);
        }

        /// <summary>
        /// Nothing to apply: the plug-in's own fits (101's calculations) take the rates as they
        /// are, whatever the axis shows, and the update is queued only on the engine's path.
        /// </summary>
        public void UpdateUnconventionalForecast(ForecastTemplateViewModel template)
        {
        }
    }

    /// <summary>Points left out of the fit (one flag per historical point).</summary>
    public class ExcludedPointsUpdate : IForecastUpdated
    {
        private readonly DcaCurveContainer container;
        private readonly List<bool> excludedPoints;

        public ExcludedPointsUpdate(DcaCurveContainer container, List<bool> excludedPoints)
        {
            this.container = container;
            this.excludedPoints = excludedPoints;
        }

        public void UpdateForecast(ForecastIdentifier identifier)
        {
            OfmServices.PluginManagerFacade.FcstUpdatePointSelection(identifier, excludedPoints);
        }

        public void UpdateUnconventionalForecast(ForecastTemplateViewModel template)
        {
            container.ExcludedPoints = excludedPoints;
        }
    }

    /// <summary>
    /// A value of the forecast set by the user: the rate limit, the forecast period, or qi, b or
    /// Di of a segment. In a plan the plug-in fits itself (one schedule, so the index is not
    /// needed) qi and Di go in as the values to use, the way the template's schedule pins them, so
    /// the next fit's values do not overwrite them; b is Arps's alone, and no such plan has it.
    /// </summary>
    public class ParameterValueUpdate : IForecastUpdated
    {
        private readonly string name;
        private readonly double value;
        private readonly int index;

        public ParameterValueUpdate(string name, double value, int index)
        {
            this.name = name;
            this.value = value;
            this.index = index;
        }

        public void UpdateForecast(ForecastIdentifier identifier)
        {
            var engine = OfmServices.PluginManagerFacade;
            switch (name)
            {
                case "Rate Limit":
                    engine.FcstUpdateEndRate(identifier, value);
                    break;
                case "Forecast Period":
                    engine.FcstUpdateEndDate(identifier, value);
                    break;
                case "qi":
                    engine.FcstUpdateQi(identifier, index, value);
                    break;
                case "b":
                    engine.FcstUpdateBvalue(identifier, index, value);
                    break;
                case "Di":
                    engine.FcstUpdateDi(identifier, index, value);
                    break;
            }
        }

        public void UpdateUnconventionalForecast(ForecastTemplateViewModel template)
        {
            var plan = template?.SelectedPlan?.MethodPlan;
            if (plan == null)
            {
                return;
            }

            switch (name)
            {
                case "Rate Limit":
                    plan.RateLimit = value;
                    break;
                case "Forecast Period":
                    plan.ForecastPeriod = value;
                    break;
                case "qi" when plan is SepdForecastPlan sepd:
                    sepd.Qi = value;
                    sepd.UseQi = true;
                    break;
                case "qi" when plan is PowerLawForecastPlan powerLaw:
                    powerLaw.Qi = value;
                    powerLaw.UseQi = true;
                    break;
                case "Di" when plan is PowerLawForecastPlan powerLaw:
                    powerLaw.Di = value;
                    powerLaw.UseDi = true;
                    break;
            }
        }
    }
}
