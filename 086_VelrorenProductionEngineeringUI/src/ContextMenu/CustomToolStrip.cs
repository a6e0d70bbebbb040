using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.ContextMenu
{
    /// <summary>
    /// The Windows Forms context menus that the diagrams (GoDiagram canvas, GIS view) build from the
    /// presentation service's WPF menu items: their item, separator and renderer, and the bridge
    /// that runs an item's WPF command.
    /// </summary>
    public class CustomToolStripMenuItem : ToolStripMenuItem
    {
    }

    public class CustomToolStripSeparator : ToolStripSeparator
    {
    }

    /// <summary>The professional renderer, with check marks and separators drawn plainly.</summary>
    public class CustomToolStripRenderer : ToolStripProfessionalRenderer
    {
        public CustomToolStripRenderer(ProfessionalColorTable colorTable)
            : base(colorTable)
        {
            RoundedEdges = false;
        }
    }

    /// <summary>
    /// Runs a WPF command from a menu item: the item is enabled while the command can execute
    /// (checked each time the menu opens), and clicking it executes the command with its parameter.
    /// </summary>
    public class ToolStripMenuItemCommandBridge
    {
        private readonly ToolStripMenuItem _item;
        private readonly ICommand _command;
        private readonly object _parameter;
        private readonly IInputElement _target;

        private ToolStripMenuItemCommandBridge(ContextMenuStrip menu, ToolStripMenuItem item, ICommand command, object parameter, IInputElement target)
        {
            _item = item;
            _command = command;
            _parameter = parameter;
            _target = target;
            item.Click += (s, e) => Execute();
            if (menu != null)
                menu.Opening += (s, e) => UpdateEnabled();
            UpdateEnabled();
        }

        public static ToolStripMenuItemCommandBridge CreateInstance(ContextMenuStrip menu, ToolStripMenuItem item, ICommand command, object parameter, IInputElement target)
        {
            return new ToolStripMenuItemCommandBridge(menu, item, command, parameter, target);
        }

        private void UpdateEnabled()
        {
            _item.Enabled = _command is RoutedCommand routed ? routed.CanExecute(_parameter, _target) : _command.CanExecute(_parameter);
        }

        private void Execute()
        {
            if (_command is RoutedCommand routed)
                routed.Execute(_parameter, _target);
            else if (_command.CanExecute(_parameter))
                _command.Execute(_parameter);
        }
    }
}
