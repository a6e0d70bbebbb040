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
	public class BlackOilFluidEditorView : UserControl, IComponentConnector
	{
		public static readonly DependencyProperty NeedsToChangeSizeProperty = DependencyProperty.Register("NeedsToChangeSize", typeof(bool), typeof(BlackOilFluidEditorView), new PropertyMetadata(false, NeedsToChangeSizeChanged));

		internal CustomTabControl tabHost;

		internal TabItem propertiesTab;

		internal TabItem viscosityTab;

		internal CollectionContentItem UndersaturatedOilViscosityCombo;

		internal CollectionContentItem LiveOilViscosityCorrelationCombo;

		internal CollectionContentItem DeadOilCorrCombo;

		internal CustomDataGrid deadOilViscosityGridView;

		internal BindingGroup deadOilViscosityBindingGroup;

		internal TabItem calibrationTab1;

		internal TabItem thermalTab;

		internal CollectionContentItem comboEnthalpy;

		private bool _contentLoaded;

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

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/Velroren.Production.Engineering.Views;component/fluid/blackoil/blackoilfluideditorview.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate _CreateDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				tabHost = (CustomTabControl)target;
				break;
			case 2:
				propertiesTab = (TabItem)target;
				break;
			case 3:
				viscosityTab = (TabItem)target;
				break;
			case 4:
				UndersaturatedOilViscosityCombo = (CollectionContentItem)target;
				break;
			case 5:
				LiveOilViscosityCorrelationCombo = (CollectionContentItem)target;
				break;
			case 6:
				DeadOilCorrCombo = (CollectionContentItem)target;
				break;
			case 7:
				deadOilViscosityGridView = (CustomDataGrid)target;
				break;
			case 8:
				deadOilViscosityBindingGroup = (BindingGroup)target;
				break;
			case 9:
				calibrationTab1 = (TabItem)target;
				break;
			case 10:
				thermalTab = (TabItem)target;
				break;
			case 11:
				comboEnthalpy = (CollectionContentItem)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
