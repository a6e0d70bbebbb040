/*
 * Exposes the static workspace commands through IPipesimCommandsService, one property per command.
 * Each getter is expression-bodied, so it reads the static member on every access instead of
 * keeping its own copy. It therefore returns whatever WorkspaceCommands holds at that moment.
 */
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Commands = Velroren.Production.Engineering.Desktop.Commands;

namespace Velroren.Production.Engineering.Desktop.Services;

public class PipesimCommandsService : IPipesimCommandsService
{
    public ICommand ExitApp => Commands.WorkspaceCommands.ExitApp;
    public ICommand NewWorkspace => Commands.WorkspaceCommands.NewWorkspace;
    /// <summary>
    /// This is the same static member that OpenModelService calls OpenFromModelManagement on, so
    /// both services reach one command object.
    /// </summary>
    public ICommand MoreWorkspace => Commands.WorkspaceCommands.MoreWorkspace;
    public ICommand OpenWorkspace => Commands.WorkspaceCommands.OpenWorkspace;
    public ICommand CloseCurrentWorkspace => Commands.WorkspaceCommands.CloseCurrentWorkspace;
    public ICommand SaveWorkspace => Commands.WorkspaceCommands.SaveWorkspace;
    public ICommand PublishWorkspace => Commands.WorkspaceCommands.PublishWorkspace;
    public ICommand LoginToCloudCommand => Commands.WorkspaceCommands.LoginToCloudCommand;
    /// <summary>
    /// This is a separate member from MoreWorkspace, even though OpenModelService reaches a method
    /// of the same name through MoreWorkspace.
    /// </summary>
    public ICommand OpenFromModelManagement => Commands.WorkspaceCommands.OpenFromModelManagement;
    /// <summary>
    /// PublishWorkspaceModelManagement and PublishWorkspaceAsModelManagement are distinct commands,
    /// just as PublishWorkspace is distinct from SaveWorkspace.
    /// </summary>
    public ICommand PublishWorkspaceModelManagement => Commands.WorkspaceCommands.PublishWorkspaceModelManagement;
    public ICommand PublishWorkspaceAsModelManagement => Commands.WorkspaceCommands.PublishWorkspaceAsModelManagement;
    public ICommand NewStudy => Commands.WorkspaceCommands.NewStudy;
    public ICommand DeleteSelectedStudy => Commands.WorkspaceCommands.DeleteSelectedStudy;
    public ICommand EditSelectedStudy => Commands.WorkspaceCommands.EditSelectedStudy;
    public ICommand FlowlineManager => Commands.WorkspaceCommands.FlowlineManager;
    public ICommand ZoneManager => Commands.WorkspaceCommands.ZoneManager;
    public ICommand ChangeWorkspaceFluidMode => Commands.WorkspaceCommands.ChangeWorkspaceFluidMode;
    public ICommand Help => Commands.WorkspaceCommands.Help;
    public ICommand HelpWeb => Commands.WorkspaceCommands.HelpWeb;
    public ICommand HelpPIPESIMWeb => Commands.WorkspaceCommands.HelpPIPESIMWeb;
    public ICommand HelpCaseStudies => Commands.WorkspaceCommands.HelpCaseStudies;
    public ICommand Options => Commands.WorkspaceCommands.Options;
}
