/*
 * Opens the simulation settings view from a single static command. The static constructor first
 * registers the settings view with the view service, giving it a factory, a deserializer for its
 * context and a matching rule, and then creates the command. When the command runs, it builds a
 * settings context from the current workspace model and the command parameter and hands it to the
 * view service to add or activate. The view model gets a callback that asks the user for a
 * template name through a dialog.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Simulation.Settings.ViewModels;
using Velroren.Production.Engineering.Simulation.Settings.Views;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Infrastructure;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Windows;
using System.Windows.Input;

#nullable disable

namespace Velroren.Production.Engineering.Simulation;

public static class Commands
{
    /// <summary>
    /// Initializes the <see cref="Commands"/> class.
    /// </summary>
    static Commands()
    {
        // Registration runs before the command exists, so the view is registered by the first time
        // the command can run.
        RegisterViews();
        LaunchSimulationSettings = new RelayCommand(OnLaunchSimulationSettings);
    }

    /// <summary>
    /// Gets the launch simulation settings command.
    /// </summary>
    public static ICommand LaunchSimulationSettings { get; private set; }

    /// <summary>
    /// Registers the Simulation Settings view
    /// </summary>
    private static void RegisterViews()
    {
        IViewService viewService = ServiceDirectory.GetService<IViewService>();
        if (viewService != null)
        {
            // The deserializer lets the view service rebuild a settings context from a stream.
            viewService.RegisterMainView<
                IModelContext, SimulationSettingsViewModel, Settings.Views.SimulationSettingsView>(
                ViewModelFactory,
                StreamSerializer.Deserialize<SimulationSettingsModelContext>,
                ViewModelEqualityComparer,
                true);
        }
    }
    /// <summary>
    /// A view model matches a context only when both flags and the active item agree; any other
    /// context type or a null view model never matches.
    /// </summary>
    private static bool ViewModelEqualityComparer(IModelContext modelContext, SimulationSettingsViewModel model)
    {
        if (modelContext is SimulationSettingsModelContext context && model != null)
        {
            return context.IsCurrentFlowCorrelation.Equals(model.IsCurrentFlowCorrelationContextOnly)
                && context.SetCorrelationTab.Equals(model.SetFlowCorrelationTab)
                && context.ActiveItem == model.ActiveItem;
        }
        return false;
    }
    /// <summary>
    /// Builds a view model from a settings context by resolving the model through its DurableId;
    /// any other context type gives null.
    /// </summary>
    private static SimulationSettingsViewModel ViewModelFactory(IModelContext modelContext)
    {
        if (modelContext is SimulationSettingsModelContext context)
        {
            var settings = FacadeAccessor.Resolve<Model.StandardDomain.Model>(context.DurableId);
            var isCurrentFlowCorrelation = context.IsCurrentFlowCorrelation;
            var setCorrelationTab = context.SetCorrelationTab;
            var activeItemTitle = context.ActiveItem;
			
            return new SimulationSettingsViewModel(settings, GetNewTemplateName, isCurrentFlowCorrelation, setCorrelationTab, activeItemTitle);
        }

        return null;
    }
	private static void OnLaunchSimulationSettings(object parameter)
	{
		using (Utilities.NewWaitCursorScope())
		{
			Model.StandardDomain.Model simSettings = DataHelper.GetCurrentWorkspaceModel();
			IViewService viewService = ServiceDirectory.GetService<IViewService>();

			// Nothing opens unless there is a real workspace model with a default flow correlation
			// and a view service.
			if (!DataHelper.IsNullObject(simSettings) && (simSettings.DefaultFlowCorrelation != null && viewService != null))
			{
				bool isCurrentFlowCorrelation = false;
				bool localSetFlowCorrelationTab = false;
				// A ModelItem parameter opens the current flow correlation, and the correlation
				// tab is set only when the UseGlobalFlowCorrelation option is false; a missing
				// option counts as true, so the tab stays unset.
				if (parameter is ModelItem)
                {
					localSetFlowCorrelationTab = !(simSettings.GetBoolOption("UseGlobalFlowCorrelation") ?? true);
					isCurrentFlowCorrelation = true;
				}
					
				// A string parameter becomes the active item caption with both flags off, and it
				// ignores the values set just above.
				SimulationSettingsModelContext modelContext = parameter is string caption 
					? new SimulationSettingsModelContext(simSettings, false, false, caption) 
					: new SimulationSettingsModelContext(simSettings, localSetFlowCorrelationTab, isCurrentFlowCorrelation, null);

				viewService.AddOrActivateView<IModelContext, SimulationSettingsViewModel>(modelContext);
			}
		}

	}

	private static string GetNewTemplateName(string caption, string displayText)
    {
        return GetNameFromDialog(caption, displayText);
    }

    /// <summary>
    /// Returns the entered text on OK, or null when the dialog is cancelled; the current text is
    /// shown as the old value.
    /// </summary>
    private static string GetNameFromDialog(string caption, string displayText)
    {
        IViewService viewService = ServiceDirectory.GetService<IViewService>();
        var view = new GetStringDialogView();
        view.OldValue = displayText;
        string returnValue = null;
        if (viewService.ShowDialog(view, caption, DialogMode.OkCancel, SizeToContent.WidthAndHeight))
        {
            returnValue = view.StringValue;
        }
        return returnValue;
    }
}
