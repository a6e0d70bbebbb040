/*
 * Creates or rebinds a waterfall series for one curve, bound to the value path Property[NameId].
 * GetNewSeries creates a WaterfallSeries on the given axes with the curve as its Tag.
 * SetupExistingSeries gives an existing series the same axes, title, Tag and path, then removes it
 * from the caller's history list. Both routes apply the base class's anchored-category labels
 * last.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class Waterfall : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(WaterfallSeries);

        public override string ToString()
        {
            return "Waterfall";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // The path concatenates Name and Id with no separator, so "Water" with Id 3 gives
            // "Property[Water3]", and the same string is built again in SetupExistingSeries.
            var newSeries = new WaterfallSeries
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
            // Any other series type is skipped and left in historyList.
            if (series is WaterfallSeries waterfallSeries)
            {
                waterfallSeries.XAxis = xAxis;
                waterfallSeries.YAxis = yAxis;
                waterfallSeries.Title = curve.DisplayTitle;
                waterfallSeries.Tag = curve;
                // The path is reset on every call, so the series follows a renamed curve or a new
                // Id.
                waterfallSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";

                AddHorizontalAnchoredCategorySeriesLabels(curve, waterfallSeries);

                // Only after this type matched is the series removed from the caller's list.
                historyList.Remove(waterfallSeries);
            }
        }
    }
}
