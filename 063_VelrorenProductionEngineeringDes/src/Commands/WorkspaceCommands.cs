/*
 * Builds the desktop shell's static workspace commands once, in the static constructor, and
 * exposes them as ICommand properties that menus and bindings can use. Most handlers look up
 * services through ServiceDirectory when they run, and several of them return quietly when a
 * service is missing. The constructor registers the flowline and zone manager view factories
 * first, so the view service can build those views when their commands open them. Help commands
 * all go through Help_Execute: fixed keys open configured web pages or a case-study file picker.
 * Any other parameter goes to context help, which collects type names from the visual tree around
 * an element and shows the first topic the help service maps.
 */
namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Common.Utility;
    using Velroren.Production.Engineering.Desktop.Services;
    using Velroren.Production.Engineering.Desktop.Views.Shell;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.UI;
    using Velroren.Production.Engineering.UI.Infrastructure;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using Velroren.Production.Engineering.UI.Primitives;
    using Velroren.Production.Engineering.Views;
    using Velroren.Production.Engineering.Views.Flowline;
    using static Velroren.Production.Engineering.Views.Fluid.Commands;
    using Velroren.Production.Engineering.CommonInterfaces.Enums;
    using XamlGeneratedNamespace;
	
	/// <summary>
	/// Holds no instance state: each command is created once by the static constructor and shared
	/// for the life of the process.
	/// </summary>
	internal static class WorkspaceCommands
	{		
        /// <summary>
        /// Backing fields for the two get-only properties below; they are assigned only in the
        /// static constructor, as readonly requires.
        /// </summary>
        private static readonly ICommand loginToCloudCommand;
        private static readonly ICommand openFromModelBank;

		#region Commands

		public static ICommand ExitApp { get; private set; }
		public static ICommand NewWorkspace { get; private set; }
		public static WorkspaceOpenCommand MoreWorkspace { get; private set; }
		public static ICommand OpenWorkspace { get; private set; }
		public static ICommand CloseCurrentWorkspace { get; private set; }
		public static ICommand SaveWorkspace { get; private set; }
		public static ICommand PublishWorkspace { get; private set; }
		public static ICommand LoginToCloudCommand { get { return loginToCloudCommand; } }
		public static ICommand OpenFromModelManagement { get { return openFromModelBank; } }
		public static ICommand PublishWorkspaceModelManagement { get; private set; }
		public static ICommand PublishWorkspaceAsModelManagement { get; private set; }

		public static ICommand NewStudy { get; private set; }
		public static ICommand DeleteSelectedStudy { get; private set; }
		public static ICommand EditSelectedStudy { get; private set; }

		public static ICommand FlowlineManager { get; private set; }
		public static ICommand ZoneManager { get; private set; }
		
		public static ICommand ChangeWorkspaceFluidMode { get; private set; }

		public static ICommand Help { get; private set; }
		public static ICommand HelpWeb { get; private set; }
		public static ICommand HelpPIPESIMWeb { get; private set; }
		public static ICommand HelpCaseStudies { get; private set; }
        public static ICommand Options { get; private set; }
		#endregion Commands
		
		/// <summary>
		/// Runs before the first access to any member, so every command property is already set by
		/// the time a binding reads it.
		/// </summary>
		static WorkspaceCommands()
		{
            // Registration comes before the commands are built so that the zone and flowline views
            // can be resolved when those commands run.
            RegisterViewModelFactories();

			OpenWorkspace = new OpenWorkspaceCommand();
			MoreWorkspace = new WorkspaceOpenCommand();
            // Forwards to OpenWorkspace with the new-workspace source and the requested
            // WorkspaceType, so creating a workspace uses the same open path as loading one.
            NewWorkspace = new RelayCommand(delegate(object i)
            {
                var e = i as WorkspaceType?;
                WorkspaceCommands.OpenWorkspace.Execute(new WorkspaceConnectionInfo(OpenWorkspaceCommand.NewWorkspaceSource, e.Value));
            }, delegate(object i)
            {
                // Enabled only when the parameter is a boxed WorkspaceType; a null or other object
                // gives an empty nullable and disables the command.
                WorkspaceType? n = i as WorkspaceType?;
                return n.HasValue;
            });			
			CloseCurrentWorkspace = new CloseCurrentWorkspaceCommand();
			SaveWorkspace = new SaveWorkspaceCommand();
            PublishWorkspace = new PublishWorkspaceCommand();
            loginToCloudCommand = new LoginToCloudCommand();
            openFromModelBank = new CloudPublishCommand();
            PublishWorkspaceModelManagement = new SaveProjectCommandBase();
            PublishWorkspaceAsModelManagement = new PublishModelCommand();
            #region commands for workspace element's commands Study

            NewStudy = new RelayCommand(NewStudyCommand_Executed);
            EditSelectedStudy = new RelayCommand(EditActiveStudy_Ececute);
            // The delete command is disabled while only one study exists; see
            // DeleteSelectedStudyCommand_CanExecute.
            DeleteSelectedStudy = new RelayCommand(DeleteSelectedStudyCommand_Execute, DeleteSelectedStudyCommand_CanExecute);
			
			ExitApp = new ShellExitCommand();

			FlowlineManager = new FlowlineManagerCommand();
			ZoneManager = new RelayCommand(ZoneManagerCommand_Execute);
			
			ChangeWorkspaceFluidMode = new RelayCommand(ChangeWorkspaceFluidModeCommand_execute);

			Help = new RelayCommand(Help_Execute);
            // The web help commands ignore their parameter and pass a fixed key to Help_Execute,
            // which picks the action in its switch.
            HelpWeb = new RelayCommand(delegate(object param)
            {
                Help_Execute("web");
            });
			HelpPIPESIMWeb = new RelayCommand( delegate(object param) { Help_Execute("pipesimwebsite"); } );
			HelpCaseStudies = new RelayCommand( delegate( object param ) { Help_Execute( "casestudies" ); } );

            #endregion
		    // Options opens the options dialog; see OptionsCommand_Execute.
		    Options = new RelayCommand(new Action<object>(OptionsCommand_Execute));
		}		

        #region MenuOperator

        /// <summary>
        /// The wait cursor scope spans both building the view model and the ShowDialog call, and is
        /// disposed once the dialog returns.
        /// </summary>
        private static void OptionsCommand_Execute(object state)
        {
            using (UI.Utilities.NewWaitCursorScope())
            {
                IViewService viewService = ServiceDirectory.GetService<IViewService>();
                viewService.ShowDialog<OptionsView>(new OptionsViewModel(), DialogMode.OkCancel);
            }
        }

        #endregion
  
        #region workspace element's commands

        #region study

        #region new

        /// <summary>
        /// Does nothing when no study service is registered; otherwise the service creates the
        /// study.
        /// </summary>
        private static void NewStudyCommand_Executed(object param)
        {
            IStudyService studyService = ServiceDirectory.GetService<IStudyService>();
            if (studyService == null)
            {
                return;
            }

            studyService.CreateStudy();
        }

        #endregion

        #region edit

        /// <summary>
        /// Hands the service's current study to the shared UI Edit command; without a current study
        /// nothing happens.
        /// </summary>
        private static void EditActiveStudy_Ececute(object param)
        {
            IStateService stateServe = ServiceDirectory.GetService<IStateService>();
            if (stateServe == null)
                return;

            IStudyService studyService = ServiceDirectory.GetService<IStudyService>();
            if (studyService == null)
                return;

            Study activeStudy = studyService.CurrentStudy;

            if (activeStudy != null)
            {
                UI.Commands.Edit.Execute(activeStudy);
            }
        }
        #endregion

        #region delete

        /// <summary>
        /// Re-evaluated by WPF whenever command state is queried, so the button follows the study
        /// count; with no workspace or a null list it is disabled.
        /// </summary>
        private static bool DeleteSelectedStudyCommand_CanExecute(object param)
        {
            //At least one study must remain so you can't delete it if there is only one study left.
            WorkspaceDataRoot workspaceRoot = WorkspaceDataRoot.Current;
            return workspaceRoot != null
                && workspaceRoot.Studies != null
                && workspaceRoot.Studies.Count > 1;
        }

        /// <summary>
        /// Deletes the service's current study, not the command parameter, and only after the user
        /// confirms the warning dialog.
        /// </summary>
        private static void DeleteSelectedStudyCommand_Execute(object param)
        {
            IStudyService studyService = ServiceDirectory.GetService<IStudyService>();
            if (studyService == null)
                return;

            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService == null)
                return;

            Study study = studyService.CurrentStudy;
            if (study == null)
                return;

            // Warn returns true on confirmation; the message inserts the study name into the
            // localized delete template.
            if (viewService.Warn(CoreStrings.Delete, String.Format(CoreStrings.DeleteItemName, study.Name)))
            {
                //remove Active study!

                studyService.DeleteStudy(study);
            }
        }
        #endregion

        #endregion study

        #endregion

        #region View Operations

        #region Flowline

        /// <summary>
        /// Both views are registered as singletons with a factory, a stream deserializer for their
        /// model context and a predicate that accepts any context; with no view service nothing is
        /// registered.
        /// </summary>
        static void RegisterViewModelFactories()
        {
            IViewService viewService = ServiceDirectory.GetService<IViewService>();
            if (viewService != null)
            {
                viewService.RegisterMainView<IModelContext, FlowlineManagerViewModel, FlowlineManagerView>(
                       context => CreateFlowlineManagerVM(context), StreamSerializer.Deserialize<FlowlineManagerModelContext>,
                       (context, model) => true, isSinglton: true);

                viewService.RegisterMainView<IModelContext, ZoneManagerViewModel, ZoneManagerView>(
                       context => CreateZoneManagerViewModel(context), StreamSerializer.Deserialize<ZoneManagerModelContext>,
                       (context, model) => true, isSinglton: true);
            }
        }

        /// <summary>
        /// Returns null when the context is not a FlowlineManagerModelContext; otherwise resolves
        /// the model by its durable id and wraps it.
        /// </summary>
        static FlowlineManagerViewModel CreateFlowlineManagerVM( IModelContext context)
        {
            FlowlineManagerViewModel result = null;
            if (context is FlowlineManagerModelContext)
            {
                result =
                    new FlowlineManagerViewModel(FacadeAccessor.Resolve<Model>((context as FlowlineManagerModelContext).DurableId));
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the flowline factory, for the zone manager.
        /// </summary>
        static ZoneManagerViewModel CreateZoneManagerViewModel(IModelContext context)
        {
            ZoneManagerViewModel result = null;
            if (context is ZoneManagerModelContext)
            {
                result = new ZoneManagerViewModel(FacadeAccessor.Resolve<Model>((context as ZoneManagerModelContext).DurableId));
            }
            return result;
        }

        /// <summary>
        /// Builds a context for the current workspace model; as a singleton view, a second call
        /// activates the open view instead of adding another.
        /// </summary>
        static void ZoneManagerCommand_Execute(object param)
        {
            using (UI.Utilities.NewWaitCursorScope())
            {
                IViewService service = ServiceDirectory.GetService<IViewService>();
                if (service != null)
                {
                    service.AddOrActivateView<IModelContext, ZoneManagerViewModel>(
                           new ZoneManagerModelContext(WorkspaceDataRoot.Current.Model));
                }
            }
        }

        #endregion

        #region Fluid

        /// <summary>
        /// Ignores any parameter that is not a FluidMode value.
        /// </summary>
        static void ChangeWorkspaceFluidModeCommand_execute(object param)
        {
            if (param is FluidMode)
            {
                Model m = DataHelper.GetCurrentWorkspaceModel();
                FluidMode fm = (FluidMode)param;
                // Captured before the change, because after the assignment IsCompositional
                // reflects the new mode and the transition could no longer be detected.
                bool wasCompositional = m.IsCompositional();
                if (m.FluidType != fm)
                {
                    // The model is locked inside a transaction and the change only takes effect on
                    // Commit; disposing the transaction ends it.
                    using (var t = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
                    {
                        t.Lock(m);
                        m.FluidType = fm;

                        t.Commit();
                    }

                    // Release flash licenses if changed to non compositional fluid mode
                    if (m.IsCompositional() == false && wasCompositional == true)
                    {
                        PVTToolboxSetup.ReleaseFlashLicenses();
                    }
                }


                // Runs whether or not the mode changed, so choosing the current mode still opens
                // the fluid manager.
                LaunchFluidManagerCommand.Execute( null );
            }
        }

        #endregion

        #region Help

        /// <summary>
        /// A null parameter gives a null string, which matches no case and goes to ContextHelp; a
        /// Visual also lands there, since its ToString matches none of the keys.
        /// </summary>
        private static void Help_Execute(object p1)
        {
            string help = p1 == null ? null : p1.ToString();
            switch (help)
            {
                case "web":
                    // Opens the URL read from application configuration, with an empty string as
                    // the default.
                    Process.Start(ApplicationConfig.GetConfig("Help4W1SLabelKey", ""));
                    break;
                case "pipesimwebsite":
                    Process.Start(ApplicationConfig.GetConfig("Help4CaseStudyLabelKey", ""));
                    break;
                case "casestudies":
                    // Opens a file picker in the installed case-studies directory; the callback
                    // receives the chosen path.
                    DoWorkspaceAction(
                        CoreStrings.WorkspaceFilter, 
                        WorkspaceRuntimeInfo.InstallCaseStudiesDirectoryName,
                        ( file ) =>
                            {
                                string fileName = ( string ) file;
                                // The callback also runs when the picker yields no file, so a
                                // blank name must stop here.
                                if ( string.IsNullOrWhiteSpace( fileName ) )
                                {
                                    return;
                                }

                                // ForceIdentifyWorkspaceType makes the open path detect the real
                                // type of the file instead of relying on Dynamic.
                                var info = new WorkspaceConnectionInfo( new FileInfo( fileName ), WorkspaceType.Dynamic ) {ForceIdentifyWorkspaceType = true};

                                OpenWorkspace.Execute( info );
                            } );
                    break;
                default:
                    ContextHelp(p1);
                    break;
            }
        }

        /// <summary>
        /// Resolves the named directory, then lets the view service show an open-file dialog with
        /// the given filter and pass the result to func.
        /// </summary>
        private static void DoWorkspaceAction( string fileType, string dir, Action<object> func = null )
        {
            IViewService service = ServiceDirectory.GetService<IViewService>();
            if (service == null)
            {
                throw new NullReferenceException( "service is null" );
            }

            string directory = Velroren.Production.Engineering.Common.Utilities.GetDirectory( dir );
            service.OpenFile( fileType, directory, func );
        }

        /// <summary>
        /// With no Visual, or when no key maps to a topic, falls back to the default topic 301000.
        /// </summary>
        private static void ContextHelp(object param)
        {
            Visual visual = param as Visual;
            if (visual != null)
            {
                // Controls flagged through HelpTopicUtility are dropped before any key is built.
                IEnumerable<UserControl> controls = GetHelpUserControls(visual)
                    .Where(x => !HelpTopicUtility.GetExcludedFromHelpTopicSearch(x));
                List<string> typeNames = new List<string>();
                List<string> valueHelpKeys = new List<string>();

                foreach (UserControl control in controls)
                {
                    if (control == null)
                        continue;

                    string controlName = control.GetType().FullName;
                    if (!string.IsNullOrWhiteSpace(controlName))
                    {
                        typeNames.Add(controlName);
                    }

                    object dataContext = control.DataContext;
                    if (dataContext != null)
                    {
                        string dataContextName = dataContext.GetType().FullName;
                        if (!string.IsNullOrWhiteSpace(dataContextName))
                        {
                            typeNames.Add(dataContextName);
                        }
                    }

                    // Visible presenters add value help keys and composite keys built from the
                    // control's type name and the type name of the presenter's data context.
                    IEnumerable<ContentPresenter> presenters = UI.Utilities.GetVisualChildren<ContentPresenter>(control);
                    foreach (ContentPresenter presenter in presenters)
                    {
                        if (presenter == null || !presenter.IsVisible)
                            continue;

                        object content = presenter.DataContext;
                        if (content == null)
                            continue;

                        ValueContentItem valueItem = content as ValueContentItem;
                        if (valueItem != null && !string.IsNullOrWhiteSpace(valueItem.ValueContextHelpKey))
                        {
                            valueHelpKeys.Add(valueItem.ValueContextHelpKey);
                        }

                        string contentName = content.GetType().FullName;
                        if (!string.IsNullOrWhiteSpace(contentName))
                        {
                            typeNames.Add(string.Format(XorTextHelper.XorChars("", 49191), controlName, contentName));
                        }
                    }
                }

                // Initial value that TryShowHelp overwrites on each lookup.
                int mapID = 301000;
                // Reversing before Distinct makes later-added names come first and keeps the last
                // occurrence of a duplicate; for A, B, A the order becomes A, B.
                string[] keys = Enumerable.Reverse(typeNames).Distinct().ToArray();
                string[] valueKeys = Enumerable.Reverse(valueHelpKeys).Distinct().ToArray();

                // For each key, three lookups are tried in turn: the key alone, the key combined
                // with each value help key, then the key combined with each key in the list.
                foreach (string key in keys)
                {
                    if (TryShowHelp(key, out mapID))
                        return;

                    if (valueKeys.Any(value => TryShowHelp(string.Format(XorTextHelper.XorChars("", 61698), key, value), out mapID)))
                        return;

                    if (keys.Select(e => string.Format(XorTextHelper.XorChars("", 38987), key, e))
                            .Any(compositeKey => TryShowHelp(compositeKey, out mapID)))
                        return;
                }

                // If keys is empty the loop never runs and mapID is still 301000, so the method
                // returns here; after failed lookups it holds the last unmapped id and falls
                // through to the default topic.
                if (mapID > -1)
                    return;
            }

            ShowHelpTopic(301000);
        }

        /// <summary>
        /// A map id above -1 means the help service knows the key; the topic is shown at once and
        /// the id is passed back through mapId.
        /// </summary>
        private static bool TryShowHelp(string key, out int mapId)
        {
            mapId = HelpService.GetMapId(key);
            if (mapId > -1)
            {
                ShowHelpTopic(mapId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks a root: the content of a TabItem, ScrollViewer or Window that was passed in, or
        /// else the content of the window that contains the visual.
        /// </summary>
        private static UserControl[] GetHelpUserControls(Visual visual)
        {
            if (visual == null)
                return new UserControl[0];

            DependencyObject root = null;
            if (visual is TabItem && ((TabItem)visual).Content is DependencyObject)
            {
                root = ((TabItem)visual).Content as DependencyObject;
            }
            else if (visual is ScrollViewer && ((ScrollViewer)visual).Content is DependencyObject)
            {
                root = ((ScrollViewer)visual).Content as DependencyObject;
            }
            else if (visual is Window && ((Window)visual).Content is DependencyObject)
            {
                root = ((Window)visual).Content as DependencyObject;
            }
            else
            {
                Window window = UI.Utilities.FindAncestor<Window>(visual);
                if (window != null)
                {
                    root = window.Content as DependencyObject;
                }
            }

            if (root == null)
                return new UserControl[0];

            // Only visible controls are kept; LabledUnitTextControl instances are left out through
            // IsExcludedUserControl.
            List<UserControl> controls = UI.Utilities.GetVisualChildren<UserControl>(root)
                .Distinct()
                .Where(item => item.IsVisible && !IsExcludedUserControl(item))
                .ToList();

            UserControl rootControl = root as UserControl;
            // The root itself is not among its visual children, so a visible root control is added
            // at the front.
            if (rootControl != null && rootControl.IsVisible && !controls.Contains(rootControl))
            {
                controls.Insert(0, rootControl);
            }

            // Inside a DataGrid the list is returned without reordering around the nearest parent.
            if (UI.Utilities.FindAncestor<DataGrid>(visual) != null)
                return controls.ToArray();

            // Reorders around the nearest UserControl ancestor of the visual, which ContextHelp
            // reverses again when it builds keys.
            UserControl parent = UI.Utilities.FindAncestor<UserControl>(visual);
            if (controls.Contains(parent))
            {
                int index = controls.IndexOf(parent);
                // With the parent in the back half, later controls are dropped and the rest
                // reversed: 6 controls, index 4, keeps 0 to 4 and the parent comes first; index 1
                // of 6 instead moves the parent to the front.
                if (index >= controls.Count - index)
                {
                    if (index < controls.Count - 1)
                    {
                        int start = index + 1;
                        controls.RemoveRange(start, controls.Count - start);
                    }
                    controls.Reverse();
                }
                else if (index > 0)
                {
                    controls.RemoveAt(index);
                    controls.Insert(0, parent);
                }
            }
            else if (parent == null)
            {
                controls.Reverse();
            }
            else
            {
                // A parent that is hidden, excluded or outside the root is still added at the end.
                controls.Add(parent);
            }

            return controls.ToArray();
        }

        /// <summary>
        /// A null entry counts as excluded, so the filter also drops nulls.
        /// </summary>
        private static bool IsExcludedUserControl(UserControl control)
        {
            return control == null || control is LabledUnitTextControl;
        }

        /// <summary>
        /// Opens the application help file at the numeric topic; the id is formatted with the
        /// invariant culture so that its digits do not depend on the user's locale.
        /// </summary>
        private static void ShowHelpTopic(int mapId)
        {
            System.Windows.Forms.Help.ShowHelp(null, XorTextHelper.XorChars("", 7067), System.Windows.Forms.HelpNavigator.TopicId, mapId.ToString(CultureInfo.InvariantCulture));
        }
		
        #endregion

        #endregion

    }
}
