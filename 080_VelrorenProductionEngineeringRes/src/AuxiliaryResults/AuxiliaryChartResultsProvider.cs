/*
 * Builds one chart result for each series in a plot parser, in the parser's order; a null parser
 * leaves the list empty instead of throwing.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxiliaryChartResultsProvider
    {
        /// <summary>
        /// The list is created at construction, so callers get an empty list rather than null.
        /// </summary>
        public List<AuxiliaryChartResult> Lines { get; } = new List<AuxiliaryChartResult>();

        public AuxiliaryChartResultsProvider(PlotParser parser)
        {
            if (parser == null)
            {
                return;
            }

            foreach (var series in parser.Series)
            {
                var auxiliaryChartResult = new AuxiliaryChartResult(series);
                Lines.Add(auxiliaryChartResult);
            }
        }
    }
}
