/*
 * Models a ribbon group whose Elements list holds buttons, galleries and other items. Adding an
 * element subscribes its buttons' click and drag events, including buttons inside galleries and
 * those added to a gallery later, and the group re-raises them as its own events. Buttons with a
 * non-blank ToggleScope are collected per scope in _toggleScopes. Their PropertyChanged events
 * give radio-style behaviour: checking one unchecks its partners, and unchecking the last checked
 * one rechecks the first button in the scope. Clicking a scoped button checks it before the
 * group's ElementClicked fires.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public class TabGroupDefinition : ElementDefinition
    {
        public TabGroupDefinition(TabGroupDefinition basis)
            : this(basis.Label, new []{basis})
        {}

        /// <summary>
        /// basis.First() throws on an empty array, so at least one basis group is needed, and the
        /// icon comes from that first group. Elements of every basis group are cloned in order.
        /// Entries that are not ElementDefinition are not copied.
        /// </summary>
        public TabGroupDefinition(string label, params TabGroupDefinition[] basis)
            : this(label, basis.First().LargeIcon)
        {
            foreach (var g in basis)
            {
                var copy = g.Elements.OfType<ElementDefinition>().ToArray();
                foreach (var e in copy)
                    Elements.Add(e.Clone());
            }
        }

        public TabGroupDefinition(string label, ImageKey imageKey)
            : this(label, imageKey == null ? null : imageKey.ToImageSource(ImageSizes.Medium))
        {
        }

        /// <summary>
        /// Keyed by ToggleScope. Each list is in subscription order, so the first button subscribed
        /// is the default that UpdateToggleState rechecks.
        /// </summary>
        private readonly Dictionary<string, List<ButtonDefinition>> _toggleScopes = new Dictionary<string, List<ButtonDefinition>>();

        public TabGroupDefinition(string label, ImageSource image)
            : base(label, null, null, image, image, null)
        {
            Elements = new ObservableCollection<object>();
            Elements.CollectionChanged += Elements_CollectionChanged;
        }

        public ObservableCollection<object> Elements { get; private set; }

        public event EventHandler<DataEventArgs<object>> ElementClicked;
        public event EventHandler<DataEventArgs<object>> ElementDragged;

        internal bool ElementsSupportAllWorkspaceTypes
        {
            get
            {
                // True for a group with no ElementDefinition entries; otherwise true only if each
                // of them supports all workspace types.
                return !Elements.OfType<ElementDefinition>().Any() ||
                       Elements.OfType<ElementDefinition>().All(item => item.SupportsAllWorkspaceTypes);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (Elements == null) return;
            foreach (var element in Elements.Where(e => e is IDisposable))
                ((IDisposable)element).Dispose();
        }

        private void UpdateToggleState(ButtonDefinition buttonDefinitionAnchor, string toggleScope)
        {
            if (!string.IsNullOrWhiteSpace(toggleScope))
            {
                // The entry should exist, because this handler is attached only in
                // Button_Subscriber, which creates the scope before adding the button. The indexer
                // would throw KeyNotFoundException otherwise.
                var partners = _toggleScopes[toggleScope];
                if (partners.Contains(buttonDefinitionAnchor))
                {
                    // This runs on any property change of the button, not only IsChecked. For
                    // example, with A, B and C in one scope and B now checked, A and C are set to
                    // false. If that raises PropertyChanged again, the re-entrant call sees B
                    // still checked and changes nothing.
                    if (buttonDefinitionAnchor.IsChecked)
                    {
                        // Ensure all other buttons are unchecked
                        foreach (var innerToggleButtons in partners)
                        {
                            if (innerToggleButtons != buttonDefinitionAnchor)
                                innerToggleButtons.IsChecked = false;
                        }
                    }
                    else if (!partners.Any(item => item.IsChecked))
                    {
                        // Ensure that at least one button is always checked (first list item is default)
                        partners.First().IsChecked = true;
                    }
                }
            }
        }

        private void Elements_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if (item is GalleryDefinition)
                    {
                        GalleryDefinition gallery = (GalleryDefinition)item;
                        foreach (var o in gallery.Items.OfType<ButtonDefinition>())
                            Button_Subscriber(o);
                        // Existing gallery buttons are wired first. Watching Items then wires
                        // buttons the gallery gains later and unwires those it loses.
                        gallery.Items.CollectionChanged += GalleryItems_CollectionChanged;
                    }
                    else if (item is ButtonDefinition)
                        Button_Subscriber((ButtonDefinition)item);
                }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems)
                {
                    if (item is GalleryDefinition)
                    {
                        GalleryDefinition gallery = (GalleryDefinition)item;
                        foreach (var o in gallery.Items.OfType<ButtonDefinition>())
                            Button_Unsubscriber(o);
                    }
                    else if (item is ButtonDefinition)
                        Button_Unsubscriber((ButtonDefinition)item);
                }
            }
        }

        private void GalleryItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var o in e.NewItems.OfType<ButtonDefinition>())
                    Button_Subscriber(o);
            }

            if (e.OldItems != null)
            {
                foreach (var o in e.OldItems.OfType<ButtonDefinition>())
                    Button_Unsubscriber(o);
            }
        }

        private void Button_Subscriber(ButtonDefinition button)
        {
            // Events are bound by the reference's compile-time type. The cast makes sure that,
            // when NodalPointButtonDefinition declares its own ElementClicked, that event is the
            // one subscribed.
            NodalPointButtonDefinition nodalPointButton = button as NodalPointButtonDefinition;
            if (nodalPointButton != null)
                nodalPointButton.ElementClicked += Button_ElementClicked;
            else
                button.ElementClicked += Button_ElementClicked;
            // The drag handler is attached only if IsDraggable is true at subscribe time.
            // Button_Unsubscriber checks the same flag to detach it.
            if (button.IsDraggable)
                button.ElementDragged += Button_ElementDragged;
            if (!string.IsNullOrWhiteSpace(button.ToggleScope))
            {
                button.PropertyChanged += Button_PropertyChanged;
                if (!_toggleScopes.ContainsKey(button.ToggleScope))
                {
                    _toggleScopes.Add(button.ToggleScope, new List<ButtonDefinition>());
                }
                List<ButtonDefinition> innerButtons = _toggleScopes[button.ToggleScope];
                // The Contains check keeps a single list entry per button, even if the button is
                // subscribed more than once.
                if (!innerButtons.Contains(button))
                {
                    innerButtons.Add(button);
                }
            }
        }

        private void Button_Unsubscriber(ButtonDefinition button)
        {
            button.ElementClicked -= Button_ElementClicked;
            if (button.IsDraggable)
                button.ElementDragged -= Button_ElementDragged;
            if (!string.IsNullOrWhiteSpace(button.ToggleScope))
            {
                button.PropertyChanged -= Button_PropertyChanged;
                if (_toggleScopes.ContainsKey(button.ToggleScope))
                {
                    var list = _toggleScopes[button.ToggleScope];
                    if (list.Contains(button))
                    {
                        list.Remove(button);
                    }
                    // An emptied scope is dropped, so _toggleScopes only holds scopes that still
                    // have at least one button.
                    if (!list.Any())
                    {
                        _toggleScopes.Remove(button.ToggleScope);
                    }
                }
            }
        }

        private void Button_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var buttonAnchor = (ButtonDefinition)sender;
            UpdateToggleState(buttonAnchor, buttonAnchor.ToggleScope);
        }

        private void Button_ElementDragged(object sender, DataEventArgs<object> e)
        {
            // Drags keep the button as sender, while clicks below are re-raised with this group as
            // sender.
            if (ElementDragged != null)
                ElementDragged(sender, e);
        }

        private void Button_ElementClicked(object sender, DataEventArgs<object> e)
        {
            var buttonAnchor = ((ButtonDefinition) sender);
            if (!string.IsNullOrWhiteSpace(buttonAnchor.ToggleScope))
            {
                // If the IsChecked setter raises PropertyChanged, Button_PropertyChanged runs
                // UpdateToggleState here. The partners are then unchecked before ElementClicked is
                // raised.
                buttonAnchor.IsChecked = true;
            }
            if (ElementClicked != null)
                ElementClicked(this, e);
        }
    }
}
