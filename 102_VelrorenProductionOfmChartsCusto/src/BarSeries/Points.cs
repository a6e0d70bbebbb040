/*
 * Creates or rebinds a point series for one curve, bound to the value path Property[NameId].
 * GetNewSeries builds a PointSeries on the given axes with the curve as its Tag.
 * SetupExistingSeries reapplies the axes, title, Tag and path to a series already on the chart and
 * takes it out of the caller's history list. Both paths end with the base class's
 * anchored-category label step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class Points : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(PointSeries);

        public override string ToString()
        {
            return "Points";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // The path joins Name and Id with no separator, so a curve named "Oil" with Id 7 reads
            // "Property[Oil7]", and SetupExistingSeries builds the same string.
            var newSeries = new PointSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Title = curve.DisplayTitle,
                ValueMemberPath = "Property[" + curve.Name + curve.Id + "]",
                Tag = curve
            };

            AddHorizontalAnchoredCategorySeriesLabels(curve, newSeries);

            return newSeries;
        }

        public override void SetupExistingSeries(Infragistics.Controls.Charts.Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Infragistics.Controls.Charts.Series> historyList)
        {
            // A series of another type is neither updated nor removed from historyList.
            if (series is PointSeries pointSeries)
            {
                pointSeries.XAxis = xAxis;
                pointSeries.YAxis = yAxis;
                pointSeries.Title = curve.DisplayTitle;
                pointSeries.Tag = curve;
                // The path is rebuilt on every call, so a changed Name or Id moves the existing
                // series to the new member.
                pointSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";

                AddHorizontalAnchoredCategorySeriesLabels(curve, pointSeries);

                // Only a matched, rebound series leaves the caller's list.
                historyList.Remove(pointSeries);
            }
        }
    }
}
