/*
 * Decides whether an analysis type may be offered: types without a name or a type are rejected, as
 * are types whose name starts with a listed prefix, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Api=Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Dashboard
{
    class AnalysisTypeFilter
    {
        // Add more namespaces if needed
        private static readonly HashSet<string> FilteredAnalsisTypeNamespaces = new HashSet<string>
            {
                "Velroren.Production.Ofm.Dashboard.DashboardAnalysis",
            };

        public static bool IsAllowed(Api.AnalysisType analysisType)
        {
            if (string.IsNullOrEmpty(analysisType.Name) || analysisType.Type == null)
                return false;

            // This holds only when no listed prefix starts the type's name, so the dashboard
            // analysis type itself, or any name that extends that prefix, is excluded.
            return FilteredAnalsisTypeNamespaces.All(type => !analysisType.Type.ToString().StartsWith(type, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
