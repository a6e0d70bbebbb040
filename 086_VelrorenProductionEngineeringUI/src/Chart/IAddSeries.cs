/*
 * Declares the ways a chart area accepts a new series from a pair of X and Y parameter data sets;
 * each method returns the SeriesDefinition it creates, and implementations are disposable.
 */
using System;

namespace Velroren.Production.Engineering.UI.Chart
{
    public interface IAddSeries : IDisposable
    {
        /// <summary>
        /// This overload takes explicit axis definitions and controls whether points are shown.
        /// </summary>
        SeriesDefinition AddSeries(string label, IParameterData dataX, IParameterData dataY, SeriesStyleType styleType, SeriesSortOrder sortOrder, AxisDefinition axisX, AxisDefinition axisY, bool pointsVisible = true);

        SeriesDefinition AddSeries(IParameterData dataX, IParameterData dataY, SeriesStyleType styleType = SeriesStyleType.Line, SeriesSortOrder sortOrder = SeriesSortOrder.None);

        /// <summary>
        /// This overload picks axes by position; both positions default to UnSpecified, and
        /// resetAutoMinMax defaults to true.
        /// </summary>
        SeriesDefinition AddSeries(string label, IParameterData dataX, IParameterData dataY, SeriesStyleType styleType = SeriesStyleType.Line, SeriesSortOrder sortOrder = SeriesSortOrder.None, AxisPosition axisPositionX = AxisPosition.UnSpecified, AxisPosition axisPositionY = AxisPosition.UnSpecified, bool resetAutoMinMax = true);

        /// <summary>
        /// Adds a straight line that isHorizontal marks as horizontal or not, and takes no style
        /// type.
        /// </summary>
        SeriesDefinition AddStraightLine(string label, IParameterData dataX, IParameterData dataY, SeriesSortOrder sortOrder, AxisDefinition axisX, AxisDefinition axisY, bool isHorizontal);
    }
}
