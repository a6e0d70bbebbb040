/*
 * Builds and keeps the numeric Y axes of a XamDataChart in step with a BarYAxisCollectionViewModel
 * set through the attached YAxes property. Each axis is linked to its YAxisViewModel through the
 * axis Tag. When the property changes, the callback removes the handlers saved on the chart from
 * the old collection, saves and subscribes new ones, and then calls GenerateAxes to rebuild every
 * numeric axis from the active view models. Later Add, Remove or IsVisible notifications from the
 * collection rebuild or trim the axes, and PositionYAxes then alternates their sides.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.BarChart.Generators
{
    /// <summary>
    /// Provides methods to auto generate axes
    /// </summary>
    public class AxisGenerator : DependencyObject
    {
        #region Dependency properties
        /// <summary>
        /// Defines the property name as YAxesProperty which is identifier for YAxes dependency property
        /// </summary>
        public static readonly DependencyProperty YAxesProperty = DependencyProperty.RegisterAttached("YAxes", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null, AxesChangedCallBack));

        /// <summary>
        /// Holds the collection changed handler subscribed to the current Y axes collection of a chart.
        /// </summary>
        private static readonly DependencyProperty YAxesCollectionHandlerProperty = DependencyProperty.RegisterAttached("YAxesCollectionHandler", typeof(NotifyCollectionChangedEventHandler), typeof(AxisGenerator),
                new PropertyMetadata(null));

        /// <summary>
        /// Holds the property changed handler subscribed to the current Y axes collection of a chart.
        /// </summary>
        private static readonly DependencyProperty YAxesPropertyHandlerProperty = DependencyProperty.RegisterAttached("YAxesPropertyHandler", typeof(PropertyChangedEventHandler), typeof(AxisGenerator),
                new PropertyMetadata(null));

        /// <summary>
        /// Gets the Y Axes.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Y Axes</returns>
        public static object GetYAxes(DependencyObject obj)
        {
            // Setting this value through SetYAxes runs AxesChangedCallBack, which acts only when
            // the target is a XamDataChart.
            return obj.GetValue(YAxesProperty);
        }

        /// <summary>
        /// Sets the Y Axes.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetYAxes(DependencyObject obj, object value)
        {
            obj.SetValue(YAxesProperty, value);
        }

        /// <summary>
        /// get Numeric YAxes from the list
        /// </summary>
        /// <param name="yAxes"></param>
        /// <param name="yAxisViewModel"></param>
        /// <returns></returns>
        private static NumericYAxis GetNumericYAxis(IEnumerable<NumericYAxis> yAxes, YAxisViewModel yAxisViewModel)
        {
            // Matches on view model Id rather than reference, so an axis tagged with another
            // YAxisViewModel instance that has the same Id is reused. Axes whose Tag is not a
            // YAxisViewModel are skipped. Returns the first match, or null if none matches.
            foreach (var t in yAxes)
            {
                var viewmodel = t.Tag as YAxisViewModel;
                if (viewmodel != null)
                {
                    if (viewmodel.Id == yAxisViewModel.Id)
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// called when we want to generate the Axis
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void AxesChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any other kind of target ignores the attached property.
            var xmDataChart = d as XamDataChart;

            if (xmDataChart == null)
            {
                return;
            }

            // A value of any other type becomes null here, so it is neither unsubscribed,
            // subscribed nor generated.
            var notifyCollection = e.NewValue as BarYAxisCollectionViewModel;
            var oldValue = e.OldValue as BarYAxisCollectionViewModel;

            // The handlers are new lambdas on every call; the instances subscribed earlier are kept
            // on the chart so they can be removed from the old collection below.
            NotifyCollectionChangedEventHandler handler = (s, e2) =>
            {
                // On Add, every numeric axis is taken out and then added back in collection order
                // for the active view models. Axes matched by Id are reused and the rest are
                // created, so the chart's axis order follows the collection, which PositionYAxes
                // relies on. Only the first new item's type is checked.
                if (e2.Action == NotifyCollectionChangedAction.Add)
                {
                    if (e2.NewItems[0] is YAxisViewModel)
                    {
                        // The snapshot is needed because the loop removes from Axes, and it is the
                        // list searched for axes to reuse.
                        var yAxis = xmDataChart.Axes.OfType<NumericYAxis>().ToList();
                        foreach (var t in yAxis)
                        {
                            xmDataChart.Axes.Remove(t);
                        }

                        if (notifyCollection != null)
                        {
                            foreach (var x in notifyCollection.OfType<YAxisViewModel>().Where(x => x.IsActive).ToList())
                            {
                                NumericYAxis numericYAxes = GetNumericYAxis(yAxis, x);

                                if (numericYAxes != null)
                                {
                                    xmDataChart.Axes.Add(numericYAxes);
                                }
                                else
                                {
                                    AddYAxis(xmDataChart, x);
                                }
                            }
                        }
                    }
                }
                else if (e2.Action == NotifyCollectionChangedAction.Remove)
                {
                    // Each old item is cast to YAxisViewModel and matched to an axis by reference
                    // on Tag.
                    foreach (YAxisViewModel x in e2.OldItems)
                    {
                        var axis = xmDataChart.Axes.FirstOrDefault(axis1 => axis1.Tag == x);
                        if (axis != null)
                        {
                            xmDataChart.Axes.Remove(axis);
                        }
                    }
                }

                ////Position the new Axis.
                PositionYAxes(xmDataChart);
            };

            // Only IsVisible changes raised by the collection object itself trigger a rebuild, not
            // changes on individual axis view models.
            PropertyChangedEventHandler propertyChanged = (x, y) =>
            {
                if (y.PropertyName == "IsVisible")
                {
                    RegenerateYAxes(xmDataChart, notifyCollection);
                    PositionYAxes(xmDataChart);
                }
            };

            ////Remove the Event Handler if any.
            if (oldValue != null)
            {
                // These are the handler instances subscribed on the previous call. Removing them
                // stops the old collection from changing this chart. Because the lambdas are
                // recreated on every call, they could not be removed otherwise.
                var oldHandler = xmDataChart.GetValue(YAxesCollectionHandlerProperty) as NotifyCollectionChangedEventHandler;
                if (oldHandler != null)
                {
                    oldValue.CollectionChanged -= oldHandler;
                }

                var oldPropertyChanged = xmDataChart.GetValue(YAxesPropertyHandlerProperty) as PropertyChangedEventHandler;
                if (oldPropertyChanged != null)
                {
                    oldValue.PropertyChanged -= oldPropertyChanged;
                }
            }

            // Stored before subscribing so the next property change can find the exact instances
            // to remove. They are cleared to null when there is no new collection.
            xmDataChart.SetValue(YAxesCollectionHandlerProperty, notifyCollection != null ? handler : null);
            xmDataChart.SetValue(YAxesPropertyHandlerProperty, notifyCollection != null ? propertyChanged : null);

            ////Add the Event Handler.
            if (notifyCollection != null)
            {
                notifyCollection.CollectionChanged += handler;
                notifyCollection.PropertyChanged += propertyChanged;
            }

            ////Generate the Axes.
            if (notifyCollection != null)
            {
                GenerateAxes(xmDataChart, notifyCollection);
            }
        }

        /// <summary>
        /// Every numeric axis is removed first, so AddYAxis finds no tagged axis and creates a new
        /// one for each active view model. No existing axis is reused here.
        /// </summary>
        private static void RegenerateYAxes(XamDataChart xmDataChart, BarYAxisCollectionViewModel yAxes)
        {
            foreach (var t in xmDataChart.Axes.OfType<NumericYAxis>().ToList())
            {
                xmDataChart.Axes.Remove(t);
            }

            foreach (var x in yAxes.OfType<YAxisViewModel>().Where(x => x.IsActive).ToList())
            {
                AddYAxis(xmDataChart, x);
            }
        }

        /// <summary>
        /// Position the Y-Axis
        /// </summary>
        /// <param name="xmDataChart"></param>
        private static void PositionYAxes(XamDataChart xmDataChart)
        {
            if (xmDataChart == null)
            {
                return;
            }

            // The index counts only numeric axes in chart order. Even indexes get OutsideLeft
            // labels and right-aligned titles, and odd indexes get OutsideRight and left-aligned
            // titles, so three axes go left, right, left. Frozen label settings are left alone
            // because a frozen Freezable cannot be modified.
            var yAxis = xmDataChart.Axes.OfType<NumericYAxis>().ToList();
            foreach (var t in yAxis)
            {
                var i = yAxis.IndexOf(t);

                ////label location
                if (t.LabelSettings != null && !t.LabelSettings.IsFrozen)
                {
                    t.LabelSettings.Location = i % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                }

                ////title location
                var viewModel = t.Tag as AxisViewModelBase;
                if (viewModel != null)
                {
                    viewModel.Label.TextAlignment = i % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                }
            }
        }

        /// <summary>
        /// generate axis
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="yAxes"></param>
        private static void GenerateAxes(XamDataChart xmDataChart, IEnumerable yAxes)
        {
            ////x-Axis
            var axis = xmDataChart.Axes.OfType<CategoryXAxis>().FirstOrDefault();

            // The X axis is tagged with the XAxisViewModel only when the DataContext is a
            // BarChartViewModel. Otherwise its Tag is left unchanged.
            if (axis != null)
            {
                var viewModel = xmDataChart.DataContext as BarChartViewModel;
                if (viewModel != null)
                {
                    axis.Tag = viewModel.XAxisViewModel;
                }
            }

            ////y-Axis

            if (yAxes != null)
            {
                // Clearing all numeric axes first means AddYAxis creates a fresh axis for each
                // view model in this pass.
                foreach (var t in xmDataChart.Axes.OfType<NumericYAxis>().ToList())
                {
                    xmDataChart.Axes.Remove(t);
                }

                var activeAxes = yAxes.OfType<YAxisViewModel>().Where(x => x.IsActive).ToList();

                foreach (var x in activeAxes)
                {
                    var yAxis = AddYAxis(xmDataChart, x);

                    // The index is taken among the active view models and follows the same
                    // even-left, odd-right rule as PositionYAxes.
                    var i = activeAxes.IndexOf(x);

                    ////label location
                    if (yAxis.LabelSettings != null && !yAxis.LabelSettings.IsFrozen)
                    {
                        yAxis.LabelSettings.Location = i % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                    }

                    ////title location
                    var viewModel = yAxis.Tag as AxisViewModelBase;
                    if (viewModel != null)
                    {
                        viewModel.Label.TextAlignment = i % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Add a cartesian y axis.
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="yAxisViewModel"></param>
        /// <returns></returns>
        private static NumericYAxis AddYAxis(XamDataChart xmDataChart, YAxisViewModel yAxisViewModel)
        {
            // Looks for an axis already tagged with this exact view model instance. If that axis
            // is not a NumericYAxis, the as cast yields null and a new NumericYAxis is added
            // alongside it.
            var axis = xmDataChart.Axes.FirstOrDefault(xt => xt.Tag == yAxisViewModel) as NumericYAxis;

            if (axis == null)
            {
                axis = new NumericYAxis
                {
                    Tag = yAxisViewModel
                };

                // Makes sure label settings exist so that later positioning code can set their
                // Location.
                if (axis.LabelSettings == null)
                {
                    axis.LabelSettings = new AxisLabelSettings();
                }

                // The label template is built by the GetLabelDataTemplate extension before the
                // axis is added to the chart.
                axis.Label = axis.GetLabelDataTemplate();

                xmDataChart.Axes.Add(axis);
            }

            return axis;
        }
        #endregion
    }
}
