/*
 * Supplies the static WPF commands for the fluid views: opening the fluid manager, creating a
 * fluid, opening the phase envelope viewer and saving a black oil fluid as a template. A static
 * constructor registers the two main views with the view service and then builds every command
 * once. The launch commands pass a model context to the view service, which hands it back to the
 * factory methods here to build the view model. Creation and template commands change the model
 * inside transactions, and the create command can also link the new fluid to a fluid source passed
 * as its parameter. Command availability is read from the current workspace model, its fluid mode
 * and the current selection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using Velroren.Production.Engineering.Views.CompositionalOilAndGas.FluidLibrary;
using Velroren.Production.Engineering.UI.Grid;
using NamedItem = Velroren.Production.Engineering.Model.StandardDomain.NamedItem;
using WorkspaceDataRoot = Velroren.Production.Engineering.Model.StandardDomain.WorkspaceDataRoot;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;
    /// <summary>
    /// A class which contains global commands.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Set only by the static constructor, so every binding shares one instance of each
        /// command.
        /// </summary>
        public static ICommand LaunchFluidManagerCommand { get; private set; }
        public static ICommand NewFluidCommand { get; private set; }
        public static ICommand LaunchPhaseEnvelopeViewerCommand { get; private set; }
        public static ICommand SaveAsTemplate { get; private set; }


        /// <summary>
        /// Runs once, before any command is first used, so the views are registered before a launch
        /// command can ask for them.
        /// </summary>
        static Commands()
        {
            // When no view service is available, registration is skipped without an error.
            RegisterViews();
            LaunchFluidManagerCommand = new RelayCommand(OnLaunchFluidManager);
            // The parameter is ignored when deciding whether the command can run; it is used only
            // inside CreateFluid as a possible fluid source.
            NewFluidCommand = new RelayCommand(
                CreateFluid,
                param => CanCreateFluid());
            
            // Both delegates ignore the command parameter; availability comes from the workspace
            // model and the current selection.
            LaunchPhaseEnvelopeViewerCommand = new RelayCommand(param => OnLaunchPhaseEnvelopeViewer(), param => CanLaunchPhaseEnvelopeViewer());
            // Enabled only when the parameter is a BlackOilFluid; other fluid kinds leave the
            // command disabled.
            SaveAsTemplate = new RelayCommand(
                OnSaveAsTemplate,
                param => (param is BlackOilFluid));
        }

        private static void RegisterViews()
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            if (null != viewService)
            {
                // The lambda parameters only reuse the type names as names; this predicate always
                // returns false, while the phase envelope registration below always returns true.
                viewService.RegisterMainView<IModelContext, FluidsViewModel, FluidsView>(
                    FluidsFactory,
                    StreamSerializer.Deserialize<FluidsModelContext>,
                    (FluidsModelContext, FluidsViewModel) => false,
                    true
                    );

                viewService.RegisterMainView<IModelContext, PhaseEnvelopeViewerViewModel, PhaseEnvelopeViewer>(
                    PhaseEnvelopeFactory,
                    StreamSerializer.Deserialize<PhaseEnvelopeModelContext>,
                    (PhaseEnvelopeModelContext, PhaseEnvelopeViewerViewModel) => true,
                    true
                );
            }
        }

        /// <summary>
        /// Returns null for any context that is not a PhaseEnvelopeModelContext; otherwise it
        /// resolves the model from the context's DurableId.
        /// </summary>
        private static PhaseEnvelopeViewerViewModel PhaseEnvelopeFactory(IModelContext modelContext)
        {
            PhaseEnvelopeViewerViewModel phaseEnvelopeViewerVM = null;
            if (modelContext is PhaseEnvelopeModelContext)
            {
                phaseEnvelopeViewerVM = new PhaseEnvelopeViewerViewModel(
                    FacadeAccessor.Resolve<Model.StandardDomain.Model>((modelContext as PhaseEnvelopeModelContext).DurableId));
            }

            return phaseEnvelopeViewerVM;
        }

        /// <summary>
        /// Returns null for contexts of another type. A null ModelItemDurableId means no fluid
        /// source is preselected.
        /// </summary>
        private static FluidsViewModel FluidsFactory(IModelContext modelContext)
        {
            FluidsViewModel result = null;
            FluidsModelContext fluidsModelContext = modelContext as FluidsModelContext;
            if (null != fluidsModelContext)
            {
                Model.StandardDomain.Model model =
                    FacadeAccessor.Resolve<Model.StandardDomain.Model>(fluidsModelContext.DurableId);
                ModelItem selectedFluidSource = fluidsModelContext.ModelItemDurableId == null
                    ? null
                    : FacadeAccessor.Resolve<ModelItem>(fluidsModelContext.ModelItemDurableId);
                result = new FluidsViewModel(model, selectedFluidSource);
            }

            return result;
        }

        /// <summary>
        /// Handles action for launch fluid manager command.
        /// </summary>
        /// <param name="parameter"></param>
        private static void OnLaunchFluidManager(object parameter)
        {
            // Throws when there is no current workspace, or when the workspace has no model, so
            // the manager never opens without one.
            Model.StandardDomain.Model model = WorkspaceDataRoot.Current == null
                ? null
                : WorkspaceDataRoot.Current.Model;
            if (model == null)
            {
                throw new ApplicationException("model cannot be null");
            }

            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            if (null != viewService)
            {
                // A parameter that is not a ModelItem is passed on as null, which opens the
                // manager with no selected source.
                viewService.AddOrActivateView<IModelContext, FluidsViewModel>(
                    new FluidsModelContext(model, parameter as ModelItem));
            }
        }

        /// <summary>
        /// Determines whether has been met conditions for create fluid command.
        /// </summary>
        /// <returns></returns>
        private static bool CanCreateFluid()
        {
            // Only the PVT mode limits creation: it returns false once any active fluid exists.
            // For example, PVT with one active fluid gives false, while black oil with three gives
            // true. A missing workspace or model also gives true.
            WorkspaceDataRoot currentRoot = WorkspaceDataRoot.Current;
            if (null != currentRoot)
            {
                Model.StandardDomain.Model model = currentRoot.Model;
                if (null != model
                    && FluidMode.fluidPVT == model.FluidType)
                {
                    return !model.GetActiveFluids().Any();
                }

            }

            return true;
        }

        /// <summary>
        /// Creates a new fluid based on same fluid type with model fluid mode.
        /// </summary>
        /// <param name="parameter"></param>
        private static void CreateFluid(object parameter)
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            IValidationService validationService = ServiceDirectory.GetService<IValidationService>();
            // The services are checked before the model, so a missing service is reported first.
            Model.StandardDomain.Model model = WorkspaceDataRoot.Current.Model;
            if (viewService == null)
            {
                throw new ApplicationException("View service should not be null.");
            }

            if (validationService == null)
            {
                throw new ApplicationException("Validation service should not be null.");
            }

            if (model == null)
            {
                throw new InvalidOperationException("Model cannot be null.");
            }

            Fluid newFluid = null;
            // Compositional fluids are created straight away with a default name; every other mode
            // goes through a creation dialog.
            if (model.FluidType == FluidMode.fluidCompositional)
            {
                newFluid = CreateCompositionalFluid(model);
            }
            else
            {
                ViewModel viewModel = null;
                if (model.FluidType == FluidMode.fluidBlackOil)
                {
                    viewModel = new CreateBlackOilFluidViewModel(model);
                }
                else if (model.FluidType == FluidMode.fluidPVT)
                {
                    viewModel = new CreatePVTFluidViewModel(model);
                }
                else if (model.FluidType == FluidMode.fluidMFL)
                {
                    viewModel = new CreateMFLFluidViewModel(model);
                }

                // The new fluid is read only when the dialog returns true and a view model was
                // built for the current mode; cancelling leaves newFluid null.
                if(viewService.ShowDialog<CreateFluidView>(viewModel, DialogMode.OkCancel) && null != viewModel)
                {
                    newFluid = (viewModel as ICreateFluid).NewFluid;
                }
                    
            }

            // A compositional fluid has already been committed to the model at this point, even if
            // no fluid source is passed and nothing below runs.
            if (null != newFluid)
            {
                IFluidSource fluidSource = parameter as IFluidSource;
                if (null != fluidSource)
                {
                    // Add the fluid and associate with the parameter fluid source.
                    using (validationService.QueueInActiveRootItemList(newFluid))
                    {
                        ViewModel fluidVM = viewService.CreateViewModel(
                            newFluid, ViewTarget.MainDockingContainer);
                        FrameworkElement fluidView = viewService.CreateView(
                            newFluid, ViewTarget.MainDockingContainer);
                        // The association runs only when a view could be built for the fluid, and
                        // only after the modal dialog closes.
                        if (null != fluidView)
                        {
                            fluidView.DataContext = fluidVM;
                            viewService.ShowDialog(fluidView);
                            fluidSource.SetAssociatedFluid(model, newFluid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the model is compositional or MFL, the system is Running, and
        /// exactly one selected item can supply a matching fluid.
        /// </summary>
        private static bool CanLaunchPhaseEnvelopeViewer()
        { 
            var model = DataHelper.GetCurrentWorkspaceModel();
            if (model == null)
            {
                return false;
            }

            if (model.FluidType != FluidMode.fluidCompositional && model.FluidType != FluidMode.fluidMFL)
            {
                return false;
            }

            // Outside the Running state the viewer stays unavailable no matter what is selected.
            if (NuSystem.State == NuSystemState.Running)
            {
                var stateService = ServiceDirectory.GetService<IStateService>();
                if (stateService == null)
                {
                    return false;
                }

                var idList = stateService.InputContext.ToList();
                // Take(2) checks that exactly one item is selected without reading the whole list:
                // with two or more selected, the count is 2 and the method returns false.
                if (idList.Take(2).Count() == 1)
                {
                    var theNamedItem = idList.First().TryResolveAs<NamedItem>();
                    // A flash fluid is enough on its own, whatever the fluid mode.
                    if (theNamedItem is IFlashFluid)
                    {
                        return true;
                    }

                    if (theNamedItem != null)
                    {
                        IList<IOverrideFluidSource> sourceList;
                        // A junction treated as a source is checked through its simple source's
                        // override fluid sources rather than its own.
                        if (theNamedItem is Junction && ((Junction)theNamedItem).TreatAsSource)
                        {
                            Source simpleSource = ( (Junction)theNamedItem ).SimpleSource;
                            sourceList = simpleSource.GetIOverrideFluidSources();
                        }
                        else
                        {
                            sourceList = theNamedItem.GetIOverrideFluidSources();
                        }

                        // The fluid mode decides which associated fluid must be present:
                        // compositional needs a compositional fluid, and MFL needs an MFL fluid.
                        if (model.FluidType == FluidMode.fluidCompositional)
                        {
                            return sourceList.Any(x => x.AssociatedCompositionalFluid != null);
                        }

                        if (model.FluidType == FluidMode.fluidMFL)
                        {
                            return sourceList.Any(x => x.AssociatedMFLFluid != null);
                        }

                    }

                }
                
            }

            return false;
        }

        private static void OnLaunchPhaseEnvelopeViewer()
        {
            // The wait cursor stays on while the viewer's view model and view are created or
            // activated.
            using (UI.Utilities.NewWaitCursorScope())
            {
                IViewService viewService = ServiceDirectory.GetService<IViewService>();
                if (null != viewService)
                {
                    viewService.AddOrActivateView<IModelContext, PhaseEnvelopeViewerViewModel>(
                        new PhaseEnvelopeModelContext(DataHelper.GetCurrentWorkspaceModel()));
                }
            }
        }

        /// <summary>
        /// Locks the model within the transaction and picks a name not used by any active fluid,
        /// starting from the compositional fluid abbreviation.
        /// </summary>
        private static CompositionalFluid CreateCompositionalFluid(Model.StandardDomain.Model model)
        {
            CompositionalFluid result;
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                transaction.Lock(model);
                string compFluidDefaultName = DataHelper.GetUniqueName(
                    CoreStrings.CompositionalFluid_ABR, model.GetActiveFluids().Select(item => item.Name), false);
                result = model.CreateCompositionalFluid(compFluidDefaultName);
                // The fluid is returned only after the commit; an exception thrown earlier leaves
                // the transaction undisposed-of only by the using block, not committed.
                transaction.Commit();
            }

            return result;
        }

        private static void OnSaveAsTemplate(object parameter)
        {
            // Checked again here because Execute can be called directly, without passing through
            // CanExecute.
            var fluid = parameter as BlackOilFluid;
            if (null != fluid)
            {
                Fluid newTemplate;
                using (INuTransaction transaction = NuDataManager.NewTransaction())
                {
                    // The cast to Fluid gives access to the owning model, which builds the
                    // template from this fluid inside the transaction.
                    newTemplate = ((Fluid)fluid).Model.CreateTemplateFromFluid((Fluid)fluid);
                    transaction.Commit();
                }

                // The success message, which shows the template's name, appears only when the
                // model returned a template.
                if (null != newTemplate)
                {
                    StateMessageDisplayHelper.DisplayStateMessage(
                        CoreStrings.SaveAsTemplateSuccessful, newTemplate.Name);
                }
            }
        }

    }
}
