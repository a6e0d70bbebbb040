/*
 * Models a ribbon tab as an observable list of groups. Each group's click and drag events are
 * attached as the group is added and detached when it is removed. The tab re-raises them as its
 * own events. The copy constructor copies a basis tab's groups, optionally limited to a given
 * subset, and carries over its key tip text.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class TabDefinition : ElementDefinition
    {
        public TabDefinition(TabDefinition basis, TabGroupDefinition[] include = null)
            : this(basis.Label)
        {
            foreach (var group in basis.Groups)
                if (include==null || include.Contains(group))
                    Groups.Add(new TabGroupDefinition(group));

            KeyTipAccessText = basis.KeyTipAccessText;
        }

        public TabDefinition(string label)
            : base(label)
        {
            Groups = new ObservableCollection<TabGroupDefinition>();
            Groups.CollectionChanged += Groups_CollectionChanged;
        }

        public ObservableCollection<TabGroupDefinition> Groups { get; private set; }

        public event EventHandler<DataEventArgs<object>> ElementClicked;
        public event EventHandler<DataEventArgs<object>> ElementDragged;

        /// <summary>
        /// Groups are disposed after the base disposal, whatever the disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            foreach (var group in Groups)
                group.Dispose();
        }

        private void Groups_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    if (item is TabGroupDefinition)
                    {
                        TabGroupDefinition element = (TabGroupDefinition)item;
                        // Int32.MaxValue marks an unset priority. Such a group takes its index in
                        // Groups at the moment it is added; for example, a group added third gets
                        // 2. Groups with an explicit priority keep it.
                        if (element.PriorityIndex == Int32.MaxValue)
                            element.PriorityIndex = Groups.IndexOf(element);
                        element.ElementClicked += Group_ElementClicked;
                        element.ElementDragged += Group_ElementDragged;
                    }
                    
                }
            }

            if (e.OldItems != null)
            {
                foreach (object item in e.OldItems)
                {
                    if (item is TabGroupDefinition)
                    {
                        TabGroupDefinition element = (TabGroupDefinition)item;
                        element.ElementClicked -= Group_ElementClicked;
                        element.ElementDragged -= Group_ElementDragged;
                    }
                }
            }
        }

        private void Group_ElementDragged(object sender, DataEventArgs<object> e)
        {
            // A drag passes the original sender through unchanged, while clicks below are
            // re-raised with this tab as the sender.
            if (ElementDragged != null)
                ElementDragged(sender, e);
        }

        private void Group_ElementClicked(object sender, DataEventArgs<object> e)
        {
            if (ElementClicked != null)
                ElementClicked(this, e);
        }
    }
}
