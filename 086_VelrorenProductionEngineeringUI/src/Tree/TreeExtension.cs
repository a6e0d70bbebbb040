/*
 * Provides an attached LostFocusHandled property that, once changed on a TextBox, hooks that box's
 * events to drive an inline rename of a TreeItemViewModel. Enter, Escape and loss of keyboard
 * focus all end edit mode; Escape first restores the old name. Loss of focus pushes changed text
 * to the binding source, and mouse leave recomputes edit mode from focus alone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velroren.Production.Engineering.UI.Tree
{
	public class TreeExtension : DependencyObject
	{
		public static bool GetLostFocusHandled(DependencyObject obj)
		{
			return (bool)obj.GetValue(LostFocusHandledProperty);
		}

		public static void SetLostFocusHandled(DependencyObject obj, bool value)
		{
			obj.SetValue(LostFocusHandledProperty, value);
		}

		/// <summary>
		/// Sets IsInEditMode to whether the box has focus, or false when forceexit is set. While
		/// editing it keeps the view model in Tag, so the view model can still be reached after the
		/// DataContext becomes WPF's disconnected-item placeholder.
		/// </summary>
		private static void UpdateEditMode(object sender, bool forceexit = false)
		{
			if (sender is TextBox)
			{
				var tb = sender as TextBox;
				if (tb.DataContext != null)
				{
					if (tb.DataContext is TreeItemViewModel)
					{
						var vm = tb.DataContext as TreeItemViewModel;
						vm.IsInEditMode = !forceexit && tb.IsFocused;
						tb.Tag = vm.IsInEditMode ? tb.DataContext : null;
					}
					else
					{
						if (tb.DataContext.ToString() == "{DisconnectedItem}" && tb.Tag != null && tb.Tag is TreeItemViewModel)
						{
							var vm = tb.Tag as TreeItemViewModel;
							vm.IsInEditMode = false;
						}
					}
				}
			}
		}

		public static readonly DependencyProperty LostFocusHandledProperty =
			DependencyProperty.RegisterAttached("LostFocusHandled", typeof(bool), typeof(TreeExtension),
			new UIPropertyMetadata(false, OnLostFocusHandledChanged));

		/// <summary>
		/// Handlers are added whenever the value changes on a TextBox, whether to true or to false,
		/// and this file never removes them.
		/// </summary>
		private static void OnLostFocusHandledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is TextBox)
			{
				var tb = d as TextBox;
				tb.LostKeyboardFocus += LostKeyboardFocus;
				tb.MouseLeave += MouseLeave;
				tb.KeyDown += KeyDown;
			}
		}

		private static void KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return)
			{
				UpdateEditMode(sender, forceexit: true);
				return;
			}

			// revert display name to original value i.e. no renaming
			if (e.Key == System.Windows.Input.Key.Escape)
			{
				if (sender is TextBox)
				{
					var tb = sender as TextBox;
					var vm = tb.DataContext as TreeItemViewModel;
					if (vm != null)
					{
						// Restores the text without touching the binding source. A later
						// LostKeyboardFocus then sees equal values and pushes nothing, so the name
						// stays unchanged.
						tb.Text = vm.DisplayName;
					}
				}

				UpdateEditMode(sender, forceexit: true);
			}
		}

		private static void LostKeyboardFocus(object sender, RoutedEventArgs e)
		{
			if (sender is TextBox)
			{
				var tb = sender as TextBox;
				var vm = tb.DataContext as TreeItemViewModel;

				if (vm != null)
				{
					// The source is written explicitly and only when the text differs. For
					// example, 'Pump' edited to 'Pump 2' updates DisplayName, while unchanged text
					// writes nothing.
					if (vm.DisplayName != tb.Text)
					{
						var bindingExpression = tb.GetBindingExpression(TextBox.TextProperty);
						if (bindingExpression != null)
						{
							bindingExpression.UpdateSource();
						}
					}
				}
			}

			UpdateEditMode(sender, forceexit: true);
		}

		/// <summary>
		/// Without forceexit, leaving with the mouse ends edit mode only if the box no longer has
		/// keyboard focus.
		/// </summary>
		private static void MouseLeave(object sender, MouseEventArgs e)
		{
			UpdateEditMode(sender);
		}
	}
}
