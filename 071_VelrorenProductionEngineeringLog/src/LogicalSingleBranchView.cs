/*
 * Shows a single branch of the logical network: it passes the SingleBranch canvas type to the base
 * view and builds a SingleBranchCanvas bound to itself. When a non-null data context arrives, it
 * queues a zoom-to-fit at Loaded dispatcher priority. Because that zoom would overwrite any saved
 * region, persisting the visible region is left empty. A well status change runs the shared
 * handler and flags node locations for update.
 */
namespace Velroren.Production.Engineering.LogicalNetwork
{
	using Northwoods.Go;
	using System;
	using System.Windows;
	using System.Windows.Controls;

	using Common;
	using Velroren.Production.Engineering.CommonInterfaces;
	using Velroren.Production.Engineering.Model.Infrastructure;

	#region Class: LogicalSingleBranchView

	public class LogicalSingleBranchView : LogicalNetworkView
	{
		#region Construction

		public LogicalSingleBranchView()
			: base(CanvasTypes.SingleBranch)
		{

		}

		#endregion //Construction

		#region LogicalNetworkView Overrides

		protected override Canvas NewCanvas
		{
			// Each read of this property creates a new canvas instance.
			get { return new SingleBranchCanvas(this); }
		}

		protected override void PersistCanvasVisibleRegion(object sender, EventArgs e)
		{
			// ignore the persisting for the SingleBranchView cos it has an inbuilt zoom to fit it feature
			// which overwrites the zoom layout persisted (in single branch view)
		}

		protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			base.OnDataContextChanged(sender, e);

			// A null new value means the context was cleared, so no zoom is queued.
			if (e.NewValue != null)
			{
				var actionExecutor = Model.Infrastructure.Basics.ServiceDirectory.GetService<IInvokeMethodService>();
				// If no invoke service is registered, the zoom-to-fit is skipped without error.
				if (actionExecutor != null)
				{
					// Queued rather than run inline, so the zoom runs once the dispatcher reaches
					// Loaded priority.
					actionExecutor.BeginInvoke(() =>
					{
						this.ZoomToFitCommand.Execute(null);
					}, PipesimDispatcherPriority.Loaded);
				}
			}
		}

		protected override void OnWellStatusChanged(object sender, EventArgs e)
		{
			LogicalNetworkView.HandleWellStatusChanged(this, e);
			this.NeedToUpdateNodeLocations = true;
		}

		#endregion //LogicalNetworkView Overrides

	}

	#endregion //Class: LogicalSingleBranchView
}
