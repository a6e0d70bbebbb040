/*
 * Defines the base for category chart types, which build a new Infragistics series for a curve or
 * rebind an existing one, and a Bar type that does this with stacked column series. A caller uses
 * GetNewSeries for a fresh series, or SetupExistingSeries to point a reused one at the curve's
 * axes, title and fragment series. The base also remembers the split last applied to each series,
 * compared with SplitChanged and stored with RecordSplit. Its label helpers attach behaviors whose
 * axes, visibility, spacing and font follow the series and curve through bindings.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Interactivity;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// Subclasses supply the series type and the create and rebind steps; the split table and label
    /// wiring are shared.
    /// </summary>
    public abstract class OfmCategoryChartType
    {
        /// <summary>
        /// The split last applied to each series. One instance of a chart type serves every
        /// curve, so the split is kept per series.
        /// </summary>
        private readonly ConditionalWeakTable<Series, object> LastSplitBySeries = new ConditionalWeakTable<Series, object>();

        /// <summary>
        /// True when no split is recorded for the series yet, or the split differs from the
        /// recorded one; Equals handles nulls, so two null splits are the same.
        /// </summary>
        protected bool SplitChanged(Series series, object splitBy)
        {
            // Example: before any RecordSplit, TryGetValue fails and the result is true; after
            // RecordSplit(s, "A"), SplitChanged(s, "A") is false and SplitChanged(s, "B") is true.
            return !LastSplitBySeries.TryGetValue(series, out var lastSplitBy) || !Equals(splitBy, lastSplitBy);
        }

        /// <summary>
        /// Records the split applied to the series, replacing any earlier one.
        /// </summary>
        protected void RecordSplit(Series series, object splitBy)
        {
            // ConditionalWeakTable.Add throws if the key is already present, so the old entry is
            // removed first; Remove on an absent key just returns false.
            LastSplitBySeries.Remove(series);
            LastSplitBySeries.Add(series, splitBy);
        }

        /// <summary>
        /// The series class this chart type produces; Bar reports OfmStackedColumnSeries, the same
        /// type its GetNewSeries creates.
        /// </summary>
        public abstract Type SeriesType { get; }

        /// <summary>
        /// Bar's implementation does not read chartType.
        /// </summary>
        public abstract Series GetNewSeries(
            CurveViewModel curve,
            NumericYAxis yAxis,
            CategoryXAxis xAxis,
            ObservableCollection<StackedFragmentSeries> fragmentSeries,
            OfmCategoryChartType chartType);

        /// <summary>
        /// Bar rebinds only series of its own type and removes them from historyList; any other
        /// series is left unchanged and stays in the list.
        /// </summary>
        public abstract void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList);

        /// <summary>
        /// The label behavior takes its axes from the series and its visibility, spacing and font
        /// from the curve, so axis or style edits redraw the labels without rebuilding the series.
        /// </summary>
        protected void AddHorizontalAnchoredCategorySeriesLabels(CurveViewModel curve, HorizontalAnchoredCategorySeries series)
        {
            var behavior = new SeriesLabelBehavior();

            // Each binding names its Source explicitly, so it resolves without relying on any
            // DataContext.
            Binding behaviorXAxisBinding = new Binding() { Source = series, Path = new System.Windows.PropertyPath("XAxis") };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.XAxisProperty, behaviorXAxisBinding);

            Binding behaviorYAxisBinding = new Binding() { Source = series, Path = new System.Windows.PropertyPath("YAxis") };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.YAxisProperty, behaviorYAxisBinding);

            Binding binding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.IsVisible") };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.ShowLabelsProperty, binding);

            // Spacing is read from the curve's Parent rather than from the curve itself.
            Binding spaceLabelsBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("Parent.SpaceLabels") };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.SpaceLabelsProperty, spaceLabelsBinding);

            // The converters turn the model's colour, font name and italic and bold flags into the
            // Brush, FontFamily, FontStyle and FontWeight values the behavior's properties hold.
            var brushBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Color"), Converter = new OfmColorConverter() };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.FontBrushProperty, brushBinding);

            var fontFamilyBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Name"), Converter = new FontNameToFontFamilyConverter() };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.FontFamilyProperty, fontFamilyBinding);

            var fontSizeBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Size") };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.FontSizeProperty, fontSizeBinding);

            var fontStyleBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.IsItalic"), Converter = new BoolToItalicConverter() };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.FontStyleProperty, fontStyleBinding);

            var fontWeightBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.IsBold"), Converter = new BoolToBoldConverter() };
            BindingOperations.SetBinding(behavior, SeriesLabelBehavior.FontWeightProperty, fontWeightBinding);

            // Bindings are set before the behavior is attached; until then, change callbacks reach
            // RenderLabels, which returns early without an associated series. After attaching,
            // labels are drawn on each render request.
            Interaction.GetBehaviors(series).Add(behavior);
        }

        /// <summary>
        /// This is a stacked segment series rendered vertically.
        /// </summary>
        /// <param name="curve">The curve</param>
        /// <param name="series">The series</param>
        protected void AddHorizontalStackedSeriesBaseLabels(
            CurveViewModel curve,
            HorizontalStackedSeriesBase series)
        {
            // Mirrors AddHorizontalAnchoredCategorySeriesLabels step for step but targets
            // StackedSeriesLabelBehavior's properties, so a change to one binding list likely
            // needs the same change here.
            var behavior = new StackedSeriesLabelBehavior();

            Binding behaviorXAxisBinding = new Binding() { Source = series, Path = new System.Windows.PropertyPath("XAxis") };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.XAxisProperty, behaviorXAxisBinding);

            Binding behaviorYAxisBinding = new Binding() { Source = series, Path = new System.Windows.PropertyPath("YAxis") };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.YAxisProperty, behaviorYAxisBinding);

            Binding binding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.IsVisible") };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.ShowLabelsProperty, binding);

            Binding spaceLabelsBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("Parent.SpaceLabels") };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.SpaceLabelsProperty, spaceLabelsBinding);

            var brushBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Color"), Converter = new OfmColorConverter() };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.FontBrushProperty, brushBinding);

            var fontFamilyBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Name"), Converter = new FontNameToFontFamilyConverter() };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.FontFamilyProperty, fontFamilyBinding);

            var fontSizeBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.Size") };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.FontSizeProperty, fontSizeBinding);

            var fontStyleBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.IsItalic"), Converter = new BoolToItalicConverter() };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.FontStyleProperty, fontStyleBinding);

            var fontWeightBinding = new Binding() { Source = curve, Path = new System.Windows.PropertyPath("SeriesLabel.Font.IsBold"), Converter = new BoolToBoldConverter() };
            BindingOperations.SetBinding(behavior, StackedSeriesLabelBehavior.FontWeightProperty, fontWeightBinding);

            // Attaching the behavior here hooks it to the stacked series.
            Interaction.GetBehaviors(series).Add(behavior);
        }
    }

    /// <summary>
    /// Chart type whose curves are drawn as OfmStackedColumnSeries built from fragment series.
    /// </summary>
    public class Bar : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(OfmStackedColumnSeries);


        public override string ToString()
        {
            // Returns the fixed name "Bar".
            return "Bar";
        }

        public override Series GetNewSeries(
            CurveViewModel curve,
            NumericYAxis yAxis,
            CategoryXAxis xAxis,
            ObservableCollection<StackedFragmentSeries> fragmentSeries,
            OfmCategoryChartType chartType)
        {
            // The curve is kept in Tag so code holding only the series can reach its curve; Title
            // is copied once, not bound, so a later DisplayTitle change needs SetupExistingSeries
            // to show.
            return new OfmStackedColumnSeries()
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Title = curve.DisplayTitle,
                Tag = curve,
                Series = fragmentSeries
            };
        }

        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // The as-cast makes a series of another type a silent no-op instead of an exception.
            var obj = series as OfmStackedColumnSeries;
            if (obj != null)
            {
                // Same assignments as GetNewSeries, so a reused series ends up configured the same
                // as a new one.
                obj.XAxis = xAxis;
                obj.YAxis = yAxis;
                obj.Title = curve.DisplayTitle;
                obj.Tag = curve;
                obj.Series = fragmentSeries;
                // Taking the series out of historyList records that it was reused; List.Remove
                // returns false without error if it was not there.
                historyList.Remove(obj);
            }
        }
    }
}
