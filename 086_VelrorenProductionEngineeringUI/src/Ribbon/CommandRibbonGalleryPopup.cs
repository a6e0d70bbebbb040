using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    /// <summary>
    /// Gallery popup that runs its command when an item is previewed or selected. It also builds a
    /// context menu from the GalleryDefinition's items.
    /// </summary>
    internal class CommandRibbonGalleryPopup : PopupGallery
    {
        #region Protected Methods
        /// <summary>
        /// Called when the <see cref="PopupGallery.ActiveItem"/> property has been changed.
        /// </summary>
        /// <param name="oldActiveItem">The old active item.</param>
        /// <param name="newActiveItem">The new active item.</param>
        protected override void OnActiveItemChanged(object oldActiveItem, object newActiveItem)
        {
            // Call the base method
            base.OnActiveItemChanged(oldActiveItem, newActiveItem);

            // Make sure preview is enabled.
            if (IsPreviewEnabled)
            {
                // Run the command
                RunCommand(newActiveItem);
            }
        }

        /// <summary>
        /// Called when the <see cref="PopupGallery.SelectedItem"/> property has been changed.
        /// </summary>
        /// <param name="oldSelectedItem">The old selected item.</param>
        /// <param name="newSelectedItem">The new selected item.</param>
        protected override void OnSelectedItemChanged(object oldSelectedItem, object newSelectedItem)
        {
            // Call the base method
            base.OnSelectedItemChanged(oldSelectedItem, newSelectedItem);

            // Run the command
            RunCommand(newSelectedItem);
        }

        /// <summary>
        /// The menu is rebuilt on every opening. When the gallery has no items, any previously
        /// assigned menu stays in place.
        /// </summary>
        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            //If we right clicked on a gallery items, prepare it's context menu
            FrameworkElement source = e.OriginalSource as FrameworkElement;
            if (source != null)
            {
                GalleryDefinition gallery = DataContext as GalleryDefinition;
                if (gallery != null && gallery.ContextMenuItems.Any())
                {
                    System.Windows.Controls.ContextMenu contextMenu = new System.Windows.Controls.ContextMenu();
                    foreach (var item in gallery.ContextMenuItems)
                    {
                        // Each entry receives the right-clicked element's DataContext as its
                        // parameter, so one command acts on whichever gallery item was clicked.
                        var menuItem = new System.Windows.Controls.MenuItem()
                        {
                            Name = item.Name,
                            ToolTip = item.ToolTip,
                            Header = item.Label,
                            Icon = new System.Windows.Controls.Image() { Source = item.SmallIcon },
                            Command = item.Command,
                            CommandParameter = source.DataContext
                        };
                        contextMenu.Items.Add(menuItem);
                    }
                    this.ContextMenu = contextMenu;
                }
            }
            // The new menu is assigned before the base call so that this opening uses it.
            base.OnContextMenuOpening(e);
        }


        /// <summary>
        /// Called when the left mouse button is pressed and released.
        /// </summary>
        /// <param name="e">An <see cref="T:ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs"/> that
        /// contains event data.</param>
        protected override void OnClick(ExecuteRoutedEventArgs e)
        {
            // Check for an active item
            if (ActiveItem != null)
            {
                // Check for a command
                if (Command != null)
                {
                    // Execute the command using the active item [WI-582]
                    Command.Execute(ActiveItem);
                }
            }

            // Call the base method
            base.OnClick(e);
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Method to run a command.
        /// </summary>
        /// <param name="value">The context data value.</param>
        private void RunCommand(object value)
        {
            // Make sure both the value and the command are not null.
            if ((value != null) && (Command != null))
            {
                // An ElementDefinition runs with its own CommandParameter. Any other value is
                // passed as the parameter itself.
                object commandParameter = value;
                ElementDefinition valueElement = value as ElementDefinition;
                if (valueElement != null)
                {
                    commandParameter = valueElement.CommandParameter;
                }

                // Only a RoutedCommand uses CommandTarget. Any other ICommand just receives the
                // parameter.
                if (Command is RoutedCommand)
                {
                    // Run the routed command.
                    ((RoutedCommand)Command).Execute(commandParameter, CommandTarget);
                }
                else
                {
                    // Run the command.
                    Command.Execute(commandParameter);
                }
            }
        }

        #endregion
    }
}
