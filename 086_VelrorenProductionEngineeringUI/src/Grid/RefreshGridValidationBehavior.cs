/*
 * Attached int property on a CustomDataGrid: each change of its value calls CommitEdit on the
 * grid's BindingGroup. WPF raises the callback only when the value actually changes, so a binding
 * must go 3 to 4 to trigger it; setting 4 again does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Engineering.UI.Grid
{
	public class RefreshGridValidationBehavior
	{
		public static readonly DependencyProperty RefreshValidationProperty = DependencyProperty.RegisterAttached("RefreshValidation"
				, typeof(int)
				, typeof(RefreshGridValidationBehavior)
				, new PropertyMetadata(0, (o, e) =>
						{
							var grid = o as CustomDataGrid;
							// Other element types and grids without a BindingGroup are ignored.
							if (grid?.BindingGroup == null)
							{
								return;
							}

							grid.BindingGroup.CommitEdit();
						}));

		public static int GetRefreshValidationp(DependencyObject obj)
		{
			return (int)obj.GetValue(RefreshValidationProperty);
		}

		public static void SetRefreshValidation(DependencyObject obj, int value)
		{
			obj.SetValue(RefreshValidationProperty, value);
		}
	}
}
