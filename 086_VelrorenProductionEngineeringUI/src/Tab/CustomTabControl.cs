/*
 * A tab control that keeps its own content presenter for every tab that has been selected, stacked
 * in the template's PART_ItemsHolder grid, and switches tabs by collapsing all but the selected
 * one instead of swapping one shared content. UpdateSelectedItem is the single point that creates
 * the presenter for the current selection and sets visibility. It runs on load, after item
 * containers are generated, on template application, on item changes and on selection changes.
 * Nothing is built until the template has supplied the holder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Velroren.Production.Engineering.UI.Tab
{
    using Grid = System.Windows.Controls.Grid;
   public class CustomTabControl : TabControl
    {

        /// <summary>
        /// Set by OnApplyTemplate. Every child added to it is an AdornerDecorator whose Tag is the
        /// data item and whose ContentPresenter's Tag is the TabItem container.
        /// </summary>
        private Panel _partItemsHolder;

        public CustomTabControl()
            : base()
        {
            // Both of these hooks unsubscribe themselves after running once, because a presenter
            // can only be built once a TabItem container exists for the selection.
            this.Loaded += this.OnLoaded;
            this.ItemContainerGenerator.StatusChanged += this.ItemContainerGeneratorStatusChanged;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= this.OnLoaded;
            this.UpdateSelectedItem();
        }

        private void ItemContainerGeneratorStatusChanged(object sender, EventArgs e)
        {
            if (this.ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
            {
                this.ItemContainerGenerator.StatusChanged -= this.ItemContainerGeneratorStatusChanged;
                this.UpdateSelectedItem();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The part must be a Grid, because the cast fails on any other panel type; a missing
            // part throws.
            this._partItemsHolder = (Grid)this.GetTemplateChild("PART_ItemsHolder");
            if (_partItemsHolder == null)
            {
                throw new ApplicationException("Unable to locate the PART_ItemsHolder element, the CustomTabControl template/style must contain this element.");
            }
            this.UpdateSelectedItem();
        }


        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (this._partItemsHolder == null)
            {
                return;
            }
            // Reset drops every cached presenter. Add and Remove act only on OldItems, so an Add
            // removes nothing. Replace throws, and Move falls through untouched to the refresh.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    {
                        _partItemsHolder.Children.Clear();
                        break;
                    }
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                    if(e.OldItems != null)
                    {
                        foreach (var oldItem in e.OldItems)
                        {
                            var res = this.FindChildVisual(oldItem);
                            if (res != null)
                            {
                                this._partItemsHolder.Children.Remove(res);
                            }
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    throw new NotSupportedException("Replace not supported");
            }
            this.UpdateSelectedItem();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            this.UpdateSelectedItem();
        }

        private void UpdateSelectedItem()
        {
            if (this._partItemsHolder == null)
            {
                return;
            }
            // The container is null while the generator has not produced it yet. In that case no
            // presenter is created, and existing ones are only shown or hidden.
            var container = (System.Windows.Controls.TabItem)this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem);
            if (container != null)
            {
                this.EnsureChildVisual(this.SelectedItem);
            }
            // Visibility follows the IsSelected state of the TabItem stored on the presenter's
            // Tag, so only decorators whose container is selected stay visible.
            foreach (AdornerDecorator adornerDecorator in this._partItemsHolder.Children)
            {
                var presenter = (ContentPresenter)adornerDecorator.Child;
                adornerDecorator.Visibility = ((System.Windows.Controls.TabItem)presenter.Tag).IsSelected ? Visibility.Visible : Visibility.Collapsed;
            }
            // AlternationCount follows the number of items, e.g. 5 tabs give 5.
            this.SetCurrentValue(TabControl.AlternationCountProperty, this.Items.Count);
        }

        private void EnsureChildVisual(object item)
        {
            if (item == null)
            {
                return;
            }
            var visualChild = this.FindChildVisual(item);
            if (visualChild == null)
            {
                var tabItem = (System.Windows.Controls.TabItem)this.ItemContainerGenerator.ContainerFromItem(item);
                // Content and the selected-content template settings are captured once here. An
                // existing presenter is reused as is on later selections.
                var contentPresenter = new ContentPresenter { 
                    Content = tabItem.Content,
                    ContentTemplate = this.SelectedContentTemplate,
                    ContentTemplateSelector = this.SelectedContentTemplateSelector,
                    ContentStringFormat = this.SelectedContentStringFormat,
                    Tag = tabItem 
                };
                // Starts collapsed; the visibility loop in UpdateSelectedItem shows it in the same
                // pass.
                visualChild = new AdornerDecorator { Child = contentPresenter, Visibility = Visibility.Collapsed, Tag = item };
                this._partItemsHolder.Children.Add(visualChild);
            }
        }

        private AdornerDecorator FindChildVisual(object item)
        {
            if (item == null)
            {
                return null;
            }
            if (this._partItemsHolder == null)
            {
                return null;
            }
            // Matches by reference against the Tag set in EnsureChildVisual.
            return this._partItemsHolder.Children.Cast<AdornerDecorator>().FirstOrDefault(i => i.Tag == item);
        }


        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The custom peer lets UI Automation reach the content kept in PART_ItemsHolder.
            return new CustomTabControlAutomationPeer(this);
        }


        internal Grid ItemsHolder
        {
            get
            {
                // Looks the template part up on each call, and is null before the template is
                // applied.
                return (Grid)this.GetTemplateChild("PART_ItemsHolder");
            }
        }
    }
}
