using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.SystemPerformance
{
    /// <summary>
    /// A WAN wrapper around the results of a sys performance operation.
    /// </summary>
    internal class SystemPerformanceRunCallback
    {
        #region Private, Fields
        // The profiles to be written into the run, keyed by case and profile name
        private readonly ConcurrentDictionary<(SystemPerformanceCase, string profileName), ResultProfile> allProfiles = new ConcurrentDictionary<(SystemPerformanceCase, string profileName), ResultProfile>();
        private readonly IOutputVariableCatalogService ov = ServiceDirectory.GetService<IOutputVariableCatalogService>();
        // The profile section in the results
        private readonly ConcurrentDictionary<string, ResultVariableInfo> profileVariablesInResults = new ConcurrentDictionary<string, ResultVariableInfo>();
        private readonly ConcurrentDictionary<string, ResultVariableInfo> nodeVariablesInResults = new ConcurrentDictionary<string, ResultVariableInfo>();

        private static int nextProfileOutputId;

        /// <summary>
        /// Provides access to the profile variables encountered.
        /// </summary>
        public IReadOnlyDictionary<string, ResultVariableInfo> ProfileVariables => this.profileVariablesInResults;

        /// <summary>
        /// Provides access to the node variables encountered.
        /// </summary>
        public IReadOnlyDictionary<string, ResultVariableInfo> NodeVariables => this.nodeVariablesInResults;

        #endregion Private, Fields

        #region Protected, Members

        // query criteria for the tabular data added to the results
        private static readonly TabularDataItemAccessor.QueryCriteria TabularQuery = new TabularDataItemAccessor.QueryCriteria();

        // query criteria for the array data added to the results
        private static readonly ArrayDimensionAccessor.QueryCriteria ArrayDimensionQuery = new ArrayDimensionAccessor.QueryCriteria();

        protected static readonly UnstructureDataItemAccessor.QueryCriteria EmptyUnstructredCriteria = new UnstructureDataItemAccessor.QueryCriteria();
        #endregion Protected, Methods


        #region Public, Methods

        /// <summary>
        /// Write just the profile section
        /// </summary>
        public void PopulateResultProfileVectors(ResultProfile profile, Result result)
        {
            using (profile.StartLoad())
            {
                var tabularItems
                    = result.GetTabularItems(TabularQuery, ArrayDimensionQuery).ToList();

                foreach (var item in tabularItems)
                {
                    foreach (var valueArray in item.ValueArrays)
                    {
                        if (valueArray.DoubleValues != null)
                        {
                            profile.AddValue(GetProfileVariableKey(valueArray), valueArray.DoubleValues);
                        }
                        else if (valueArray.StringValues != null)
                        {
                            profile.AddValue(GetProfileVariableKey(valueArray), valueArray.StringValues);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the data item name.
        /// </summary>
        /// <param name="arrayDimension">The legacy profile.</param>
        /// <returns>The name to be used in the output data item</returns>
        private string GetProfileVariableKey(ArrayDimension arrayDimension)
        {
            var variableKey = ComputeVariableKey(arrayDimension);

            this.profileVariablesInResults.GetOrAdd(variableKey, _ => OnVariableDiscovered(_, arrayDimension.Name, arrayDimension.Measurement));

            return variableKey;
        }

        private static string ComputeVariableKey(ArrayDimension arrayDimension)
        {
            if (!string.IsNullOrWhiteSpace(arrayDimension.DictionaryKey))
            {
                return arrayDimension.DictionaryKey;
            }

            return arrayDimension.Name;
        }

        public static string ComputeVariableKey(ScalarDataItem scalarDataItem)
        {
            if (!string.IsNullOrWhiteSpace(scalarDataItem.DictionaryKey))
            {
                return scalarDataItem.DictionaryKey;
            }

            return scalarDataItem.Name;
        }

        private ResultVariableInfo OnVariableDiscovered(string variableKey, string name, string unitMeasurement)
        {
            string shortDescription;
            string description;

            if (this.ov == null || !this.ov.GetVariableName(variableKey, out shortDescription, out description))
            {
                description = name;
                shortDescription = name;
            }

            var variableInfo = new ResultVariableInfo(name, string.Empty, description, shortDescription, unitMeasurement, doAutoPlot: false, variableKey);
            return variableInfo;
        }

        private ResultVariableInfo OnVariableDiscovered(string variableKey, ArrayDimension dataItem)
          => OnVariableDiscovered(variableKey, dataItem.Name, dataItem.Measurement);

        /// <summary>
        /// Processes the profile.
        /// </summary>
        /// <param name="case">The case.</param>
        /// <param name="profileKey">The profile key.</param>
        /// <param name="profileName">Name of the profile.</param>
        /// <param name="profileTopology">The profile topology.</param>
        /// <returns>Result profile.</returns>
        public ResultProfile ProcessProfile(SystemPerformanceCase @case, string profileKey, string profileName, ProfileTopology profileTopology)
        {
            if (this.allProfiles.TryGetValue((@case, profileName), out var profile))
            {
                return profile;
            }

            var id = Interlocked.Increment(ref nextProfileOutputId);
            profile = new ResultProfile(profileKey, id, profileName, profileTopology);
            profile.SetRelatedCase(@case);
            this.allProfiles[(@case, profileName)] = profile;
            return profile;
        }

        /// <summary>
        /// Processes the scalar variable.
        /// </summary>
        /// <param name="scalarDataItem">The scalar data item.</param>
        /// <returns>System.String.</returns>
        public string ProcessScalarVariable(ScalarDataItem scalarDataItem)
        {
            var variableKey = ComputeVariableKey(scalarDataItem);

            this.nodeVariablesInResults.GetOrAdd(variableKey, _ => this.OnVariableDiscovered(_, scalarDataItem.Name, scalarDataItem.Measurement));

            return variableKey;
        }
        #endregion Public, Methods
    }
}
