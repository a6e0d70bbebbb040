#pragma warning disable SA1649 -- The file name and type name don't match

namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.IO;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Desktop;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// A command to open a project.
    /// </summary>
    internal class WorkspaceOpenCommand : ICommand
    {
        #region ICommand Members

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        /// The payload of the invoked command. In this case the parameter is not used.
        /// </param>
        /// <returns>Returns true if the command can be executed</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Occurs when CanExecute changes
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">
        /// The payload of the invoked command. In this case the parameter is optional and it can be the file name to open, else it uses the file open dialog to browse to find the project to open..
        /// </param>
        public void Execute(object parameter)
        {
            OpenWorkspaceFile(parameter, false);
        }

        #endregion

        /// <summary>
        /// Opens the given file as a model management workspace.
        /// </summary>
        /// <param name="fullFileName">The full path of the file to open.</param>
        public void OpenFromModelManagement(string fullFileName)
        {
            OpenWorkspaceFile(fullFileName, true);
        }

        private static void OpenWorkspaceFile(object parameter, bool isModelManagementWorkspace)
        {
            var viewService = ServiceDirectory.GetService<IViewService>();
            try
            {
                WorkspaceType workspaceType = parameter is WorkspaceType ? (WorkspaceType)parameter : WorkspaceType.RunSet;
                string fullFileName = parameter is string ? (string)parameter : null;

                if (string.IsNullOrWhiteSpace(fullFileName))
                {
                    var settingsService = ServiceDirectory.GetService<ISettingsService>();
                    var defaultFolder = settingsService.GetValueOrDefault<string>(CommandProperty.SettingsName_LastModelManagementPath, string.Empty);

                    if (!Directory.Exists(defaultFolder))
                    {
                        defaultFolder = Utilities.GetDirectory(WorkspaceRuntimeInfo.InstallCaseStudiesDirectoryName);
                        if (!Directory.Exists(defaultFolder))
                        {
                            defaultFolder = string.Empty;
                        }
                    }

                    viewService.OpenFile(CoreStrings.WorkspaceFilter, defaultFolder, (file) =>
                    {
                        fullFileName = (string)file;
                        settingsService.SetValue(CommandProperty.SettingsName_LastModelManagementPath, Path.GetDirectoryName(fullFileName));
                    });
                }

                if (!string.IsNullOrWhiteSpace(fullFileName))
                {
                    var connectionInfo = new WorkspaceConnectionInfo(
                            new FileInfo(fullFileName),
                            workspaceType)
                        { ForceIdentifyWorkspaceType = true };
                    connectionInfo.IsModelManagementWorkspace = isModelManagementWorkspace;
                    WorkspaceCommands.OpenWorkspace.Execute(connectionInfo);
                }
            }
            catch (Exception ex)
            {
                viewService.Error(CoreStrings.CannotOpenWorkspace, ex.Message, ex);
            }
        }
    }
}
#pragma warning restore SA1649 
