/*
 * Turns CurrentValue into a percentage of the span from StartValue to EndValue and publishes it as
 * ProgressText and ArcAngle for the control's XAML. A change to CurrentValue is the only thing
 * that triggers a recompute. It runs UpdateArc, which either sets the text and angle or falls back
 * to Initialize to reset them. Changes to ProgressText, TextInfo and ArcAngle are also raised
 * through PropertyChanged, so bindings can follow them either as dependency properties or through
 * INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Engineering.UI.Infrastructure
{
    [ExcludeFromCodeCoverage]
    public sealed partial class CircularProgressBar : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// EndValue and StartValue default to 100 and 0, so with the defaults CurrentValue reads
        /// directly as a percentage. Neither has a change callback, so changing them does not
        /// redraw until CurrentValue next changes; set the bounds before the value.
        /// </summary>
        public static readonly DependencyProperty EndValueProperty =
                 DependencyProperty.Register("EndValue", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(100.0));

        public static readonly DependencyProperty StartValueProperty =
                DependencyProperty.Register("StartValue", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0));

        public static readonly DependencyProperty CurrentValueProperty =
                DependencyProperty.Register("CurrentValue", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0, OnCurrentValueChanged));

        /// <summary>
        /// ArcAngle holds progress times 100, so in-range values give 0 to 100. Its change callback
        /// does nothing, which is why UpdateArc and Initialize raise PropertyChanged for it
        /// themselves.
        /// </summary>
        public static readonly DependencyProperty ArcAngleProperty =
               DependencyProperty.Register("ArcAngle", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0, OnArcChanged));

        public static readonly DependencyProperty ProgressTextProperty =
               DependencyProperty.Register("ProgressText", typeof(string), typeof(CircularProgressBar), new PropertyMetadata(string.Empty, OnProgressTextChanged));

        /// <summary>
        /// Defaults to null. Its callback forwards each change to PropertyChanged, the same way
        /// ProgressText does.
        /// </summary>
        public static readonly DependencyProperty TextInfoProperty =
                DependencyProperty.Register(nameof(TextInfo), typeof(string), typeof(CircularProgressBar), new PropertyMetadata(null, OnTextInfoChanged));

        public CircularProgressBar()
        {
            InitializeComponent();
        }

        public double EndValue
        {
            get
            {
                return (double)GetValue(EndValueProperty);
            }
            set
            {
                SetValue(EndValueProperty, value);
            }
        }
        public double StartValue
        {
            get
            {
                return (double)GetValue(StartValueProperty);
            }
            set
            {
                SetValue(StartValueProperty, value);
            }
        }

        /// <summary>
        /// Ignores any sender that is not this control. Otherwise it converts the new value and
        /// passes it to UpdateArc.
        /// </summary>
        private static void OnCurrentValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var currentCircularProgressBar = d as CircularProgressBar;

            if (currentCircularProgressBar == null)
            {
                return;
            }

            var currentValue = Convert.ToDouble(e.NewValue);

            currentCircularProgressBar.UpdateArc(currentValue);

        }

        private static void OnArcChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public double ArcAngle
        {
            get
            {
                return (double)GetValue(ArcAngleProperty);
            }
            set
            {
                SetValue(ArcAngleProperty, value);
            }
        }

        public double CurrentValue
        {
            get
            {
                return (double)GetValue(CurrentValueProperty);
            }
            set
            {
                SetValue(CurrentValueProperty, value);
            }
        }
        private static void OnProgressTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var currentCircularProgressBar = d as CircularProgressBar;

            if (currentCircularProgressBar == null)
            {
                return;
            }

            currentCircularProgressBar.OnPropertyChanged(nameof(ProgressText));
        }

        public string ProgressText
        {
            get
            {
                return (string)GetValue(ProgressTextProperty);
            }
            set
            {
                SetValue(ProgressTextProperty, value);
            }
        }

        /// <summary>
        /// The null-conditional call skips senders that are not this control, matching the explicit
        /// check in OnProgressTextChanged.
        /// </summary>
        private static void OnTextInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var currentCircularProgressBar = d as CircularProgressBar;

            currentCircularProgressBar?.OnPropertyChanged(nameof(TextInfo));
        }

        public string TextInfo
        {
            get
            {
                return (string)GetValue(TextInfoProperty);
            }

            set
            {
                SetValue(TextInfoProperty, value);
            }
        }

        /// <summary>
        /// Runs three checks in order, and each one resets through Initialize: the control is
        /// hidden, the range is not above zero by DataHelper.AlmostLessThanOrEqualTo, or the ratio
        /// is NaN. Because a hidden control is reset, making it visible again shows zero until
        /// CurrentValue changes.
        /// </summary>
        private void UpdateArc(double dValue)
        {
            if (Visibility != Visibility.Visible)
            {
                Initialize();
                return;
            }
            var dRange = EndValue - StartValue;
            if (DataHelper.AlmostLessThanOrEqualTo(dRange, 0))
            {
                Initialize();
                return;
            }
            // Example: StartValue 0, EndValue 200 and dValue 50 give 50 / 200 = 0.25. Values
            // outside the range give a ratio below 0 or above 1, and nothing clamps it.
            var dCurrentProgress = (dValue - StartValue) / dRange;
            if (DataHelper.IsNaN(dCurrentProgress))
            {
                Initialize();
                return;
            }
            // Every valid progress, including zero and values at or below zero, updates the text
            // and angle.
            if (!DataHelper.IsNaN(dCurrentProgress))
            {
                // The "{0:0}" format rounds to a whole number, so 0.256 shows as "26%" while
                // ArcAngle keeps 25.6.
                ProgressText = string.Format("{0:0}%", dCurrentProgress * 100);
                ArcAngle = dCurrentProgress * 100;                
                OnPropertyChanged(nameof(ArcAngle));                
            }
        }

        /// <summary>
        /// Zeroes the arc. The text is replaced only when it contains "%", so a caller-set text
        /// without a percent sign survives resets.
        /// </summary>
        private void Initialize()
        {
            ArcAngle = 0;

            if (ProgressText.Contains("%"))
            {
                ProgressText = "0 %";
                OnPropertyChanged(nameof(ProgressText));
            }

            OnPropertyChanged(nameof(ArcAngle));
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName would fill in the caller's name when the argument is omitted, but every
        /// call here passes a name explicitly.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
