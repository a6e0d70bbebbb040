namespace Velroren.Production.Engineering.UI.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Describes the drop down (menus) button data.
    /// </summary>
    public class DropDownButtonDefinition : ButtonDefinition
    {
        private readonly ObservableCollection<MenuItemDefinition> _items;
        private bool _allowSelectionClear;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownButtonDefinition"/> class.
        /// </summary>
        public DropDownButtonDefinition(string label, ICommand command, object commandParameter, string toolTip)
            : this(label, command, commandParameter, null, null, toolTip, ButtonSize.Medium)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownButtonDefinition"/> class.
        /// </summary>
        public DropDownButtonDefinition(string label, ICommand command, object commandParameter, System.Windows.Media.ImageSource smallIcon, System.Windows.Media.ImageSource largeIcon, string toolTip, ButtonSize size = ButtonSize.Large)
            : base(label, command, commandParameter, smallIcon, largeIcon, toolTip, false, size)
        {
            _items = new ObservableCollection<MenuItemDefinition>();
            // Callers only get a read-only view, so items enter through Add and the clear option
            // rules apply to every change.
            Items = new ReadOnlyObservableCollection<MenuItemDefinition>(_items);
            _items.CollectionChanged += Items_CollectionChanged;
        }

        /// <summary>
        /// Gets if use clearing in item pool.
        /// </summary>
        public bool AllowSelectionClear
        {
            get { return _allowSelectionClear; }
            set
            {
                // Setting the same value adds or removes nothing.
                if (_allowSelectionClear == value)
                    return;

                _allowSelectionClear = value;
                HandleClearOption();
            }
        }

        /// <summary>
        /// Gets the data of all selected items.
        /// </summary>
        /// <remarks>The data is <see cref="ButtonDefinition.CommandParameter"/> for <see cref="DropDownButtonDefinition"/>; <see cref="MenuItemDefinition.CommandParameter"/> for <see cref="DropDownRadioButtonDefinition"/>; and <see cref="MenuItemDefinition.CommandParameter"/> and <see cref="MenuItemDefinition.IsChecked"/> for <see cref="DropDownCheckableButtonDefinition"/></remarks>
        public override object ResultCommandParameter
        {
            // Without a parameter this is the boxed IsChecked value. Otherwise it is a pair of the
            // parameter's text and IsChecked: parameter 5, checked, gives ("5", true).
            get { return CommandParameter == null ? (object)IsChecked : new KeyValuePair<string, object>(CommandParameter.ToString(), IsChecked); }
        }

        /// <summary>
        /// Gets dropdown items.
        /// </summary>
        public ReadOnlyObservableCollection<MenuItemDefinition> Items { get; private set; }

        /// <summary>
        /// Adds the specified item to the collection of <see cref="Items"/>
        /// </summary>
        /// <param name="item">The item to add.</param>
        public void Add(MenuItemDefinition item)
        {
            // First-priority items go to the front. Each insert raises Items_CollectionChanged,
            // which moves the clear option back to the end.
            if (item.IsFirstPriority)
                _items.Insert(0, item);
            else
                _items.Add(item);
        }

        /// <summary>
        /// Handle collection changed event on <see cref="Items"/>.
        /// </summary>
        protected virtual void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // sub class should implement this method for handling its own way.
        }

        /// <summary>
        /// Handles the clear option on context menu item.
        /// </summary>
        private void HandleClearOption()
        {
            // The handler is detached so the Add, Move and Remove below do not re-enter this
            // method. For the same reason OnItemsCollectionChanged never sees the clear option.
            // The handler is reattached at the end.
            _items.CollectionChanged -= Items_CollectionChanged;

            // The clear entry is found by its label alone, so any item with that label counts as
            // the clear option.
            var clearOption = _items.FirstOrDefault(item => item.Label == CoreStrings.Clear);
            if (AllowSelectionClear)
            {
                // Allow clearing so make sure that the clear option is shown and visible.
                if (clearOption == null)
                {
                    // The clear command unchecks every other checked item and runs that item's
                    // command, so its owner learns of the deselection.
                    clearOption = RegisterContent(new MenuItemDefinition(CoreStrings.Clear, new RelayCommand(
                            param =>
                            Items.Where(x => x.Label != CoreStrings.Clear).ToList().
                                ForEach(NotifyItemClearSelection)),
                        null,
                        ImageKey.Clear,
                        CoreStrings.Clear_Tooltip,
                        false)
                                                      {
                                                          KeyTipAccessText = "C",
                                                          IsFirstItemInCategory = true
                                                      });

                    _items.Add(clearOption);
                }
                else
                {
                    // This keeps the clear option last: with four items and clear at index 2, it
                    // moves to index 3.
                    _items.Move(_items.IndexOf(clearOption), _items.Count - 1);
                }
            }
            else
            {
                // Visibility of Clear option is dependent on the flag. Remove it if not allowed.
                if (clearOption != null)
                    _items.Remove(clearOption);
            }
            _items.CollectionChanged += Items_CollectionChanged;
        }
    
        /// <summary>
        /// Notifies the item clear selection.
        /// </summary>
        private void NotifyItemClearSelection(MenuItemDefinition item)
        {
            // Unchecked items are skipped, so clearing only runs the commands of items that were
            // checked.
            if (!item.IsChecked)
                return;

            item.IsChecked = false;
            // The item is unchecked first, so the parameter passed here carries IsChecked as
            // false.
            item.Command.Execute(item.ResultCommandParameter);
        }
    
        /// <summary>
        /// Handles the CollectionChanged event of the _items collection.
        /// </summary>
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The subclass handles the change before the clear option is repositioned.
            OnItemsCollectionChanged(sender, e);
            HandleClearOption();
        }
    }
}
