/*
 * Creates or rebinds a step area series for one curve, with its values read from Property[NameId].
 * GetNewSeries builds a StepAreaSeries on the given axes and tags it with the curve.
 * SetupExistingSeries applies the same axes, title, Tag and value path to a series already present
 * and then removes it from historyList. Both paths finish with the base class's anchored-category
 * labels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
   public class StepLineFill : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(StepAreaSeries);

        public override string ToString()
        {
            return "StepLineFill";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // Name and Id are joined directly: a curve named "Gas" with Id 12 binds to
            // "Property[Gas12]".
            var newSeries = new StepAreaSeries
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
            // If the series is not a StepAreaSeries, nothing happens and it stays in historyList.
            if (series is StepAreaSeries stepSeries)
            {
                stepSeries.XAxis = xAxis;
                stepSeries.YAxis = yAxis;
                stepSeries.Title = curve.DisplayTitle;
                stepSeries.Tag = curve;
                // Recomputing the path here keeps a reused series bound to the curve's current
                // Name and Id.
                stepSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";

                AddHorizontalAnchoredCategorySeriesLabels(curve, stepSeries);

                // The rebound series is taken out of the caller's list.
                historyList.Remove(stepSeries);
            }
        }
    }
}
