/*
 * Attached to a ribbon Button, this behavior replaces the button's command with a command group
 * that first runs the bound Command with CommandParameter and then asks the ribbon service to
 * update. UpdateControlCommand rebuilds the group when the behavior is attached and again whenever
 * Command or CommandParameter changes. It does nothing until the button is attached and Command is
 * set, so a Command bound before attachment takes effect in OnAttached.
 */
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Microsoft.Xaml.Behaviors;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI.Ribbon;
using System.Windows;
using System.Windows.Input;
using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
	internal class StartupViewSelectFirstContextualTabBehavior : Behavior<Button>
	{
		#region Properties [Override/Protected]

		public ICommand Command
		{
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}
		public object CommandParameter
		{
			get { return (object)GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		#endregion

		#region Methods [Protected/Virtual]

		protected override void OnAttached()
		{
			base.OnAttached();

			// Resolved before UpdateControlCommand so the group's update step has a service to
			// call.
			_ribbonService = ServiceDirectory.GetService<IRibbonService>();

			UpdateControlCommand();
		}

		#endregion

		#region Fields
		/// <summary>
		/// The change callback rebuilds the button's command; the as-cast with ?. skips objects
		/// that are not this behavior.
		/// </summary>
		public static readonly DependencyProperty CommandProperty = DependencyProperty.Register("Command",
			typeof(ICommand), typeof(StartupViewSelectFirstContextualTabBehavior), new PropertyMetadata(
				(d, e) => { (d as StartupViewSelectFirstContextualTabBehavior)?.UpdateControlCommand(); }));
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register("CommandParameter",
			typeof(object), typeof(StartupViewSelectFirstContextualTabBehavior), new PropertyMetadata(
				(d, e) => { (d as StartupViewSelectFirstContextualTabBehavior)?.UpdateControlCommand(); }));

		private IRibbonService _ribbonService;

		#endregion

		#region Methods [Private]

		private void UpdateControlCommand()
		{
			if (AssociatedObject == null || Command == null)
				return;

			var commandGroup = new CommandGroup();
			// The lambdas read Command and CommandParameter when they run, not when the group is
			// built; only this first step carries a CanExecute check.
			commandGroup.Commands.Add(new RelayCommand(o => Command.Execute(CommandParameter), o => Command.CanExecute(CommandParameter)));
			//require to update now custom tab
			commandGroup.Commands.Add(new RelayCommand(o => _ribbonService.Update(true)));
			// Overwrites any command set on the button directly.
			AssociatedObject.Command = commandGroup;
		}

		#endregion
	}
}
