// Written for this build: the first commit's label and grid layers show their labels with this map
// series but no part holds it. Only the members that its callers use.
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;

namespace Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmLabelSeries
{
    /// <summary>
    /// Labels at the points of a layer: a bubble series (see OfmGeoBubbleSeries) that shows its
    /// labels, with the label settings of the layer. Points without a value (NaN) or with a zero
    /// value are shown only when asked for.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfmGeographicLabelSeries : OfmGeographicLabelSeriesHost<OfmGeoBubbleSeries>
    {
        public static readonly DependencyProperty LatitudeMemberPathProperty = Register(nameof(LatitudeMemberPath), "Latitude");
        public static readonly DependencyProperty LongitudeMemberPathProperty = Register(nameof(LongitudeMemberPath), "Longitude");
        public static readonly DependencyProperty ShowLabelsProperty = Register(nameof(ShowLabels), true);
        public static readonly DependencyProperty SplitOverlapsProperty = Register(nameof(SplitOverlaps), false);
        public static readonly DependencyProperty ShowNaNValuesProperty = Register(nameof(ShowNaNValues), true);
        public static readonly DependencyProperty ShowZeroValuesProperty = Register(nameof(ShowZeroValues), true);
        public static readonly DependencyProperty LabelShiftProperty = Register(nameof(LabelShift), 10);
        public static readonly DependencyProperty ShowHighlightsProperty = Register(nameof(ShowHighlights), false);
        public static readonly DependencyProperty MaxTextWidthProperty = Register(nameof(MaxTextWidth), double.NaN);
        public static readonly DependencyProperty SpaceLabelsProperty = Register(nameof(SpaceLabels), true);
        public static readonly DependencyProperty LabelNameTypeProperty = Register(nameof(LabelNameType), CompletionLabelType.EntityName);
        public static readonly DependencyProperty LabelSettingsProperty = Register<AxisLabelSettings>(nameof(LabelSettings), null);

        public string LatitudeMemberPath { get => (string)GetValue(LatitudeMemberPathProperty); set => SetValue(LatitudeMemberPathProperty, value); }

        public string LongitudeMemberPath { get => (string)GetValue(LongitudeMemberPathProperty); set => SetValue(LongitudeMemberPathProperty, value); }

        public bool ShowLabels { get => (bool)GetValue(ShowLabelsProperty); set => SetValue(ShowLabelsProperty, value); }

        public bool SplitOverlaps { get => (bool)GetValue(SplitOverlapsProperty); set => SetValue(SplitOverlapsProperty, value); }

        public bool ShowNaNValues { get => (bool)GetValue(ShowNaNValuesProperty); set => SetValue(ShowNaNValuesProperty, value); }

        public bool ShowZeroValues { get => (bool)GetValue(ShowZeroValuesProperty); set => SetValue(ShowZeroValuesProperty, value); }

        /// <summary>How far (in pixels) a label stands from its point.</summary>
        public int LabelShift { get => (int)GetValue(LabelShiftProperty); set => SetValue(LabelShiftProperty, value); }

        public bool ShowHighlights { get => (bool)GetValue(ShowHighlightsProperty); set => SetValue(ShowHighlightsProperty, value); }

        /// <summary>The widest a label may be (NaN for no limit).</summary>
        public double MaxTextWidth { get => (double)GetValue(MaxTextWidthProperty); set => SetValue(MaxTextWidthProperty, value); }

        /// <summary>Whether labels of one point are spaced apart.</summary>
        public bool SpaceLabels { get => (bool)GetValue(SpaceLabelsProperty); set => SetValue(SpaceLabelsProperty, value); }

        public CompletionLabelType LabelNameType { get => (CompletionLabelType)GetValue(LabelNameTypeProperty); set => SetValue(LabelNameTypeProperty, value); }

        public AxisLabelSettings LabelSettings { get => (AxisLabelSettings)GetValue(LabelSettingsProperty); set => SetValue(LabelSettingsProperty, value); }

        protected override OfmGeoBubbleSeries CreateSeries()
        {
            return new OfmGeoBubbleSeries(this);
        }

        /// <summary>The labels' settings reach the hosted series through bindings.</summary>
        protected override void OnHostedSeriesUpdated()
        {
            base.OnHostedSeriesUpdated();
            if (HostedSeries == null)
            {
                return;
            }

            Bind(OfmGeoBubbleSeries.XMemberPathProperty, nameof(LongitudeMemberPath));
            Bind(OfmGeoBubbleSeries.YMemberPathProperty, nameof(LatitudeMemberPath));
            Bind(OfmGeoBubbleSeries.ShowLabelsProperty, nameof(ShowLabels));
            Bind(OfmGeoBubbleSeries.SplitOverlapsProperty, nameof(SplitOverlaps));
            Bind(OfmGeoBubbleSeries.ShowEmptyPointsProperty, nameof(ShowNaNValues));
            Bind(OfmGeoBubbleSeries.ShowZeroPointsProperty, nameof(ShowZeroValues));
            Bind(OfmGeoBubbleSeries.ShowHighlightsProperty, nameof(ShowHighlights));
            Bind(OfmGeoBubbleSeries.LabelNameTypeProperty, nameof(LabelNameType));
            Bind(OfmGeoBubbleSeries.LabelSettingsProperty, nameof(LabelSettings));
        }

        private void Bind(DependencyProperty property, string path)
        {
            BindingOperations.SetBinding(HostedSeries, property, new Binding(path) { Source = this });
        }

        private static DependencyProperty Register<T>(string name, T defaultValue)
        {
            return DependencyProperty.Register(name, typeof(T), typeof(OfmGeographicLabelSeries), new PropertyMetadata(defaultValue,
                (sender, e) => ((OfmGeographicLabelSeries)sender).RaisePropertyChanged(name, e.OldValue, e.NewValue)));
        }
    }
}
