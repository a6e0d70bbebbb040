namespace Velroren.Production.Engineering.UI.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Describes the contextual ribbon tab data.
    /// </summary>
    public class ContextTabDefinition : ElementDefinition
    {
        /// <summary>
        /// Listeners are kept in registration order, and each one receives clicks from every tab in
        /// this context tab.
        /// </summary>
        private readonly List<EventHandler<DataEventArgs<object>>> _elementClickedCallbackCache;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextTabDefinition"/> class.
        /// </summary>
        public ContextTabDefinition(string label, Type type) : base(string.Format("{0} {1}", label, CoreStrings.RibbonContextualTabSuffix))
        {
            ViewType = type;
            Tabs = new ObservableCollection<TabDefinition>();
            // Subscribing before any tab is added means every tab added later gets a priority and
            // click forwarding.
            Tabs.CollectionChanged += Tabs_CollectionChanged;
            _elementClickedCallbackCache = new List<EventHandler<DataEventArgs<object>>>();
        }

        /// <summary>
        /// Gets the context type.
        /// </summary>
        /// <value>The type.</value>
        public Type ViewType { get; private set; }

        /// <summary>
        /// Gets the collection of ribbon tab item.
        /// </summary>
        /// <value>The ribbon tab item collection.</value>
        public ObservableCollection<TabDefinition> Tabs { get; private set; }

        /// <summary>
        /// Adds a element clicked callback to the list cache.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void RegisterElementClickedCallback(EventHandler<DataEventArgs<object>> callback)
        {
            // Delegates compare equal by target and method, so registering the same handler twice
            // still means one call per click.
            if (!_elementClickedCallbackCache.Contains(callback))
                _elementClickedCallbackCache.Add(callback);
        }

        /// <summary>
        /// Removes a element clicked callback from the list cache.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void UnRegisterElementClickedCallback(EventHandler<DataEventArgs<object>> callback)
        {
            // Removing a callback that was never registered does nothing.
            if (_elementClickedCallbackCache.Contains(callback))
                _elementClickedCallbackCache.Remove(callback);
        }

        /// <summary>
        /// Dispose any holding references to release memory.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (Tabs == null)
                return;

            foreach (var item in Tabs)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Handles the CollectionChanged event of the Tabs collection.
        /// </summary>
        private void Tabs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (var childItem in e.NewItems)
                {
                    var ribbonTabItem = childItem as TabDefinition;
                    if (ribbonTabItem != null)
                    {
                        // int.MaxValue means no priority was given, so the tab takes its position
                        // instead: the third tab added gets 2. A priority given explicitly is
                        // kept.
                        if (ribbonTabItem.PriorityIndex == int.MaxValue)
                            ribbonTabItem.PriorityIndex = Tabs.IndexOf(ribbonTabItem);
                        // Removed tabs are unsubscribed below, so their clicks stop reaching the
                        // listeners.
                        ribbonTabItem.ElementClicked += Tab_ElementClicked;
                    }
                }

            if (e.OldItems != null)
                foreach (var childItem in e.OldItems)
                {
                    var ribbonTabItem = childItem as TabDefinition;
                    if (ribbonTabItem != null)
                        ribbonTabItem.ElementClicked -= Tab_ElementClicked;
                }
        }

        private void Tab_ElementClicked(object sender, DataEventArgs<object> e)
        {
            // Callbacks run in registration order, with this context tab as the sender rather than
            // the clicked tab. A callback must not register or unregister during the loop, because
            // changing a List while enumerating it throws InvalidOperationException.
            foreach (var callback in _elementClickedCallbackCache)
            {
                callback(this, e);
            }
        }
    }
}
