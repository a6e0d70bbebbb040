/*
 * Exposes a labeled boolean as dependency properties and keeps a public IsChecked in step with an
 * assembly-internal mirror, IsCheckedInternal, so that a change can be vetoed before it is
 * committed. A change to the mirror first raises the bubbling IsCheckedChanging event. If a
 * handler marks that event handled, the mirror is reverted; otherwise the value is copied into
 * IsChecked. Every effective change to IsChecked syncs the mirror back and raises
 * IsCheckedChanged, so the two callbacks feed each other until both values agree.
 */
using System.Windows;

namespace Velroren.Production.Engineering.UI.Primitives
{
    public class LabledBooleanContentItem : ValueContentItem
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(LabledBooleanContentItem),
                                        new UIPropertyMetadata(false, OnIsCheckedChanged));
        public static readonly DependencyProperty IsThreeStateProperty =
            DependencyProperty.Register("IsThreeState", typeof(bool), typeof(LabledBooleanContentItem),
                                        new UIPropertyMetadata(false));
        /// <summary>
        /// Mirror of IsChecked that the two change callbacks keep equal; setting it from inside the
        /// assembly is the only path that can be cancelled through IsCheckedChanging.
        /// </summary>
        internal static readonly DependencyProperty IsCheckedInternalProperty =
            DependencyProperty.Register("IsCheckedInternal", typeof(bool), typeof(LabledBooleanContentItem),
                                        new UIPropertyMetadata(false, OnIsCheckedInternalChanged));
        public static readonly DependencyProperty IsCheckedThreeStateProperty =
            DependencyProperty.Register("IsCheckedThreeState", typeof(bool?), typeof(LabledBooleanContentItem),
                                        new UIPropertyMetadata(false));
        /// <summary>
        /// Defaults to true and has no change callback.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty =
           DependencyProperty.Register("IsValid", typeof(bool), typeof(LabledBooleanContentItem), new PropertyMetadata(true, null));
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public bool IsThreeState
        {
            get { return (bool)GetValue(IsThreeStateProperty); }
            set { SetValue(IsThreeStateProperty, value); }
        }

        internal bool IsCheckedInternal
        {
            get { return (bool)GetValue(IsCheckedInternalProperty); }
            set { SetValue(IsCheckedInternalProperty, value); }
        }

        public bool? IsCheckedThreeState
        {
            get { return (bool?)GetValue(IsCheckedThreeStateProperty); }
            set { SetValue(IsCheckedThreeStateProperty, value); }
        }


        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            set { SetValue(IsValidProperty, value); }
        }

        public static readonly DependencyProperty HeaderNameProperty =
       DependencyProperty.Register("HeaderName", typeof(string), typeof(LabledBooleanContentItem), new PropertyMetadata(string.Empty));

        public string HeaderName
        {
            get { return (string)GetValue(HeaderNameProperty); }
            set { SetValue(HeaderNameProperty, value); }
        }
        /// <summary>
        /// Computed on each read from HeaderName, so both null and empty count as no header.
        /// </summary>
        public bool HasHeaderName
        {
            get { return !string.IsNullOrEmpty(HeaderName); }
        }
        /// <summary>
        /// Private registration: outside code can only subscribe through the IsCheckedChanging CLR
        /// event, and only OnIsCheckedInternalChanged raises it.
        /// </summary>
        static readonly RoutedEvent IsCheckedChangingEvent = EventManager.RegisterRoutedEvent("IsCheckedChanging", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LabledBooleanContentItem));

        public event RoutedEventHandler IsCheckedChanging
        {
            add { AddHandler(IsCheckedChangingEvent, value); }
            remove { RemoveHandler(IsCheckedChangingEvent, value); }
        }
        public static readonly RoutedEvent IsCheckedChangedEvent = EventManager.RegisterRoutedEvent("IsCheckedChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LabledBooleanContentItem));

        public event RoutedEventHandler IsCheckedChanged
        {
            add { AddHandler(IsCheckedChangedEvent, value); }
            remove { RemoveHandler(IsCheckedChangedEvent, value); }
        }



        static void OnIsCheckedInternalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LabledBooleanContentItem binding = d as LabledBooleanContentItem;
            if (binding != null)
            {
                // Equal values mean the change came back from OnIsCheckedChanged syncing the
                // mirror, so no veto is asked for and the loop stops here.
                if (binding.IsCheckedInternal != binding.IsChecked)
                {
                    RoutedEventArgs evt = new RoutedEventArgs(IsCheckedChangingEvent, binding);
                    binding.RaiseEvent(evt);
                    // A handled event cancels the change: the mirror is reset to IsChecked, which
                    // re-enters this callback but then finds the values equal. For example, with
                    // IsChecked false and the mirror set to true, a handled event puts the mirror
                    // back to false and IsChecked never changes.
                    if (evt.Handled)
                    {
                        binding.IsCheckedInternal = binding.IsChecked;
                        return;
                    }
                    binding.IsChecked = binding.IsCheckedInternal;
                }
            }
        }
    static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
            LabledBooleanContentItem binding = d as LabledBooleanContentItem;
            if (binding != null)
            {
                // A set of IsChecked from outside is copied into the mirror; the resulting
                // callback sees equal values and raises no IsCheckedChanging, so such changes
                // cannot be vetoed.
                if (binding.IsCheckedInternal != binding.IsChecked)
                {
                    binding.IsCheckedInternal = binding.IsChecked;
                }
                // Raised on every effective IsChecked change, whether it came from outside or from
                // an accepted change to the mirror.
                RoutedEventArgs evt = new RoutedEventArgs(IsCheckedChangedEvent, binding);
                binding.RaiseEvent(evt);
            }
        }
    }
}
