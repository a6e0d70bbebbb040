using System;

namespace Velroren.Production.Gis.Symbol
{
    /// <summary>
    /// Chart drawn as bars, horizontal unless VerticalBar is set.
    /// </summary>
    public interface IBarChartSymbol : IChartSymbol, I3DSymbol, ISymbol, ICloneable
    {
        /// <summary>
        /// The size of each bar in the chart.
        /// </summary>
        int BarSize { get; set; }

        /// <summary>
        /// Is the chart drawn by using vertical bars?
        /// </summary>
        bool VerticalBar { get; set; }

        /// <summary>
        /// What is the maximum value in the data set?
        /// </summary>
        double MaxValue { get; set; }
    }
}
