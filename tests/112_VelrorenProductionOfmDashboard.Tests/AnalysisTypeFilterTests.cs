using System;
using System.Reflection;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.PrintManager;
using Xunit;

namespace Velroren.Production.Ofm.Dashboard.Tests
{
    /// <summary>
    /// Which analyses a dashboard docks: the rule its Initialize applies to each analysis type the
    /// host lists, by the name and class of each [OfmAnalysis] plug-in. (The analyses keep WPF
    /// views, so Mono cannot load them: their classes are only looked up.)
    /// </summary>
    public class AnalysisTypeFilterTests
    {
        /// <summary>The analysis class beside the given type, read by name (naming it in code would load it).</summary>
        private static Type AnalysisClass(Type beside, string name)
        {
            return beside.Assembly.GetType(beside.Namespace + "." + name, true);
        }

        /// <summary>The analysis type as the host's plug-in manager lists it (its constructor is internal to the API).</summary>
        private static AnalysisType Listed(Type analysisClass, string name = null)
        {
            return (AnalysisType)Activator.CreateInstance(typeof(AnalysisType), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { name ?? analysisClass.GetCustomAttribute<OfmAnalysisAttribute>().Name, analysisClass, null, null, 0, false }, null);
        }

        [Fact]
        public void A_dashboard_docks_every_named_analysis_but_a_dashboard()
        {
            var dashboard = AnalysisClass(typeof(AnalysisTypeFilter), nameof(DashboardAnalysis));
            var printManager = AnalysisClass(typeof(PrintController), nameof(PrintManagerAnalysis));

            Assert.False(AnalysisTypeFilter.IsAllowed(Listed(dashboard)));
            Assert.True(AnalysisTypeFilter.IsAllowed(Listed(printManager)));
            Assert.False(AnalysisTypeFilter.IsAllowed(Listed(printManager, "")));
        }
    }
}
