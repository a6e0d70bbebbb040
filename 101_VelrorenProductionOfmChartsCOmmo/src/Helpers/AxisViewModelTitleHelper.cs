/*
 * Builds the title text shown on chart axes for container variables. GetDisplayTitle prefers an
 * explicit title and otherwise falls back to GetResolvedDisplayName. GetResolvedDisplayName takes
 * its name from a parameter catalog entry or the curve name, and can add units in parentheses.
 * GetResolvedVariableNameWithMultiplierAndUnits reuses that name without units and appends the
 * units text itself.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Types;
using Velroren.Production.Types.Impl;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    public class AxisViewModelTitleHelper
    {
        private static IParameterCatalog _catalog;
        /// <summary>
        /// The catalog is fetched from ParameterCatalogFactory on first use and reused by every
        /// later call.
        /// </summary>
        private static IParameterCatalog Catalog
        {
            get { return _catalog ?? (_catalog = ParameterCatalogFactory.GetCatalog()); }
        }

        /// <summary>
        /// A non-empty defaultTitle always wins. An empty one falls back to the variable's resolved
        /// name with units, and with no variable either, unassignedTitle is returned.
        /// </summary>
        public static string GetDisplayTitle(string defaultTitle, ContainerVariableViewModel assignedVariable, string unassignedTitle = "")
        {
            if (string.IsNullOrEmpty(defaultTitle) && (null == assignedVariable))
            {
                return unassignedTitle;
            }

            if (string.IsNullOrEmpty(defaultTitle) && (null != assignedVariable))
            {
                return GetResolvedDisplayName(assignedVariable, "", true);
            }

            return defaultTitle;
        }

        public static string GetResolvedDisplayName(ContainerVariableViewModel variable, string defaultName = "", bool includeUnits = true)
        {
            string displayName = defaultName;
            if (null != variable)
            {
                bool hasUnits = null != variable.Units && !string.IsNullOrEmpty(variable.DisplayUnitsWithMultiplierName);

                // The catalog is consulted only when DictionaryName is set. If it returns no
                // parameter, the variable's CurveName is used as the name.
                IParameter parameter = string.IsNullOrEmpty(variable.DictionaryName) ? null : Catalog.GetParameter(variable.DictionaryName);

                string variableName = null == parameter ? variable.CurveName : parameter.DisplayName;
                // Units are added only when Units is set, its display text is non-empty and
                // includeUnits is true. For example, name Oil Rate with units text bbl/d gives
                // "Oil Rate (bbl/d)".
                if (hasUnits && includeUnits)
                {
                    displayName = string.Format("{0} ({1})", variableName, variable.DisplayUnitsWithMultiplierName);
                }
                else
                {
                    displayName = variableName;
                }
            }

            return displayName;
        }

        public static string GetResolvedVariableNameWithMultiplierAndUnits(ContainerVariableViewModel variable,
            Multiplier multiplier = null,
            string defaultName = "")
        {
            // Return simple var name as workspace facade does not exist or data source of datacharts is not properly populated
            if (null == OfmServices.WorkspaceFacade || !variable.IsValid())
            {
                return defaultName;
            }

            // The name is resolved without units so the units text below is added only once; that
            // text is appended whatever its value.
            string displayName = GetResolvedDisplayName(variable, defaultName, false);

            if (null != OfmServices.WorkspaceFacade)
            {
                return string.Format("{0} ({1})", displayName, variable.DisplayUnitsWithMultiplierName);
            }

            return displayName;
        }
    }
}
