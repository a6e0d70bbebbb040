namespace Velroren.Production.Engineering.ESPDesign
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Media;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Extension;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Simulation.Tasks;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using Velroren.Production.Engineering.Simulation;

    /// <summary>
    /// Defines the ESP Design task for electrical submersible pumps to be used in wellheads. 
    /// </summary>
    public class ESPDesignTask : SingleBranchSimulationTask
    {
        #region Fields

        /// <summary>
        /// Both services are set once in the constructor, are never null after it, and are never
        /// replaced.
        /// </summary>
        private readonly IViewService _viewService;
        private readonly IStateService _stateService;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ESPDesignTask"/> class.
        /// </summary>
        public ESPDesignTask() : this(ServiceDirectory.GetService<IViewService>(), ServiceDirectory.GetService<IStateService>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ESPDesignTask"/> class.
        /// </summary>
        /// <param name="viewService">The view service.</param>
        /// <param name="stateService">The state service.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when some of the parameters are null.</exception>
        public ESPDesignTask(IViewService viewService, IStateService stateService) : base(CoreStrings.ESPDesign)
        {
            // Both checks run before RegisterViews, so views are never registered with a missing
            // view service.
            if (viewService == null)
            {
                throw new ArgumentNullException("viewService");
            }

            if (stateService == null)
            {
                throw new ArgumentNullException("stateService");
            }

            this._viewService = viewService;
            this._stateService = stateService;
            // Registration happens once per task instance, during construction.
            this.RegisterViews();
        }

        #endregion

        #region Private methods

        private void RegisterViews()
        {
            // Restored contexts are deserialized as ESPDesignModelContext; a view only opens when
            // ViewModelFactory can resolve the operation from that context.
            this._viewService.RegisterMainView<IModelContext, ESPDesignViewModel, TaskView>(ViewModelFactory, StreamSerializer.Deserialize<ESPDesignModelContext>, ViewModelEqualityComparer, false);
        }

        /// <summary>
        /// A context matches an open view only when its durable id is valid and resolves to the
        /// same operation the view model wraps, so one operation maps to at most one view.
        /// </summary>
        private static bool ViewModelEqualityComparer(IModelContext context, ESPDesignViewModel model)
        {
            return context.DurableIdValid && model.DataSource.Equals(FacadeAccessor.Resolve<ESPDesignOperation>(context.DurableId));
        }

        private static ESPDesignViewModel ViewModelFactory(IModelContext modelContext)
        {
            // Stays null when the context is not an ESPDesignModelContext or its durable id is
            // invalid.
            ESPDesignViewModel viewModel = null;
            var context = modelContext as ESPDesignModelContext;
            if (context != null && context.DurableIdValid)
            {
                // The view model is built inside CreateView, so the result depends on that
                // callback having run before the return.
                modelContext.CreateView(() =>
                {
                    viewModel = new ESPDesignViewModel(
                        FacadeAccessor.Resolve<ESPDesignOperation>(context.DurableId));
                });
            }

            return viewModel;
        }
        #endregion

        #region SingleBranchSimulationTask implementations

        /// <summary>
        /// Gets the task context state.
        /// </summary>
        /// <param name="context">The context object.</param>
        /// <returns>Whether the selected item has the task context.</returns>
        protected override bool GetTaskContextState(NamedItem context)
        {
            // With no selection the task reports no existing task context.
            if (context == null)
            {
                return false;
            }
            return TaskState.GetTaskState(new TaskContext(CoreStrings.ESPDesign, context.Id));
        }
        #endregion

        #region Launch implementations

        /// <summary>
        /// The method called when the task is selected to be executed in the context panel.
        /// </summary>
        [CLSCompliant(false)]
        /// <param name="error">Outputs the details of the error.</param>
        /// <returns>
        /// If it success return true else return false with the details of the error
        /// </returns>
        public override bool Launch(out string error)
        {
            // Read before validation, so the workspace is fetched even when validation fails.
            var workspaceModel = DataHelper.GetCurrentWorkspaceModel();

            // Validate input
            string errorMsg = error = string.Empty;
            // ValidateActiveContext overwrites both values on every path that reaches its end or
            // an early return.
            bool isValid = true;
            this.ValidateActiveContext(this._stateService, ref errorMsg, ref isValid);
            if (isValid)
            {
                // Resolved again here because the validator keeps its resolved item to itself.
                var modelItem = this._stateService.ActiveContext.TryResolveAs<ModelItem>();
                WorkspaceDataRoot workspaceDataRoot = TaskBase.GetWorkspaceDataRoot();
                // With no data root or no open study, currentStudy is null and the search below
                // never matches, so a new operation is always created.
                Study currentStudy = workspaceDataRoot == null ? null : workspaceDataRoot.OpenStudy;

                // 1. look for task model in model for this context, Current Study
                var espOperation = workspaceModel.Operations.Where(
                        op => op is ESPDesignOperation &&
                              currentStudy != null &&
                              op.Study == currentStudy &&
                              op.Context != null &&
                              op.Context.DurableId == this._stateService.ActiveContext)
                        .Select(op => op as ESPDesignOperation)
                        .FirstOrDefault();

                // Repeats the context check made in the search, so a found operation is already
                // known to belong to the active context.
                if (espOperation != null &&
                    espOperation.Context.DurableId == this._stateService.ActiveContext)
                {

                    // 2. If find, then use the existed operation
                    espOperation.InitializeTaskBranchEndAndOutletPressure(false);
                    error = string.Empty;
                }
                else
                {
                    // 3. If not find, then create new operation, set context
                    using (var workScope = NuDataManager.NewTransaction())
                    {
                        // The first transaction creates the operation and sets its name, context
                        // and study as one committed unit.
                        espOperation = workspaceModel.CreateESPDesignOperation();
                        // The new operation is locked before any of its properties change inside
                        // this scope.
                        workScope.Lock(new object[] { espOperation });

                        espOperation.Context = modelItem;
                        // For a well named W1 the name becomes "W1 - " followed by the ESPDesign
                        // text. The cast throws if the resolved item is not a NamedItem.
                        espOperation.Name = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", ((NamedItem)modelItem).Name, CoreStrings.ESPDesign);

                        if (workspaceDataRoot != null)
                        {
                            // When there is no data root the operation keeps no study, so the
                            // step-1 search cannot find it on a later launch.
                            espOperation.Study = workspaceDataRoot.OpenStudy;
                        }

                        workScope.Commit();
                    }

                    // AssignContext runs in its own transaction, only after the operation has been
                    // committed with its context set.
                    using (var contextScope = NuDataManager.NewTransaction())
                    {
                        contextScope.Lock(new object[] { espOperation });
                        espOperation.AssignContext(modelItem);
                        contextScope.Commit();
                    }

                    error = string.Empty;
                }

                // Reuses the view matched by ViewModelEqualityComparer, or creates one through
                // ViewModelFactory.
                this._viewService.AddOrActivateView<IModelContext, ESPDesignViewModel>(new ESPDesignModelContext(espOperation));
            }

            if (isValid)
            {
                return true;
            }

            // A failed validation with an empty message leaves error empty.
            if (!string.IsNullOrWhiteSpace(errorMsg))
            {
                error = FormatErrorString(errorMsg);
            }

            return false;
        }
        #endregion

        #region Properties implementations

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get { return CoreStrings.ESPDesign_Tooltip; }
        }

        /// <summary>
        /// Gets the key tip access text.
        /// </summary>
        /// <value>The key tip access text.</value>
        public override string KeyTipAccessText
        {
            // The ribbon key tip for this task.
            get { return "E"; }
        }

        /// <summary>
        /// Gets the small image.
        /// </summary>
        /// <value>The small image.</value>
        public override ImageSource SmallImage
        {
            get { return ImageKey.TaskESPDesign.ToImageSource(ImageSizes.Size16x16); }
        }

        /// <summary>
        /// Gets the large image.
        /// </summary>
        /// <value>The large image.</value>
        public override ImageSource LargeImage
        {
            get { return ImageKey.TaskESPDesign.ToImageSource(ImageSizes.Large); }
        }

        /// <summary>
        /// Gets a value indicating whether the task is running.
        /// An example of when a task may be running is when the layout or "edit view" window is open.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the task is running; otherwise, <c>false</c>.
        /// </value>
        public override bool IsRunning
        {
            get
            {
                // Running if any task of this operation type is running, not only the one for the
                // current selection.
                return TaskState.GetRunningTasksByOperationType(CoreStrings.ESPDesign).Any();
            }
        }
        #endregion

        #region IGuidedTask implementations

        /// <summary>
        /// Called during the task click event to check the visual state of the task.
        /// </summary>
        /// <remarks>Commonly used by GuidedTasks to disable or hide themselves based on the current selected objects.</remarks>
        /// <param name="obj">The selection object to check against.</param>
        /// <returns>The task visual state for this task.</returns>
        public override GuidedTaskVisualState GetVisualState(object obj)
        {
            NamedItem teeTotaleContext = null;

            var ids = obj as System.Collections.Generic.IEnumerable<DurableId>;

            if (ids != null)
            {
                // Enumerates the sequence once, avoiding repeated enumeration in Count and First.
                var durableIds = ids as DurableId[] ?? ids.ToArray();
                // The task is offered only for a selection of exactly one item.
                if (durableIds.Count() == 1)
                {
                    teeTotaleContext = this.GetContextObject(durableIds.First().TryResolveAs<NamedItem>());
                }
            }

            // Hidden for empty, multiple, non-wellhead, template, injection or inactive
            // selections.
            if (teeTotaleContext == null || !teeTotaleContext.IsActive)
            {
                return GuidedTaskVisualState.Hidden;
            }

            if (!this.IsWellValidForSingleBranchTask(teeTotaleContext as WellHead))
            {
                return GuidedTaskVisualState.Hidden;
            }

            var hasTaskContext = this.GetTaskContextState(teeTotaleContext);

            // Hidden when a task context already exists for the well; shown only when none exists
            // yet.
            return hasTaskContext ? GuidedTaskVisualState.Hidden : GuidedTaskVisualState.Enabled;
        }
        #endregion

        #region Checks

        private NamedItem GetContextObject(NamedItem item)
        {
            var wellhead = item as WellHead;
            // Only non-template, non-injection wellheads qualify; every other item yields null.
            if (wellhead != null && !wellhead.IsTemplate && !wellhead.IsInjection)
            {
                return item;
            }

            return null;
        }

        /// <summary>
        /// Validates the active context.
        /// </summary>
        /// <param name="stateService">The state service.</param>
        /// <param name="errorMsg">The error MSG.</param>
        /// <param name="isValid">if set to <c>true</c> [is valid].</param>
        /// <exception cref="System.ArgumentNullException">Thrown when some of the parameters are null.</exception>
        private void ValidateActiveContext(IStateService stateService, ref string errorMsg, ref bool isValid)
        {
            // Only errorMsg is checked; a null stateService is reported as a validation failure,
            // not thrown.
            if (errorMsg == null)
            {
                throw new ArgumentNullException("errorMsg");
            }

            if (stateService == null || stateService.ActiveContext == null)
            {
                isValid = false;
                errorMsg = CoreStrings.NoEquipmentSelectionErrorMsg;
                return;
            }

            var modelItem = stateService.ActiveContext.TryResolveAs<ModelItem>();
            // Items that resolve to something other than a NamedItem skip the active check and the
            // checks below, and then pass.
            if (modelItem is NamedItem)
            {
                isValid = (modelItem as NamedItem).IsActive;
                if (!isValid)
                {
                    errorMsg = CoreStrings.SelectedItemIsInActiveErrorMsg;
                    return;
                }
            }

            var contextItem = modelItem as NamedItem;

            // Junctions and sources are rejected as start equipment.
            if (contextItem is Junction ||
                contextItem is Source)
            {
                isValid = false;
                errorMsg = CoreStrings.StartEquipmentSelectionErrorMsg1;
                return;
            }

            // Templates skip the solvability check but still face the injection and fluid checks.
            if (contextItem is WellHead && !((WellHead)contextItem).IsTemplate)
            {
                var wellhead = contextItem as WellHead;
                string issue;
                if (!wellhead.IsSolvable(out issue))
                {
                    isValid = false;
                    // The message joins the validation text and the issue reported by IsSolvable
                    // with ": ".
                    errorMsg = string.Format("{0}: {1}",CoreResourceStrings.Validation_Well_Not_Solvable, issue);
                    return;
                }
            }
            if (contextItem is WellHead)
            {
                WellHead wellHead = contextItem as WellHead;

                if (wellHead.IsInjection)
                {
                    isValid = false;
                    errorMsg = CoreStrings.ErrorMessage_ESPDesignForInjectionWellsIsNotSupported;
                    return;
                }
                
                // Only oil and condensate fluid models are accepted for this design.
                if(!this.ValidateFluidModel(wellHead))
                {
                    isValid = false;
                    errorMsg = string.Format(CoreStrings.ErrorMessage_UnsupportedFluidType, wellHead.Model.FluidType);
                    return;
                }
            }

            // Reached only when every applicable check passes, so earlier failures always return
            // first.
            isValid = true;
            errorMsg = string.Empty;
        }

        /// <summary>
        /// Validates the fluid model for esp design calculations.
        /// </summary>
        private bool ValidateFluidModel(WellHead head)
        {
            if (head.Model.FluidType == FluidMode.Oil || head.Model.FluidType == FluidMode.Condensate)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
