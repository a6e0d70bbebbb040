using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.UI.Primitives;
using Velroren.Production.Engineering.UI.Tab;

namespace Velroren.Production.Engineering.Views.Fluid.BlackOil
{
	[ExcludeFromCodeCoverage]
	public partial class BlackOilFluidEditorView : UserControl
	{
		public static readonly DependencyProperty NeedsToChangeSizeProperty = DependencyProperty.Register("NeedsToChangeSize", typeof(bool), typeof(BlackOilFluidEditorView), new PropertyMetadata(false, NeedsToChangeSizeChanged));

		public bool NeedsToChangeSize
		{
			get
			{
				return (bool)GetValue(NeedsToChangeSizeProperty);
			}
			set
			{
				SetValue(NeedsToChangeSizeProperty, value);
			}
		}

		public BlackOilFluidEditorView()
		{
			InitializeComponent();
		}

		private void ChangeSizeBehavior()
		{
			ResizeParentWindow(NeedsToChangeSize ? new Size(960.0, 780.0) : new Size(double.NaN, double.NaN));
		}

		private void ResizeParentWindow(Size size)
		{
			IViewService service = ServiceDirectory.GetService<IViewService>();
			IInvokeMethodService service2 = ServiceDirectory.GetService<IInvokeMethodService>();
			if (service != null && service2 != null)
			{
				service2.BeginInvoke(delegate
				{
					service.SetFloatingDialogSize(base.DataContext, size);
				}, PipesimDispatcherPriority.Background);
			}
		}

		private static void NeedsToChangeSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is BlackOilFluidEditorView blackOilFluidEditorView)
			{
				blackOilFluidEditorView.ChangeSizeBehavior();
			}
		}
	}
}
