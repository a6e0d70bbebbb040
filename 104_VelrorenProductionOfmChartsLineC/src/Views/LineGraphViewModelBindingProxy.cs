/*
 * A Freezable that keeps a LineGraphViewModel in a dependency property, so XAML can bind to the
 * view model through a resource instance.
 */
using Velroren.Production.Ofm.Charts.LineChart.ViewModels;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.LineChart.Views
{
	public class LineGraphViewModelBindingProxy : Freezable
	{
		public static readonly DependencyProperty DataProperty =
			DependencyProperty.Register("Data",
										typeof(LineGraphViewModel),
										typeof(LineGraphViewModelBindingProxy));

		public LineGraphViewModel Data
		{
			get { return GetValue(DataProperty) as LineGraphViewModel; }
			set { this.SetValue(DataProperty, value); }
		}

		/// <summary>
		/// Freezable requires this override so it can create new instances when it is cloned.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new LineGraphViewModelBindingProxy();
		}
	}
}
