// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: chart axes, which keep their settings and the series registered with them. A numeric axis
// takes its actual range from its set limits, else from its series' ranges, and converts between
// values and screen positions (linearly or on a log scale); nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public enum NumericScaleMode
    {
        Linear,
        Logarithmic
    }

    /// <summary>
    /// The part of the chart's world (0 to 1 in both directions) that is shown, the screen area it
    /// is shown in, and whether the axis runs backwards.
    /// </summary>
    public partial class ScalerParams
    {
        public ScalerParams(Rect windowRect, Rect viewportRect, bool isInverted)
        {
            WindowRect = windowRect;
            ViewportRect = viewportRect;
            IsInverted = isInverted;
        }

        public Rect WindowRect { get; }

        public Rect ViewportRect { get; }

        public bool IsInverted { get; }
    }

    public abstract partial class Axis : Control
    {
        private readonly List<Series> series = new List<Series>();

        public string Title { get; set; }

        public AxisLabelSettings LabelSettings { get; set; }

        public TitleSettings TitleSettings { get; set; }

        public bool IsInverted { get; set; }

        protected IEnumerable<Series> RegisteredSeries => series;

        public void RegisterSeries(Series item)
        {
            if (!series.Contains(item))
            {
                series.Add(item);
            }
        }

        public void DeregisterSeries(Series item)
        {
            series.Remove(item);
        }

        /// <summary>
        /// Takes the range again; true when it changed.
        /// </summary>
        public virtual bool UpdateRange()
        {
            return false;
        }

        public virtual double GetScaledValue(double unscaledValue, ScalerParams scalerParams)
        {
            return unscaledValue;
        }

        public virtual double GetUnscaledValue(double scaledValue, ScalerParams scalerParams)
        {
            return scaledValue;
        }
    }

    public abstract partial class NumericAxisBase : Axis
    {
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register(
            nameof(MinimumValue), typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
            nameof(MaximumValue), typeof(double), typeof(NumericAxisBase), new PropertyMetadata(double.NaN));

        public double MinimumValue
        {
            get { return (double)GetValue(MinimumValueProperty); }
            set { SetValue(MinimumValueProperty, value); }
        }

        public double MaximumValue
        {
            get { return (double)GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }

        public double ActualMinimumValue { get; private set; }

        public double ActualMaximumValue { get; private set; } = 1;

        public NumericScaleMode ScaleMode { get; set; }

        public override bool UpdateRange()
        {
            var ranges = RegisteredSeries.Select(s => s.GetRangeFor(this)).Where(r => r != null).ToList();
            var minimum = !double.IsNaN(MinimumValue) ? MinimumValue : ranges.Count > 0 ? ranges.Min(r => r.Minimum) : 0;
            var maximum = !double.IsNaN(MaximumValue) ? MaximumValue : ranges.Count > 0 ? ranges.Max(r => r.Maximum) : 1;
            var changed = minimum != ActualMinimumValue || maximum != ActualMaximumValue;
            ActualMinimumValue = minimum;
            ActualMaximumValue = maximum;
            if (changed)
            {
                foreach (var item in RegisteredSeries.ToList())
                {
                    item.RenderSeries(false);
                }
            }

            return changed;
        }

        /// <summary>
        /// The value's place on the axis as a fraction (0 at the minimum, 1 at the maximum), on a
        /// log scale when the scale mode asks for it.
        /// </summary>
        protected double ToFraction(double value)
        {
            if (ScaleMode == NumericScaleMode.Logarithmic)
            {
                return (Math.Log10(value) - Math.Log10(ActualMinimumValue)) / (Math.Log10(ActualMaximumValue) - Math.Log10(ActualMinimumValue));
            }

            return (value - ActualMinimumValue) / (ActualMaximumValue - ActualMinimumValue);
        }

        protected double FromFraction(double fraction)
        {
            if (ScaleMode == NumericScaleMode.Logarithmic)
            {
                return Math.Pow(10, Math.Log10(ActualMinimumValue) + fraction * (Math.Log10(ActualMaximumValue) - Math.Log10(ActualMinimumValue)));
            }

            return ActualMinimumValue + fraction * (ActualMaximumValue - ActualMinimumValue);
        }
    }

    public abstract partial class StraightNumericAxisBase : NumericAxisBase
    {
    }

    /// <summary>
    /// Runs left to right across the viewport.
    /// </summary>
    public partial class NumericXAxis : StraightNumericAxisBase
    {
        public override double GetScaledValue(double unscaledValue, ScalerParams scalerParams)
        {
            var fraction = ToFraction(unscaledValue);
            if (scalerParams.IsInverted)
            {
                fraction = 1 - fraction;
            }

            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            return viewport.Left + (fraction - window.Left) / window.Width * viewport.Width;
        }

        public override double GetUnscaledValue(double scaledValue, ScalerParams scalerParams)
        {
            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            var fraction = window.Left + (scaledValue - viewport.Left) / viewport.Width * window.Width;
            return FromFraction(scalerParams.IsInverted ? 1 - fraction : fraction);
        }
    }

    /// <summary>
    /// Runs bottom to top across the viewport.
    /// </summary>
    public partial class NumericYAxis : StraightNumericAxisBase
    {
        public override double GetScaledValue(double unscaledValue, ScalerParams scalerParams)
        {
            var fraction = 1 - ToFraction(unscaledValue);
            if (scalerParams.IsInverted)
            {
                fraction = 1 - fraction;
            }

            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            return viewport.Top + (fraction - window.Top) / window.Height * viewport.Height;
        }

        public override double GetUnscaledValue(double scaledValue, ScalerParams scalerParams)
        {
            var window = scalerParams.WindowRect;
            var viewport = scalerParams.ViewportRect;
            var fraction = window.Top + (scaledValue - viewport.Top) / viewport.Height * window.Height;
            return FromFraction(1 - (scalerParams.IsInverted ? 1 - fraction : fraction));
        }
    }

    public abstract partial class CategoryAxisBase : Axis
    {
    }

    public partial class CategoryXAxis : CategoryAxisBase
    {
    }

    /// <summary>
    /// The data context of one axis label: the labelled value (or item) and its axis.
    /// </summary>
    public partial class AxisItemDataContext
    {
        public object Item { get; set; }

        public Axis Axis { get; set; }
    }

    public partial class AxisRange
    {
        public AxisRange(double minimum, double maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public double Minimum { get; }

        public double Maximum { get; }
    }
}
