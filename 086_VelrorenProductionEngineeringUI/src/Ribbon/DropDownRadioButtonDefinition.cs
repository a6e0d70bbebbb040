namespace Velroren.Production.Engineering.UI.Ribbon
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Input;
    using Velroren.Production.Engineering.Common;

    /// <summary>
    /// Describes the drop down (menus) button data.
    /// </summary>
    public class DropDownRadioButtonDefinition : DropDownButtonDefinition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownRadioButtonDefinition"/> class.
        /// </summary>
        public DropDownRadioButtonDefinition(string label, ICommand command, object commandParameter, string toolTip)
            : this(label, command, commandParameter, null, null, toolTip, ButtonSize.Medium)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownRadioButtonDefinition"/> class.
        /// </summary>
        public DropDownRadioButtonDefinition(string label, ICommand command, object commandParameter, System.Windows.Media.ImageSource smallIcon,
                                             System.Windows.Media.ImageSource largeIcon, string toolTip, ButtonSize size = ButtonSize.Large)
            :base(label, command, commandParameter, smallIcon, largeIcon, toolTip, size)
        {
            // should not be null and must be syncronized with isChecked property of <see cref="MenuItemDefinition"/>
            ReflectCurrentState(Items.FirstOrDefault(item => item.IsChecked));
        }

        /// <summary>
        /// Gets the label with the selected item.
        /// </summary>
        /// <remarks> <see cref="ElementDefinition.Label"/> plus selected <see cref="MenuItemDefinition.Label"/> in brackets.</remarks>
        public virtual string LabelWithSelectedItem
        {
            get
            {
                var selectedItem = Items.FirstOrDefault(item => item.IsChecked);
                // For example, "View (Top)", or just the label when nothing is checked.
                return selectedItem == null ? Label : string.Format("{0} ({1})", Label, selectedItem.Label);
            }
        }

        /// <summary>
        /// Handle collection changed event on <see cref="DropDownButtonDefinition.Items"/>.
        /// </summary>
        protected override void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Entries that are not MenuItemDefinition are skipped.
                foreach (var menuItemDefinition in e.NewItems.OfType<MenuItemDefinition>())
                {
                    menuItemDefinition.PropertyChanged += Item_PropertyChanged;
                    // A checked item that arrives becomes the selection and unchecks the other
                    // checkable items.
                    if (menuItemDefinition.IsChecked)
                        // make sure that this button definition and all other items are synced with currently raising item.
                        ReflectCurrentState(menuItemDefinition);

                    // Every added item needs a non-null Command, because it is dereferenced here.
                    menuItemDefinition.Command.CanExecuteChanged += CommandOnCanExecuteChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (var menuItemDefinition in e.OldItems.OfType<MenuItemDefinition>())
                {
                    menuItemDefinition.PropertyChanged -= Item_PropertyChanged;
                    menuItemDefinition.Command.CanExecuteChanged -= CommandOnCanExecuteChanged;
                }
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Item control.
        /// </summary>
        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name must match the one MenuItemDefinition raises, or selections made on an item
            // are not reflected.
            if (e.PropertyName == "IsChecked") // item in the list had <b>IsChecked</>
                ReflectCurrentState(sender as MenuItemDefinition);
        }

        /// <summary>
        /// Updates this button <see cref="ButtonDefinition.Command"/>, 
        /// <see cref="ButtonDefinition.CommandParameter"/>, 
        /// <see cref="ElementDefinition.SmallIcon"/> 
        /// and <see cref="ElementDefinition.LargeIcon"/> as provided by the selected item <paramref name="changedItem"/>
        /// These information in turn reflected in the UI. This effectively transforms the radio buttons 
        /// into simple button.
        /// </summary>
        private void ReflectCurrentState(MenuItemDefinition changedItem)
        {
            if (changedItem == null)
                return;

            // Unchecking an item leaves the button's command and icons as they were; only the
            // label is refreshed.
            if (changedItem.IsChecked)
            {
                // Items that are not checkable keep their own state.
                var checkableItems = Items.Where(item => item.IsCheckable);

                foreach (var itemDefinition in checkableItems)
                    itemDefinition.IsChecked = (itemDefinition == changedItem); // assure that other items are synchronized.

                Command = changedItem.Command;
                CommandParameter = changedItem.CommandParameter;
                SmallIcon = changedItem.SmallIcon;
                LargeIcon = changedItem.LargeIcon;
            }
            OnPropertyChanged("LabelWithSelectedItem");
        }

        
        /// <summary>
        /// Handles the <see cref="ICommand.CanExecuteChanged"/> event.
        /// </summary>
        /// <remarks>When the command can be executed change to the new checked item</remarks>
        private void CommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // If the checked item's command can no longer execute, the selection moves to the
            // first other checkable item whose command can.
            var defaultItem = Items.FirstOrDefault(e => e.IsChecked);
            // Nothing to do without a checked item that holds a command.
            if (defaultItem == null || defaultItem.Command == null)
                return;
            // CanExecute is asked with null, not with the item's CommandParameter.
            if (defaultItem.Command.CanExecute(null))
                return;

            var otherItems = Items.Where(e => e != defaultItem && e.IsCheckable);
            var activeItem = otherItems.FirstOrDefault(e => e.Command.CanExecute(null));

            if (activeItem == null)
                return;

            // Unchecking before checking keeps at most one item checked at any moment.
            defaultItem.IsChecked = false;
            activeItem.IsChecked = true;
            ReflectCurrentState(activeItem);
        }
    }
}
