namespace Velroren.Production.Engineering.LogicalNetwork
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Velroren.Production.Engineering.CommonInterfaces;
	using Velroren.Production.Engineering.Model.Infrastructure;

	#region Class: LogicalSingleBranchViewAdvanced

	public class LogicalSingleBranchViewAdvanced : LogicalNetworkView
	{
		#region Construction

		public LogicalSingleBranchViewAdvanced()
			: base(CanvasTypes.Advanced)
		{

		}

		#endregion //Construction

		#region LogicalNetworkView Overrides

		protected override Canvas NewCanvas
		{
			// A new canvas is created on each read of this property.
			get { return new SingleBranchCanvasAdvanced(this); }
		}

		protected override void PersistCanvasVisibleRegion(object sender, EventArgs e)
		{
			// ignore the persisting for the SingleBranchView cos it has an inbuilt zoom to fit it feature
			// which overwrites the zoom layout persisted (in single branch view)
		}

		protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			base.OnDataContextChanged(sender, e);

			if (e.NewValue != null)
			{
				var actionExecutor = Model.Infrastructure.Basics.ServiceDirectory.GetService<IInvokeMethodService>();
				// Without a registered invoke service, no zoom is queued.
				if (actionExecutor != null)
				{
					actionExecutor.BeginInvoke(() =>
					{
						this.ZoomToFitCommand.Execute(null);
					}, PipesimDispatcherPriority.Loaded);
				}
			}
		}

		protected override void OnWellStatusChanged(object sender, EventArgs e)
		{
			// Unlike the plain single branch view, this does not set NeedToUpdateNodeLocations
			// after the shared handler.
			LogicalNetworkView.HandleWellStatusChanged(this, e);
		}

		#endregion //LogicalNetworkView Overrides

	}

	#endregion //Class: LogicalSingleBranchViewAdvanced
}
