/*
 * These interfaces nest plot data: a plot holds lines, and each line holds X/Y points plus a
 * description, a group tag, a tuning line type and a tuning temperature.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Security.Cryptography;

namespace PipesimCSLink
{
    public interface IPsPoint
    {
        double X { get; set; }
        double Y { get; set; }
    }

    public interface IPsLineData
    {
        /// <summary>
        /// The list is getter-only, so callers change points through the returned list rather than
        /// by replacing it.
        /// </summary>
        List<IPsPoint> Points { get; }
        String Description { get; set; }
        String GroupTag { get; set; }
        TuningLineType LineType { get; set; }
        double TuningTemperature { get; set; }
    }

    public interface IPsPlotData
    {
        List<IPsLineData> Lines { get; }
        String Title { get; set; }
        TuningPlotType PlotType { get; set; }
    }
}
