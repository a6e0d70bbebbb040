/*
 * A content element that carries a label, a read-only flag and a margin as dependency properties,
 * and whose tooltip falls back to the label. When loaded, it copies Label into ToolTip unless a
 * string tooltip is already set. An override of the ToolTip metadata reapplies any new string
 * value through SetCurrentValue.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Gis.ArcGisWpf.Toolkit.Primitives
{
    public class ValueContentItem : FrameworkContentElement
    {
        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public Thickness Margin
        {
            get { return (Thickness)GetValue(MarginProperty); }
            // The CLR setter is private, so the value stays at the registered default of 0,1,0,0
            // unless it is set through SetValue.
            private set { SetValue(MarginProperty, value); }
        }

        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label", typeof(string), typeof(ValueContentItem));

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(ValueContentItem));

        public static readonly DependencyProperty MarginProperty = DependencyProperty.Register(
            "Margin", typeof(Thickness), typeof(ValueContentItem), new UIPropertyMetadata(new Thickness(0, 1, 0, 0)));

        static ValueContentItem()
        {
            ToolTipProperty.OverrideMetadata(typeof(ValueContentItem), new FrameworkPropertyMetadata(OnToolTipPropertyChanged));
        }

        public ValueContentItem()
        {
            // Removing before adding keeps exactly one subscription per handler, since -= with a
            // delegate to the same method and target removes an equal one.
            Loaded -= new RoutedEventHandler(ValueContentItem_Loaded);
            Loaded += new RoutedEventHandler(ValueContentItem_Loaded);

            Unloaded -= new RoutedEventHandler(ValueContentItem_Unloaded);
            Unloaded += new RoutedEventHandler(ValueContentItem_Unloaded);
        }

        /// <summary>
        /// Both handlers are removed on the first unload, so if the element is loaded again the
        /// label fallback does not run.
        /// </summary>
        private void ValueContentItem_Unloaded(object sender, RoutedEventArgs e)
        {
            Loaded -= new RoutedEventHandler(ValueContentItem_Loaded);
            Unloaded -= new RoutedEventHandler(ValueContentItem_Unloaded);
        }

        private void ValueContentItem_Loaded(object sender, RoutedEventArgs e)
        {
            // A tooltip that is null or a non-string object is replaced by Label; only a string
            // tooltip is kept.
            var custom = ToolTip as string;
            if (custom == null)
                ToolTip = Label;
        }

        private static void OnToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = d as ValueContentItem;
            if (item != null)
            {
                var prop = e.NewValue as String;
                if (prop != null)
                    item.SetCurrentValue(ToolTipProperty, prop);
            }
        }
    }
}
