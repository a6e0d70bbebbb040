/*
 * Opens the well curves view for a selected well, source or source-treated junction. Launch checks
 * the active selection, returning a formatted error on the first failed check. It then finds a
 * WellCurvesOperation tied to the open study and the active context, or creates one, and reassigns
 * the operation's context before opening the view. The constructor registers a view-model factory,
 * a deserializer and an equality comparer with the view service. The view service uses them to
 * build views, restore them and match open views to operations. GetVisualState enables the task
 * only for a single active, non-template, non-injection well that has valid tubing, passes the
 * single-branch checks and has no task state set.
 */
namespace Velroren.Production.Engineering.Simulation.Tasks
{
	using System;
	using System.Linq;
	using System.Windows.Media;

	using Velroren.Production.Common.Diagnostics;
	using Velroren.Production.Engineering.Common;
	using Velroren.Production.Engineering.Common.Primitives;
	using Velroren.Production.Engineering.Common.Services;
	using Velroren.Production.Engineering.Common.Units;
	using Velroren.Production.Engineering.Model.Infrastructure.Basics;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using Velroren.Production.Engineering.Model.StandardDomain.Properties;
	using Velroren.Production.Engineering.Simulation.WellCurves;
	using Velroren.Production.Engineering.UI;
	using Velroren.Production.Engineering.UI.Infrastructure;
	using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
	using System.Collections.Generic;

	using Velroren.Ocean.Units;
	using Velroren.Production.Engineering.Common.Extension;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;

	public class WellCurvesTask : SingleBranchSimulationTask
	{
		private readonly IStateService _stateService;
		private readonly IViewService _viewService;

		/// <summary>
		/// Initializes a new instance of the <see cref="WellCurvesTask"/> class.
		/// </summary>
		public WellCurvesTask() :
			this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WellCurvesTask"/> class.
		/// </summary>
		/// <param name="viewService">View service.</param>
		/// <param name="stateService">State service.</param>
		public WellCurvesTask(IViewService viewService, IStateService stateService) :
			base(CoreStrings.WellCurvesTask)
		{
			// Both services are required; the parameterless constructor supplies them from the
			// service directory.
			if (viewService == null)
			{
				throw new ArgumentNullException("viewService");
			}

			if (stateService == null)
			{
				throw new ArgumentNullException("stateService");
			}

			_viewService = viewService;
			_stateService = stateService;
			// Registration must follow the field assignments because RegisterViews uses
			// _viewService.
			RegisterViews();
		}

        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
		{
			get { return CoreStrings.WellCurves_Tooltip; }
		}

		/// <summary>
		/// Task Group.
		/// </summary>
		public override string Group
		{
			get { return CoreStrings.WellTasks_Label; }
		}
		/// <summary>
		/// Task Group Tooltip.
		/// </summary>
		public override string GroupTooltip
		{
			get { return CoreStrings.WellTasks_Tooltip; }
		}

		public override bool IsRunning
		{
			// Running state is keyed by the well curves operation type, so any running well curves
			// task counts.
			get { return TaskState.GetRunningTasksByOperationType(CoreStrings.WellCurvesTask).Any(); }
		}

        /// <summary>
        /// Gets keytip access text.
        /// </summary>
	    public override string KeyTipAccessText
	    {
            get { return "WC"; }
	    }

		public override ImageSource LargeImage
		{
			get { return ImageKey.WellCurves.ToImageSource(ImageSizes.Size32); }
		}

		public override ImageSource SmallImage
		{
			get { return ImageKey.WellCurves.ToImageSource(ImageSizes.Size16); }
		}


