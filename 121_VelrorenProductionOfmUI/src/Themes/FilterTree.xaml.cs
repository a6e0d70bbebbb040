/*
 * Shows a tree of filter items in a user control. On load it builds the hierarchy once, from the
 * custom filters if any were supplied and otherwise from the default items, and it re-raises the
 * root item's FilterChanged events with the control as sender. Reset clears the whole tree and
 * reports a single ClearAll event.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Velroren.Production.Types;
using Velroren.Production.Ofm.UI.Controls;

namespace Velroren.Production.Ofm.UI.Themes
{
    /// <summary>
    /// Interaction logic for FilterTree.xaml
    /// </summary>
    public partial class FilterTree : UserControl
    {
        private FilterTreeModel root;
        public FilterTreeModel Items
        {
            get { return root; }
            set { root = value; }
        }

        private bool _filterParametersOnly;
        public FilterTree()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(FilterTree_Loaded);
        }
        public bool FilterParametersOnly
        {
            get { return _filterParametersOnly; }
            set { _filterParametersOnly = value; }
        }

        private List<CustomeFilter> _customFilters = new List<CustomeFilter>();
        public List<CustomeFilter> CustomFilters
        {
            get { return _customFilters; }
            set { _customFilters = value; }
        }
        void FilterTree_Loaded(object sender, RoutedEventArgs e)
        {
            Populate();
        }

        public void Populate()
        {
            // Builds only when there is no root or the root has no children, so an existing tree
            // is kept. CustomFilters and FilterParametersOnly must therefore be set before
            // Populate first runs for them to take effect.
            if (root == null || root.Children.Count == 0)
            {
                //create a new hierarchy...
                List<FilterTreeModel> items = null;
                if (CustomFilters.Count == 0)
                {
                    items = FilterTreeModel.CreateItems(FilterParametersOnly);
                }
                else
                {
                    items = FilterTreeModel.CreateCustomFilters(CustomFilters);
                }
                this.DataContext = items;

                // The whole list becomes the data context, but only its first item is used as the
                // root; an empty list would throw here.
                root = items[0];
                root.FilterChanged += new FilterActionEventHandler(root_FilterChanged);
            }
        }

        public event FilterActionEventHandler FilterChanged;

        void root_FilterChanged(object sender, FilterEventArguments filterArguments)
        {
            if (FilterChanged != null)
                FilterChanged(this, filterArguments);
        }

        //Button clear all  
        void OnClearAll(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Needs a root, so calling it before Populate throws NullReferenceException. The handler
        /// is detached while ClearAll runs so that changes raised during clearing are not forwarded
        /// one by one. Removing a newly created delegate works because delegates compare equal by
        /// target and method. After clearing, one ClearAll event is sent and the handler is
        /// attached again.
        /// </summary>
        public void Reset()
        {
            FilterEventArguments e = new FilterEventArguments();
            e.FilterAction = eFilterAction.ClearAll;

            root.FilterChanged -= new FilterActionEventHandler(root_FilterChanged);
            root.ClearAll();

            if (FilterChanged != null)
                FilterChanged(this, e);

            root.FilterChanged += new FilterActionEventHandler(root_FilterChanged);
        }
    }
}
