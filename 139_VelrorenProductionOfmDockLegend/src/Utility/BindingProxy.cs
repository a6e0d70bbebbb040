// Written for this build: part 114 tests these helpers of the dock legend library, but no part of
// the first commit holds them.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;

namespace Velroren.Production.Ofm.DockLegend.Utility
{
    /// <summary>
    /// Carries a data context into places outside the visual tree (menus, converters' parameters):
    /// a resource whose Data is bound once and read anywhere.
    /// </summary>
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            "Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }

    /// <summary>
    /// A trigger action that runs a command with the sender and the event's arguments, as
    /// Tuple&lt;object, object&gt;, so a view model's handler sees both.
    /// </summary>
    public class InteractiveCommand : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(InteractiveCommand), new UIPropertyMetadata(null));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>A name for the command, for the reader of the XAML.</summary>
        public string CommandName { get; set; }

        protected override void Invoke(object parameter)
        {
            var argument = new Tuple<object, object>(AssociatedObject, parameter);
            if (Command != null && Command.CanExecute(argument))
            {
                Command.Execute(argument);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new InteractiveCommand();
        }
    }
}