		/// <summary>
		/// Launch the task.
		/// </summary>
		/// <param name="error">task launch failure message</param>
		/// <returns>status of task launch operation</returns>
        public override bool Launch(out string error)
        {
            var model = DataHelper.GetCurrentWorkspaceModel();
            // Both strings start empty; error must be assigned on every path because it is an out
            // parameter.
            var errorInEquipmentSelection = error = string.Empty;
            var retVal = true;
            // Without a selection there is nothing to build curves for, so the launch fails here.
            if (_stateService.ActiveContext == null)
            {
                error = FormatErrorString(CoreStrings.NoEquipmentSelectionErrorMsg);
                return false;
            }

            var item = _stateService.ActiveContext.TryResolveAs<ModelItem>();
            var namedItem = item as NamedItem;

            // Items that are not named items, or that are inactive, are rejected before any
            // equipment checks.
            if (namedItem == null || namedItem.IsActive == false)
            {
                error = FormatErrorString(CoreStrings.SelectedItemIsInActiveErrorMsg);
                return false;
            }

            //Added for well as starting equipment and source(#67457)
            if ((namedItem is WellHead && !((WellHead)namedItem).IsTemplate) || (namedItem is Junction && ((Junction)namedItem).TreatAsSource || namedItem is Source))
            {
                var equipment = namedItem as Equipment;
                if (equipment is Source || (equipment is Junction && ((Junction)equipment).TreatAsSource))
                {
                    // For a source-like start, the active branch is searched in the first network;
                    // if that branch holds only the start equipment itself, there is nothing to
                    // run curves through.
                    var activeBranchEquipments = DisplaySensitivitiesHelper.FindActiveBranchEquipmentsIfNotNull(model.Networks[0], equipment);
                    if (activeBranchEquipments.Count == 1 &&
                        activeBranchEquipments.FirstOrDefault().Equals(equipment))
                    {
                        error = FormatErrorString(CoreStrings.StartEquipmentSelectionErrorMsg1);
                        return false;
                    }
                }
                else if (equipment is WellHead && !((WellHead)namedItem).IsTemplate)
                {
                    var well = equipment as WellHead;
                    String infeasibilityReason;
                    // When the well cannot be solved, the error becomes "<not-solvable text> :
                    // <reason>" using the reason returned by IsSolvable.
                    if (!well.IsSolvable(out infeasibilityReason))
                    {
                        var desc = String.Format("{0} : {1}",
                            CoreResourceStrings.Validation_Well_Not_Solvable,
                            infeasibilityReason);
                        error = FormatErrorString(desc);
                        return false;
                    }

                    // Only the first borehole is checked; the first well string that is not valid
                    // tubing is taken.
                    var invalidBorehole =
                        well.Boreholes[0].WellStrings.FirstOrDefault(x => !x.IsValidTubing);
                    if (invalidBorehole != null && invalidBorehole.DownholeEquipment != null)
                    {
                        // The no-completion error is raised only when that string carries downhole
                        // equipment and none of it is a Perforation.
                        if (invalidBorehole.DownholeEquipment.Count(x => x is Perforation) == 0)
                        {
                            error = FormatErrorString(CoreStrings.ErrorMessage_NoComp);
                            return false;
                        }
                    }
                    // An injection well needs a defined well stream outlet.
                    if (well.IsInjection && well.WellStreamOutlet == null)
                    {
                        error = FormatErrorString(CoreStrings.ErrorMessage_InletNotDefined);
                        return false;
                    }
                }
                else
                {
                    ValidateSelectedEquipment(model, out errorInEquipmentSelection, ref retVal, equipment);
                }

            }
            if (!retVal)
            {
                error = FormatErrorString(errorInEquipmentSelection);
                return retVal;
            }

            WorkspaceDataRoot workspace = GetWorkspaceDataRoot();
            // The null-conditional keeps study null when there is no workspace, so no existing
            // operation can match and a new one is created.
            var study = workspace?.OpenStudy;

            //Find the regarding Well Curves Operation
            WellCurvesOperation op = null;
            // The first operation of the right type in the open study whose context matches the
            // active selection is reused.
            foreach (var obj in model.Operations)
            {
                if (obj is WellCurvesOperation && study != null &&
                    obj.Study == study && obj.Context != null &&
                    obj.Context.DurableId == _stateService.ActiveContext)
                {
                    op = obj as WellCurvesOperation;
                    break;
                }
            }
            if (op == null || op.Context.DurableId != _stateService.ActiveContext)
            {
                // create the operation
                using (INuTransaction trans = NuDataManager.NewTransaction())
                {
                    op = model.CreateWellCurvesOperation();

                    trans.Lock(op);
                    // The operation name is the item's name followed by " - " and the task label,
                    // e.g. "W-1 - " plus that label.
                    op.Context = item;
                    op.Name = ((NamedItem)item).Name + " - " + CoreStrings.WellCurvesTask;
                    // Associate with an open study.
                    if (workspace != null)
                    {
                        op.Study = workspace.OpenStudy;
                    }
                    // Flow rates are stated at the model's atmospheric pressure by default.
                    op.FlowRateConditionPressure = model.AtmosphericPressure;
                    trans.Commit();
                }
            }
            // A separate transaction reassigns the context for both reused and newly created
            // operations before the view opens.
            using (INuTransaction trans = NuDataManager.NewTransaction())
            {
                trans.Lock(op);
                op.AssignContext(item);
                trans.Commit();
            }

            // The view is built by the factory registered in RegisterViews from this model
            // context.
            _viewService.AddOrActivateView<IModelContext, WellCurvesTaskViewModel>(new WellCurvesModelContext(op));
            return true;
        }

        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            NamedItem context = null;
            // Only a sequence of exactly one durable id can yield a context; multiple selections
            // and other object types leave it null and the task disabled.
            if (obj is IEnumerable<DurableId>)
            {
                DurableId[] ids = (obj as IEnumerable<DurableId>).ToArray();
                if (ids.Count() == 1)
                {
                    context = GetContextObject(ids.First().TryResolveAs<NamedItem>());
                }
            }

