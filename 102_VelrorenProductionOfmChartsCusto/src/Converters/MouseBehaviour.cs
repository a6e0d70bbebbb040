/*
 * Attached property that runs an ICommand when the left mouse button goes down on its element,
 * passing the element's DataContext as the parameter.
 */
using System.Windows;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Converters
{
	public class MouseBehaviour : DependencyObject
	{
		public static readonly DependencyProperty MouseLeftButtonDownCommandProperty
			= DependencyProperty.RegisterAttached("MouseLeftButtonDownCommand", typeof(ICommand),
				typeof(MouseBehaviour), new FrameworkPropertyMetadata(MouseLeftButtonDownCommandChanged));

		/// <summary>
		/// Removing before adding keeps one handler per element however often the property changes;
		/// after the command is cleared the handler stays and does nothing. The cast requires a
		/// FrameworkElement.
		/// </summary>
		private static void MouseLeftButtonDownCommandChanged(
		DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((FrameworkElement)d).MouseLeftButtonDown -= element_MouseLeftButtonDown;
			((FrameworkElement)d).MouseLeftButtonDown += element_MouseLeftButtonDown;
		}

		private static void element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// The command is read at click time, so the latest value set is the one that runs.
			var command = GetMouseLeftButtonDownCommand((FrameworkElement)sender);

			//pass the FrameworkElement's DataContext to the Command
			object commandParameter = null;
			var element = (FrameworkElement)sender;
			if (element != null)
			{
				commandParameter = element.DataContext;
			}
			command?.Execute(commandParameter);
		}

		public static void SetMouseLeftButtonDownCommand(UIElement element, ICommand value)
		{
			element.SetValue(MouseLeftButtonDownCommandProperty, value);
		}

		public static ICommand GetMouseLeftButtonDownCommand(UIElement element)
		{
			return (ICommand)element.GetValue(MouseLeftButtonDownCommandProperty);
		}
	}
}
