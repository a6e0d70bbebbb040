using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Cache of analysis results, clearable in whole or by part.
    /// </summary>
    public interface IAnalysisDataCache
    {
        void Clear();
        void ClearPatterns();
        void ClearForecasts();

        void ClearIdentifier(string identifier);

        /// <summary>
        /// Merges results for the given entity pairs and variables under the given data options.
        /// </summary>
        AnalysisResults GetAndMergeResultsFor(IList<EntityPair> entityPairs, IList<ContainerVariableViewModel> variables, AnalysisDataOptions dataOptions);
    }
}
