/*
 * Opens a recent workspace when the user double-clicks the list or presses Return, passing the
 * first selected item's data to the open-workspace command of the service looked up in the
 * constructor. Both handlers check the key or focus and a non-empty selection before acting.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    ///     Interaction logic for RecentWorkspaceView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class RecentWorkspaceView : UserControl
    {
        #region member vars

        private readonly IPipesimCommandsService _commandsService;

        #endregion

        public RecentWorkspaceView()
        {
            InitializeComponent();
            _commandsService = ServiceDirectory.GetService<IPipesimCommandsService>();
        }

        void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click only acts while keyboard focus is inside the list, and with no
            // selection there is nothing to open.
            if (!workspaceList.IsKeyboardFocusWithin || workspaceList.SelectedItems.Count <= 0)
            {
                return;
            }

            // Only the first selected item is opened; an item of another type is ignored.
            var recentItem = workspaceList.SelectedItems[0] as WorkspaceInfoViewModel;
            if (recentItem != null)
            {
                _commandsService.OpenWorkspace.Execute(recentItem.Data);
            }
        }

        void ListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike double-click, this handler does not check keyboard focus.
            if (e.Key != Key.Return || workspaceList.SelectedItems.Count <= 0)
            {
                return;
            }

            var recentItem = workspaceList.SelectedItems[0] as WorkspaceInfoViewModel;
            if (recentItem != null)
            {
                _commandsService.OpenWorkspace.Execute(recentItem.Data);
            }
        }
    }
}
