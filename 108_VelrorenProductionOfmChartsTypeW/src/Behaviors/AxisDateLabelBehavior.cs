using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    /// <summary>
    /// Provides behavior to an axis label.
    /// </summary>
    public class AxisDateLabelBehavior : DependencyObject
    {
        /// <summary>
        /// Gets the is enabled flag, to indicate whether the dependcy property is enabled for the chart.
        /// </summary>
        /// <param name="obj">The source dependency state in which the value going to changed.</param>
        /// <returns>Status of the dependency property whether it is true or false.</returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the is enabled flag, to indicate whether the dependcy property is enabled for the chart.
        /// </summary>
        /// <param name="obj">The source dependency state in which the value going to changed.</param>
        /// <param name="value">True or false.</param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Returns true if the time axis is exist in the target.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AxisDateLabelBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(AxisDateLabelBehavior), new PropertyMetadata(false));

        /// <summary>
        /// The dependancy property changed event handling.
        /// </summary>
        /// <param name="d">The source dependency state in which the dependency event going to called.</param>
        /// <param name="et">Property change occured in which the callback has to be added.</param>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // Only a XamDataChart gets the handlers. They are attached once, the first time the
            // value becomes true, and update nothing while it is false.
            if (d is XamDataChart xmDataChart && (bool)et.NewValue && !(bool)xmDataChart.GetValue(IsAttachedProperty))
            {
                xmDataChart.SetValue(IsAttachedProperty, true);
                ApplyBehavior(xmDataChart);
            }
        }

        /// <summary>
        /// Applies the behaviour defined for the Date Axis Titles
        /// </summary>
        /// <param name="xmDataChart">Task Status Chart</param>
        private static void ApplyBehavior(XamDataChart xmDataChart)
        {
            xmDataChart.SizeChanged += (sender, e) => {
                UpdateDateAxisAsync(xmDataChart);
            };

            xmDataChart.WindowRectChanged += (sender, e) =>
            {
                UpdateDateAxisAsync(xmDataChart);
            };

            xmDataChart.Axes.CollectionChanged += (sender, e) =>
            {
                if(e.NewItems != null)
                {
                    // Only NumericXAxis instances added after this behaviour is applied get a
                    // property handler. Axes already in the collection get none.
                    foreach(var axis in e.NewItems.OfType<NumericXAxis>())
                    {
                        axis.PropertyChanged += (senderProp, eProp) =>
                        {
                            // Only changes to the data or to the range of an X axis schedule a
                            // refresh. Other property notifications are ignored.
                            if (new []{"ItemsSource", "ActualMinimumValue", "ActualMaximumValue", "MinimumValue", "MaximumValue"}.Contains(eProp.PropertyName))
                            {
                                UpdateDateAxisAsync(xmDataChart);
                            }
                        };
                    }
                }

                // Any change to the axes collection schedules a refresh, including removals and
                // resets.
                UpdateDateAxisAsync(xmDataChart);
            };
        }
        
        /// <summary>
        /// Update the dates values in the axis labels
        /// </summary>
        /// <param name="xmDataChart">XamDataChart</param>
        private static void UpdateDateAxisAsync(XamDataChart xmDataChart)
        {
            if (!GetIsEnabled(xmDataChart))
            {
                return;
            }

            Action<XamDataChart> updateDateAxis = x =>
            {
                lock (x)
                {
                    UpdateDateAxis(x);
                }
            };

            // The pass is queued at ContextIdle, so it runs after pending layout and render work.
            // Each event in a burst queues its own pass.
            Dispatcher.CurrentDispatcher.BeginInvoke(updateDateAxis, DispatcherPriority.ContextIdle, xmDataChart);
        }

        private static void UpdateDateAxis(SeriesViewer xmDataChart)
        {
            List<DateTime> dates = new List<DateTime>();
            foreach (var series in xmDataChart.Series)
            {
                // Get current durations from the series!
                IList<object> items = series.ItemsSource as IList<object>;
                // Series whose ItemsSource is not an IList<object> are skipped.
                if (items != null)
                {
                    // Each "Date" that fails to parse maps to DateTime.MinValue and is then
                    // filtered out. A real MinValue date is dropped too.
                    List<DateTime> datesDuration = items.OfType<PropertyBag>().ToList()
                                      .Select(p => DateTime.TryParse(p.Property["Date"].ToString(), out DateTime value) ? value : DateTime.MinValue)
                                      .Where(p => p != DateTime.MinValue)
                                      .ToList();

                    // Only series with at least one parsed date add entries: their earliest date
                    // and their latest date.
                    if (datesDuration.Count > 0)
                    {
                        dates.Add(datesDuration.Min());
                        dates.Add(datesDuration.Max());
                    }
                }
            }
        }
    }
}
