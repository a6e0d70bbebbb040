/*
 * Opens a well calibration view for the selected item, reusing or creating the operation behind
 * it. Launch first looks in the current workspace model for a calibration operation that belongs
 * to the open study and whose context is the active selection. If there is none, it creates one
 * inside a transaction, then opens or activates that operation's view.
 * IsWellValidForSingleBranchTask decides which wells qualify, using a chain of early rejections
 * ending in an active-perforation check. The two services are fetched once in the constructor and
 * shared by these steps.
 */
using System.Linq;
using System.Windows.Media;

using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Windows;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.Simulation.Tasks
{
	internal class WellCalibrationTask : SingleBranchSimulationTask
	{
		/// <summary>
		/// Holds the active selection; its ActiveContext is compared directly against each
		/// operation's context durable id.
		/// </summary>
		protected readonly IStateService _stateService;
		protected readonly IViewService _viewService;

		/// <inheritdoc />
		public WellCalibrationTask() :
			base(CoreStrings.TaskWellCalibration)
		{
			_stateService = ServiceDirectory.GetService<IStateService>();
			_viewService = ServiceDirectory.GetService<IViewService>();
		}

        /// <summary>
        /// Launch the task.
        /// </summary>
        /// <param name="error">task launch failure message</param>
        /// <returns>status of task launch operation</returns>
        public override bool Launch(out string error)
		{			
			error = string.Empty;

			// The resolved item is used only if a new operation must be created; the lookup in
			// GetOperation works on durable ids instead.
			var context = _stateService.ActiveContext.TryResolveAs<NamedItem>();
			// Reusing a matching operation means repeated launches on the same well open one
			// operation rather than adding duplicates to the model.
			var operation = GetOperation() ?? CreateOperation(context);

			LaunchView(operation);

			// Launch does not report a failure here; error stays empty.
			return true;
		}

		public override string Description
		{
			get { return CoreStrings.TaskWellCalibration_Tooltip; }
		}

		/// <summary>
		/// <see cref="Velroren.Production.Engineering.Common.Primitives.TaskBase"/>.
		/// </summary>
		public override bool IsGroupDefault
		{
			get { return true; }
		}

        /// <summary>
        /// Gets keytip access text.
        /// </summary>
        public override string KeyTipAccessText
        {
            get { return "AM"; }
        }

        /// <summary>
        /// Gets the large image for the task.
        /// </summary>
        public override System.Windows.Media.ImageSource LargeImage
        {
            get { return ImageKey.TaskWellCalibration.ToImageSource(ImageSizes.Size32); }
		} 
		
		/// <summary>
        /// Gets the normal image for the task.
        /// </summary>
        public override System.Windows.Media.ImageSource SmallImage
        {
            get { return ImageKey.TaskWellCalibration.ToImageSource(ImageSizes.Size16); }
        }

	    public override bool IsRunning
	    {
	        // True when any running task of the model calibration operation type exists, not just
	        // one for the selected well.
	        get { return TaskState.GetRunningTasksByOperationType(CoreStrings.ModelCalibration_Label).Any(); }
	    }

	    public override string Group
	    {
	        get { return CoreStrings.ModelCalibration_Label; }
	    }

	    public override string GroupTooltip
	    {
	        get { return CoreStrings.ModelCalibration_Tooltip; }
	    }

        #region Protected Methods

		protected WellCalibrationOperation GetOperation()
        {
            var model = DataHelper.GetCurrentWorkspaceModel();

            // FirstOrDefault yields null when no operation matches, which makes Launch fall
            // through to CreateOperation.
            return model.Operations
                .OfType<WellCalibrationOperation>()
                .Where(operation => IsOperationForActiveContext(operation))
                .FirstOrDefault();
        }

		protected override bool GetTaskContextState(NamedItem context)
		{
			// A null context is reported as false before TaskState is queried with a key built
			// from the task name and the item id.
			return context != null && TaskState.GetTaskState(new TaskContext(Name, context.Id));
		}

		protected override bool IsWellValidForSingleBranchTask(WellHead well)
		{
			if (well == null)
			{
				return false;
			}
			if (!base.IsWellValidForSingleBranchTask(well))
			{
				return false;
			}

            string reason;
            if (!well.IsSolvable(out reason))
            {
                return false;
            }

			// Injection wells qualify only when they have no active artificial lifts.
			if (well.IsInjection)
			{
				if (well.ActiveArtificialLifts.Any())
				{
					return false;
				}
			}
			if (!well.ValidArtificialLiftSetupForWellCalibration())
			{
				return false;
			}

			// Only active perforations count, so a well whose perforations are all inactive is
			// rejected.
			var perfs = well.Perforations.Where(p => p.IsActive).ToList();

			return perfs.Any();
		}
		#endregion

		private WellCalibrationOperation CreateOperation(NamedItem item)
		{ 		
			WorkspaceDataRoot workspace = GetWorkspaceDataRoot();
			var model = DataHelper.GetCurrentWorkspaceModel();

			WellCalibrationOperation operation;
			// The operation is locked in the transaction before its properties are set, and all
			// changes are committed together.
			using (INuTransaction trans = NuDataManager.NewTransaction())
			{
                operation = model.CreateWellCalibrationOperation();
				trans.Lock(operation);
				operation.Study = workspace.OpenStudy;
				// For an item named "W-1", the name becomes "W-1 - " followed by the task's
				// display name.
				operation.Name = item.Name + " - " + DisplayName;
                // The assigned context is what IsOperationForActiveContext later compares, so a
                // relaunch on this well finds this operation.
                operation.AssignContext(item as WellHead);
				trans.Commit();
			}
			return operation;
		}

        void LaunchView(WellCalibrationOperation operation)
        {
            WellCalibrationOperationModelContext modelContext = new WellCalibrationOperationModelContext(operation);

            _viewService.AddOrActivateView<IModelContext, WellCalibrationOperationViewModel>(modelContext);           
        }

		private bool IsOperationForActiveContext(WellCalibrationOperation op)
		{
			WorkspaceDataRoot workspace = GetWorkspaceDataRoot();
			var study = workspace.OpenStudy;

			// A match needs an open study, the same study on the operation, and a context equal to
			// the active selection; operations from other studies are ignored.
			return study != null && op.Study == study && op.Context != null && op.Context.DurableId == _stateService.ActiveContext;			
		}
	}
}
