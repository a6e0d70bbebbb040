/*
 * Plot data made of a title, a plot type and a list of lines, with a static helper that groups
 * plots by plot type into merged plots.
 */
using System.Collections.Generic;

namespace PipesimCSLink
{
    public class PsPlotData : IPsPlotData
    {
        public string Title { get; set; }
        public TuningPlotType PlotType { get; set; }
        public List<IPsLineData> Lines { get; } = new List<IPsLineData>();

        /// <summary>
        /// Use this method when you want to use IPsLineData.GroupTag; for example to merge Temperature Tuning lines
        /// </summary>
        public static List<IPsPlotData> MergePlotsByType(IEnumerable<IPsPlotData> plots)
        {
            var res = new List<IPsPlotData>();

            foreach (var plot in plots)
            {
                // Linear search of the results so far. A new type creates a merged plot, which
                // takes the title of the first input plot of that type.
                var existing = res.Find(x => x.PlotType == plot.PlotType);
                if (existing == null)
                {
                    existing = new PsPlotData { Title = plot.Title, PlotType = plot.PlotType };
                    res.Add(existing);
                }

                // Appends the lines in input order, sharing the line objects with the input plots.
                // For example, A(type T), B(type U), C(type T) give two plots: T with A's title
                // and A's lines then C's, and U with B's lines.
                existing.Lines.AddRange(plot.Lines);
            }

            return res;
        }
    }
}