            if (context == null || context.IsActive == false)
            {
                return GuidedTaskVisualState.Disabled;
            }
            else if (IsWellValidForSingleBranchTask(context as WellHead) == false)
            {
                return GuidedTaskVisualState.Disabled;
            }
            else
            {
                // A false task state means the task is not yet active for this item, so it is
                // Ready; otherwise it is Disabled.
                var state = GetTaskContextState(context);
                if (state == false)
                {
                    return GuidedTaskVisualState.Ready;
                }
                else
                {
                    return GuidedTaskVisualState.Disabled;
                }
            }
        }

        private static bool ViewModelEqualityComparer(IModelContext context, WellCurvesTaskViewModel model)
		{
			// An open view matches a model context when the context's id is valid and the view
			// model's DataSource equals the operation it resolves to.
			return context.DurableIdValid && model.DataSource.Equals(context.DurableId.Resolve<WellCurvesOperation>());
		}

		private static WellCurvesTaskViewModel ViewModelFactory(IModelContext modelContext)
		{
			WellCurvesTaskViewModel viewModel = null;
			WellCurvesModelContext context = modelContext as WellCurvesModelContext;
			// When the context is not a WellCurvesModelContext or its id is invalid, no view model
			// is built and null is returned.
			if (context != null && context.DurableIdValid)
			{
				// The view model is assigned inside the lambda handed to CreateView.
				modelContext.CreateView(() => viewModel = new WellCurvesTaskViewModel(context.DurableId.Resolve<WellCurvesOperation>()));
			}
			return viewModel;
		}

		private void RegisterViews()
		{                       
            _viewService.RegisterMainView<IModelContext, WellCurvesTaskViewModel, TaskView>(
                ViewModelFactory, 
                StreamSerializer.Deserialize<WellCurvesModelContext>,
                ViewModelEqualityComparer,
                false);
		}

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        protected virtual NamedItem GetContextObject(NamedItem item)
        {
            var well = item as WellHead;
            // Templates and injection wells are excluded, so the method returns null for them.
            if (well != null && !well.IsTemplate && 
                !well.IsInjection)
            {
                // The default borehole must hold at least one well string that is valid tubing.
                var isTublingPresent = well.DefaultBorehole.WellStrings.Any(x => x.IsValidTubing);

                if (!isTublingPresent)
                {
                    return null;
                }

                return item;
            }
            return null;
        }

        protected override bool GetTaskContextState(NamedItem context)
        {
            // A null context has no task state and is treated as not set.
            if (context == null)
            {
                return false;
            }
            return TaskState.GetTaskState(new TaskContext(Name, context.Id));
        }

    }
}
