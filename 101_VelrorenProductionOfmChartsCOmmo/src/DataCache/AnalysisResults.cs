/*
 * Holds analysis results in a map keyed by strings, most built by AnalysisDataCache.GetResultsKey
 * from a variable and an entity pair, along with shared dates and a start and end date. Add,
 * Remove and Clear change the map and drop the lookup by entity name, which EntityResult rebuilds
 * from the current map when next called. Dispose sets the map to null and marks IsDisposed, which
 * callers can check first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    public class AnalysisResults : IDisposableObject
    {
        /// <summary>
        /// One result per key; adding under an existing key replaces the stored result.
        /// </summary>
        private Dictionary<string, AnalysisResult> resultDictionary;
        /// <summary>
        /// Built on the first EntityResult call and dropped whenever results are added, removed or
        /// cleared, so the next call rebuilds it.
        /// </summary>
        private Dictionary<string, AnalysisResult> entityDictionary;
        /// <summary>
        /// Dispose check
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Dates of result values
        /// </summary>
        public IList<DateTime> UniqueDates { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// The map starts empty, while the entity lookup stays null until the first EntityResult
        /// call.
        /// </summary>
        public AnalysisResults(IList<DateTime> uniqueDates)
        {
            UniqueDates = uniqueDates;
            resultDictionary = new Dictionary<string, AnalysisResult>();
        }

        public void Add(EntityPair entityPair, AnalysisResult result,
            ContainerVariableViewModel containerVariable)
        {
            // The key comes from the shared cache, so Find with the same pair and variable gets
            // this result back.
            var key = AnalysisDataCache.Instance.GetResultsKey(containerVariable, entityPair);
            resultDictionary[key] = result;
            entityDictionary = null;
        }

        public void Add(string key, AnalysisResult result)
        {
            resultDictionary[key] = result;
            entityDictionary = null;
        }

        public bool Remove(string key)
        {
            // The lookup is dropped even when the key is absent and false is returned.
            entityDictionary = null;
            return resultDictionary.Remove(key);
        }

        public void Clear()
        {
            // The result map is replaced and the entity-name lookup is dropped for rebuilding.
            resultDictionary = new Dictionary<string, AnalysisResult>();
            entityDictionary = null;
        }

        /// <summary>
        /// Returns null when no result is stored under the key.
        /// </summary>
        public AnalysisResult Find(EntityPair entityPair, ContainerVariableViewModel containerVariable)
        {
            var key = AnalysisDataCache.Instance.GetResultsKey(containerVariable, entityPair);
            AnalysisResult analysisResult;
            resultDictionary.TryGetValue(key, out analysisResult);
            return analysisResult;
        }

        /// <summary>
        /// Builds the key from an entity-pair key string instead of an EntityPair.
        /// </summary>
        public AnalysisResult Find(string entityPairKey, ContainerVariableViewModel containerVariable)
        {
            var key = AnalysisDataCache.Instance.GetResultsKey(containerVariable, entityPairKey);
            AnalysisResult analysisResult;
            resultDictionary.TryGetValue(key, out analysisResult);
            return analysisResult;
        }

        public IList<KeyValuePair<string,AnalysisResult>> Results()
        {
            // Returns a copied list of pairs, so callers can iterate while the map is changed.
            return resultDictionary.ToList();
        }

        public AnalysisResult EntityResult(string entityName)
        {
            AnalysisResult analysisResult;
            if (entityDictionary == null)
            {
                entityDictionary = new Dictionary<string, AnalysisResult>();
                foreach (var analysisResultValue in resultDictionary.Values)
                {
                    // Each entity is cast to NamedWorkspaceItem; a result whose entity is not one
                    // throws InvalidCastException during the rebuild.
                    var name = ((NamedWorkspaceItem)analysisResultValue.EntityPair.Entity).Name;
                    // When several results share an entity name, the first one met while
                    // enumerating the map is kept and later ones are skipped.
                    if (!entityDictionary.ContainsKey(name))
                    {
                        entityDictionary.Add(name, analysisResultValue);
                    }
                }
            }
            // An unknown name returns null.
            return (!entityDictionary.TryGetValue(entityName, out analysisResult)) ? null : analysisResult;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            resultDictionary = null;
            IsDisposed = true;
        }
    }
}
