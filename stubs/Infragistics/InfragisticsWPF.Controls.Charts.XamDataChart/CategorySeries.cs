// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the category series (one value per category of a category X axis): anchored series that
// read one value member of each item, and stacked series whose fragments each read one. They keep
// their axes and settings and raise RenderRequested when asked to render; nothing is drawn.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public partial class RenderRequestedEventArgs : EventArgs
    {
        public RenderRequestedEventArgs(bool animate)
        {
            Animate = animate;
        }

        public bool Animate { get; }
    }

    public abstract partial class Series
    {
        /// <summary>Raised each time the series is asked to render.</summary>
        public event EventHandler<RenderRequestedEventArgs> RenderRequested;

        internal void RaiseRenderRequested(bool animate)
        {
            RenderRequested?.Invoke(this, new RenderRequestedEventArgs(animate));
        }

        /// <summary>Registers the series with its new axis (and off its old one).</summary>
        internal void OnAxisChanged(DependencyPropertyChangedEventArgs e)
        {
            (e.OldValue as Axis)?.DeregisterSeries(this);
            (e.NewValue as Axis)?.RegisterSeries(this);
        }
    }

    public abstract partial class CategorySeries : MarkerSeries
    {
    }

    public abstract partial class AnchoredCategorySeries : CategorySeries
    {
        public static readonly DependencyProperty ValueMemberPathProperty = DependencyProperty.Register(
            nameof(ValueMemberPath), typeof(string), typeof(AnchoredCategorySeries));

        public string ValueMemberPath
        {
            get { return (string)GetValue(ValueMemberPathProperty); }
            set { SetValue(ValueMemberPathProperty, value); }
        }
    }

    public abstract partial class HorizontalAnchoredCategorySeries : AnchoredCategorySeries
    {
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            nameof(XAxis), typeof(CategoryAxisBase), typeof(HorizontalAnchoredCategorySeries),
            new PropertyMetadata(null, (d, e) => ((Series)d).OnAxisChanged(e)));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
            nameof(YAxis), typeof(NumericYAxis), typeof(HorizontalAnchoredCategorySeries),
            new PropertyMetadata(null, (d, e) => ((Series)d).OnAxisChanged(e)));

        public CategoryAxisBase XAxis
        {
            get { return (CategoryAxisBase)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        public NumericYAxis YAxis
        {
            get { return (NumericYAxis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }
    }

    public partial class LineSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class AreaSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class SplineSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class SplineAreaSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class StepLineSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class StepAreaSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class PointSeries : HorizontalAnchoredCategorySeries
    {
    }

    public partial class WaterfallSeries : HorizontalAnchoredCategorySeries
    {
    }

    /// <summary>One layer of a stacked series: the value member it reads, its brush and title.</summary>
    public partial class StackedFragmentSeries : DependencyObject
    {
        public string ValueMemberPath { get; set; }

        public Brush Brush { get; set; }

        public object Title { get; set; }
    }

    public partial class StackedSeriesCollection : ObservableCollection<StackedFragmentSeries>
    {
    }

    public abstract partial class StackedSeriesBase : CategorySeries
    {
        public StackedSeriesCollection Series { get; } = new StackedSeriesCollection();
    }

    public abstract partial class HorizontalStackedSeriesBase : StackedSeriesBase
    {
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.Register(
            nameof(XAxis), typeof(CategoryAxisBase), typeof(HorizontalStackedSeriesBase),
            new PropertyMetadata(null, (d, e) => ((Series)d).OnAxisChanged(e)));

        public static readonly DependencyProperty YAxisProperty = DependencyProperty.Register(
            nameof(YAxis), typeof(NumericYAxis), typeof(HorizontalStackedSeriesBase),
            new PropertyMetadata(null, (d, e) => ((Series)d).OnAxisChanged(e)));

        public CategoryAxisBase XAxis
        {
            get { return (CategoryAxisBase)GetValue(XAxisProperty); }
            set { SetValue(XAxisProperty, value); }
        }

        public NumericYAxis YAxis
        {
            get { return (NumericYAxis)GetValue(YAxisProperty); }
            set { SetValue(YAxisProperty, value); }
        }
    }

    /// <summary>The series that draws one fragment of a stacked series; it knows its stack.</summary>
    public abstract partial class FragmentBase : HorizontalAnchoredCategorySeries
    {
        public StackedSeriesBase ParentSeries { get; set; }
    }

    public abstract partial class SplineFragmentBase : HorizontalAnchoredCategorySeries
    {
        public StackedSeriesBase ParentSeries { get; set; }
    }

    public partial class LineFragment : FragmentBase
    {
    }

    public partial class AreaFragment : FragmentBase
    {
    }

    public partial class SplineFragment : SplineFragmentBase
    {
    }

    public partial class SplineAreaFragment : SplineFragmentBase
    {
    }

    public partial class StackedLineSeries : HorizontalStackedSeriesBase
    {
    }

    public partial class StackedAreaSeries : HorizontalStackedSeriesBase
    {
    }

    public partial class StackedSplineSeries : HorizontalStackedSeriesBase
    {
    }

    public partial class StackedSplineAreaSeries : HorizontalStackedSeriesBase
    {
    }

    public partial class Stacked100AreaSeries : HorizontalStackedSeriesBase
    {
    }

    public partial class Stacked100SplineAreaSeries : HorizontalStackedSeriesBase
    {
    }
}
