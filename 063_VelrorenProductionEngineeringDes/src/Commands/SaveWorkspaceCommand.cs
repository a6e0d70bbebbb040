namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Saves the open project to a file; the parameter is the <see cref="PlacementMode"/>.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class SaveWorkspaceCommand : RelayCommand
    {
        public SaveWorkspaceCommand()
            : base(p => Save(p as PlacementMode? ?? PlacementMode.OriginalLocation), p => ProjectSaveGuard.CanSaveProject(false))
        {
        }

        /// <summary>
        /// Saves the open project; false where the user cancelled or the save failed.
        /// </summary>
        public static bool Save(PlacementMode placementMode)
        {
            try
            {
                using (UI.Utilities.NewWaitCursorScope())
                {
                    new WorkspaceSaver().Save(placementMode, out bool isCancelled);
                    return !isCancelled;
                }
            }
            catch (Exception ex)
            {
                ServiceDirectory.GetService<IViewService>().Error(CoreStrings.Save, ex.Message, ex);
                return false;
            }
        }
    }
}
