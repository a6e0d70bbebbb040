/*
 * Keeps a ribbon gallery's buttons in step with an observable collection of
 * SynchronizedGalleryItem descriptors. An instance made by the constructor acts as a template:
 * InstallSource only stores the collection. Clone produces the live copy, which subscribes to
 * collection changes and builds one ButtonDefinition per item. Each button is tracked in
 * _buttonLookup so that removals can find it. After every add or remove pass, the gallery's
 * buttons are renumbered with zero-padded key tip text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    public sealed class SynchronizedGalleryDefinition : GalleryDefinition
    {
        /// <summary>
        /// Maps each source item to the button built from it. Dictionary.Add throws
        /// ArgumentException on a duplicate key, so the same item instance cannot be added twice
        /// while it is still tracked.
        /// </summary>
        private Dictionary<SynchronizedGalleryItem, ButtonDefinition> _buttonLookup;
        private ObservableCollection<SynchronizedGalleryItem> _source;
        /// <summary>
        /// True only for instances created by the constructor; Clone sets it to false on the copy
        /// before installing the source.
        /// </summary>
        private bool _isTemplate = true;

        public SynchronizedGalleryDefinition(string label, string dataTemplateUri, object dataTemplateKey, ImageKey imageKey, string toolTip,
            bool showValueInLabel, ButtonSize size) 
            : base(label, null, null, dataTemplateUri, dataTemplateKey, imageKey, toolTip, showValueInLabel, null, size)
        {
            _buttonLookup = new Dictionary<SynchronizedGalleryItem, ButtonDefinition>();
        }

        public void InstallSource(ObservableCollection<SynchronizedGalleryItem> source)
        {
            _source = source;
            if (_isTemplate)
                return;
            RegisterSubscription(new CollectionChangedSubscription(_source, Source_CollectionChanged, true));
            // Items already in the source get buttons immediately. Later changes arrive through
            // Source_CollectionChanged.
            AddGalleryItems(_source);
        }

        public override object Clone()
        {
            var clone = (SynchronizedGalleryDefinition)base.Clone();
            clone.Setup();
            clone._isTemplate = false;
            // The clone gets its own lookup rather than sharing the template's. InstallSource then
            // subscribes on the clone, because its _isTemplate is already false.
            clone._buttonLookup = new Dictionary<SynchronizedGalleryItem, ButtonDefinition>();
            clone.InstallSource(_source);
            return clone;
        }

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Add, Remove, Replace and Reset are mirrored; Move leaves the buttons
                // unchanged.
                case NotifyCollectionChangedAction.Add:
                    AddGalleryItems(e.NewItems.Cast<SynchronizedGalleryItem>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveGalleryItems((e.OldItems.Cast<SynchronizedGalleryItem>()));
                    break;
                case NotifyCollectionChangedAction.Replace:
                    RemoveGalleryItems(e.OldItems.Cast<SynchronizedGalleryItem>());
                    AddGalleryItems(e.NewItems.Cast<SynchronizedGalleryItem>());
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // The keys are copied with ToList because RemoveGalleryItems removes entries
                    // from _buttonLookup while it iterates. After that, every item currently in
                    // _source is rebuilt.
                    RemoveGalleryItems(_buttonLookup.Keys.ToList());
                    AddGalleryItems(_source);
                    break;
            }
        }

        private void AddGalleryItems(IEnumerable<SynchronizedGalleryItem> items)
        {
            foreach (var item in items)
            {
                var button = item.CreateDefinition();
                _buttonLookup.Add(item, button);
                AddItem(button);
            }
            UpdateKeyTipAccessText();
        }

        private void RemoveGalleryItems(IEnumerable<SynchronizedGalleryItem> items)
        {
            foreach (var item in items)
            {
                ButtonDefinition button;
                if (_buttonLookup.TryGetValue(item, out button))
                {
                    _buttonLookup.Remove(item);
                    RemoveItem(button);
                }
            }
            UpdateKeyTipAccessText();
        }

        private void UpdateKeyTipAccessText()
        {
            // Only ButtonDefinition entries are numbered, in their current Items order, starting
            // at 1.
            var buttons = Items.Where(o => o is ButtonDefinition).Cast<ButtonDefinition>().ToList();
            int counter = 0;
            // Padding is the digit count of the button count. For 9 buttons, floor(log10 9)+1 = 1,
            // giving "1".."9". For 12 buttons, floor(1.079)+1 = 2, giving "01".."12". For an empty
            // list, Max(1, 0) keeps the logarithm at 0.
            int padding = Convert.ToInt32(Math.Floor(Math.Log10(Math.Max(1, buttons.Count)))) + 1;
            foreach (var button in buttons)
            {
                counter++;
                button.KeyTipAccessText = counter.ToString("D" + padding);
            }
        }
    }

    public sealed class SynchronizedGalleryItem
    {
        public string Label { get; private set; }

        public ICommand Command { get; private set; }
        
        public object CommandParameter { get; private set; }

        public string Tooltip { get; private set; }

        public ImageKey ImageKey { get; private set; }

        public SynchronizedGalleryItem(string label, ICommand command, object commandParameter, ImageKey imageKey, string toolTip, string keyTipAccessText)
        {
            Label = label;
            Command = command;
            CommandParameter = commandParameter;
            Tooltip = toolTip;
            ImageKey = imageKey;
            // Ignored as we override this later
        }

        public ButtonDefinition CreateDefinition()
        {
            // Each call returns a new large, draggable button. Every cloned gallery therefore owns
            // separate button instances for the same item.
            return new ButtonDefinition(Label, Command, CommandParameter, ImageKey, Tooltip, true, ButtonSize.Large);
        }
    }
}
