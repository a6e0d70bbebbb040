using System;
using System.Collections.Generic;
using System.Reflection;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;

namespace Velroren.Production.Ofm.TemplateManager.Tests
{
    /// <summary>
    /// Builds API objects as the host does; their constructors are internal to the API, so they are
    /// reached by reflection.
    /// </summary>
    internal static class TemplateFactory
    {
        internal static T Make<T>(params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        internal static T Named<T>(string name) where T : NamedWorkspaceItem
        {
            var item = Make<T>();
            typeof(NamedWorkspaceItem).GetProperty("Name").SetValue(item, name);
            return item;
        }

        /// <summary>A template whose OIL plan is an Arps plan of the given number of segments.</summary>
        internal static ForecastTemplate OilTemplate(string name, int segments)
        {
            var oil = Named<ForecastPhase>("OIL");
            var date = Named<Variable>("Date");
            var cum = Named<Variable>("Oil.Cum");
            var rate = Named<Variable>("Oil.Rate");
            var list = new List<ArpsSegmentDefinition>();
            for (var i = 1; i <= segments; i++)
            {
                list.Add(new ArpsSegmentDefinition(i));
            }

            var arps = Make<ArpsForecastPlan>(oil, date, cum, rate, true, ArpsAnalysisType.RateTime, ArpsRegressionType.BestFit, BValueLimit.Optimize,
                0.0, false, 0.0, false, 0.0, DiValueLimit.Optimize, false, 0.0, false, 0.0, list);
            var plan = Make<ForecastPlan>(oil, ForecastMethod.Arps, date, cum, rate, true, DataFilterType.ConfidenceInterval, 100.0, new DateTime(2020, 1, 1), null, arps);
            var template = Make<ForecastTemplate>();
            template.TemplateName = name;
            template.OilPlan = plan;
            return template;
        }
    }
}
