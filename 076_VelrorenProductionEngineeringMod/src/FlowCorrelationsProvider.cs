/*
 * Builds and caches two lookups for each flow direction over the flow correlation entry points
 * that PluginsHelper.Instance exposes: engine name to display name, and display name back to the
 * entry point. Both getters build all four dictionaries on their first call and afterwards return
 * the cached instances. InitializeFlowCorrelationDictionary rebuilds everything from the current
 * plugin lists and can be called again when correlations change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FlowCorrelationsProvider
    {
        /// <summary>
        /// All four fields stay null until the first initialization and are always assigned
        /// together, so the getters only check the two name dictionaries to detect that state.
        /// </summary>
        private Dictionary<string, string> _verticalNameToDisplayNameDictionary;
        private Dictionary<string, string> _horizontalNameToDisplayNameDictionary;
        private Dictionary<string, FlowCorrelationEntryPoint> _verticalDisplayNameToCorrelationDictionary;
        private Dictionary<string, FlowCorrelationEntryPoint> _horizontalDisplayNameToCorrelationDictionary;

        public Dictionary<string, string> GetEngineNameToDisplayNameDictionary(FlowCorrelationEntryPointType type)
        {
            if (_verticalNameToDisplayNameDictionary == null || _horizontalNameToDisplayNameDictionary == null)
            {
                InitializeFlowCorrelationDictionary();
            }

            // Any type other than VerticalFlow gets the horizontal lookup.
            if (type != FlowCorrelationEntryPointType.VerticalFlow)
            {
                return _horizontalNameToDisplayNameDictionary;
            }

            return _verticalNameToDisplayNameDictionary;
        }

        public Dictionary<string, FlowCorrelationEntryPoint> GetDisplayNameToCorrelationDictionary(FlowCorrelationEntryPointType type)
        {
            if (_verticalNameToDisplayNameDictionary == null || _horizontalNameToDisplayNameDictionary == null)
            {
                InitializeFlowCorrelationDictionary();
            }

            // As in the other getter, every non-vertical type falls through to the horizontal
            // dictionary.
            if (type != FlowCorrelationEntryPointType.VerticalFlow)
            {
                return _horizontalDisplayNameToCorrelationDictionary;
            }

            return _verticalDisplayNameToCorrelationDictionary;
        }

        /// <summary>
        /// Used to re-initialize flow correlation dictionary (needed when new correlation is added to the cli.
        /// </summary>
        public void InitializeFlowCorrelationDictionary()
        {
            // New instances replace the old ones instead of clearing them, so dictionaries
            // returned earlier keep their old contents and callers must fetch them again after a
            // rebuild.
            _verticalNameToDisplayNameDictionary = new Dictionary<string, string>();
            _verticalDisplayNameToCorrelationDictionary = new Dictionary<string, FlowCorrelationEntryPoint>();
            _horizontalNameToDisplayNameDictionary = new Dictionary<string, string>();
            _horizontalDisplayNameToCorrelationDictionary = new Dictionary<string, FlowCorrelationEntryPoint>();

            FillLocalDictionaries(PluginsHelper.Instance.VerticalFlowCorrelationEntryPoints, _verticalNameToDisplayNameDictionary, _verticalDisplayNameToCorrelationDictionary);
            FillLocalDictionaries(PluginsHelper.Instance.HorizontalFlowCorrelationEntryPoints, _horizontalNameToDisplayNameDictionary, _horizontalDisplayNameToCorrelationDictionary);
        }

        private void FillLocalDictionaries(IEnumerable<FlowCorrelationEntryPoint> flowCorrelationEntryPoints,
                                            Dictionary<string, string> engineNameToDisplayName,
                                            Dictionary<string, FlowCorrelationEntryPoint> displayNameToCorrelationEntryPoint)
        {
            // Convert to IList to avoid multiple enumeration
            var flowCorrelationEntryPointsList = flowCorrelationEntryPoints as IList<FlowCorrelationEntryPoint> ?? flowCorrelationEntryPoints.ToList();

            // Dictionary value is only true if display name is duplicated
            var duplicates = flowCorrelationEntryPointsList.GroupBy(x => x.DisplayName)
                                .ToDictionary(y => y.Key, z => z.Count() > 1);

            // Display names are made distinct here. A name shared by several entries, or any entry
            // whose plugin display name equals PlugInServices.pvtToolBox, gets the plugin display
            // name appended in parentheses. For example, two "X" entries from plugins A and B
            // become "X (A)" and "X (B)".
            foreach (var flowCorrelationEntryPoint in flowCorrelationEntryPointsList)
            {
                var displayName =
                    (duplicates[flowCorrelationEntryPoint.DisplayName] || flowCorrelationEntryPoint.Plugin.DisplayName.Equals(PlugInServices.pvtToolBox, StringComparison.InvariantCulture)) ?
                    (flowCorrelationEntryPoint.DisplayName + " (" + flowCorrelationEntryPoint.Plugin.DisplayName + ")") : flowCorrelationEntryPoint.DisplayName;

                // Indexer assignment is used instead of Add, so a repeated engine name or
                // resulting display name overwrites the earlier entry rather than throwing, and
                // the last one wins.
                engineNameToDisplayName[flowCorrelationEntryPoint.Name] = displayName;
                displayNameToCorrelationEntryPoint[displayName] = flowCorrelationEntryPoint;
            }
        }
    }
}
