/*
 * Mirrors the recent-workspace list stored in settings, both as bindable row view models and as
 * the application's Windows jump list. The constructor subscribes to settings changes and loads
 * the stored list. Whenever that setting changes, InitializeRecentWorkspaces replaces the whole
 * list: it drops the old list's subscription and rows, then subscribes to the new list and
 * rebuilds rows and jump list. Later additions and removals on the current list reach the rows
 * through CollectionChanged, while the jump list is rebuilt only when a whole list is loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Shell;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    /// <summary>
    ///     A view model that keeps track of the
    ///     Pipesim Workspaces recently opened.
    /// </summary>
    internal class RecentWorkspaceViewModel : ViewModel
    {
        /// <summary>
        /// The collection instance never changes, only its contents, so bindings to
        /// RecentWorkspaces stay valid across reloads.
        /// </summary>
        private readonly ObservableCollection<WorkspaceInfoViewModel>
            _recentWorkspaces = new ObservableCollection<WorkspaceInfoViewModel>();

        /// <summary>
        /// The settings-backed list the rows mirror; null when the setting holds no value.
        /// </summary>
        private RecentWorkspaceList _recentWorkspacesCollection;

        public RecentWorkspaceViewModel()
        {
            var settingService = ServiceDirectory.GetService<ISettingsService>();
            if (settingService != null)
            {
                RegisterSubscription(new SettingsChangedSubscription(
                    settingService,
                    OnSettingChanged,
                    false));

                // The stored value may be null, in which case no rows are shown and the jump list
                // is left as it is.
                InitializeRecentWorkspaces(
                    settingService.GetValueOrDefault<RecentWorkspaceList>(SettingsKeys.RecentWorkspaces, null));
            }
            else
            {
                // Without a settings service an empty list is used, which still builds an empty
                // jump list.
                InitializeRecentWorkspaces(new RecentWorkspaceList());
            }
        }

        public ObservableCollection<WorkspaceInfoViewModel> RecentWorkspaces
        { 
            get { return _recentWorkspaces; }
        }
        
        public override string Title
        {
            get { return CoreStrings.Caption_RecentWorkspaces; }
        }

        private void InitializeRecentWorkspaces(RecentWorkspaceList newRecentWorkspaceCollection)
        {
            // Teardown runs only when a list was loaded before; removing its subscription stops
            // changes on the discarded list from reaching this view model.
            if (_recentWorkspacesCollection != null)
            {
                UnregisterSubscriptions(_recentWorkspacesCollection);
                
                foreach (var content in _recentWorkspaces)
                    UnregisterContent(content);

                _recentWorkspaces.Clear();
            }

            _recentWorkspacesCollection = newRecentWorkspaceCollection;
            
            if (_recentWorkspacesCollection != null)
            {
                RegisterSubscription(new CollectionChangedSubscription(
                                         _recentWorkspacesCollection,
                                         CollectionChanged,
                                         false));

                foreach (var connectionInfo in _recentWorkspacesCollection)
                {
                    _recentWorkspaces.Add(new WorkspaceInfoViewModel(connectionInfo));
                }
            
                // Rebuilt from the full list on each load; CollectionChanged does not call it.
                PopulateJumpList();
            }
        }

        private void PopulateJumpList()
        {
            var dispatcher = CurrentDispatcher;
            // Jump list work must run on the UI thread, so a call from another thread re-posts
            // itself to the dispatcher and returns; with no dispatcher it runs directly.
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(new Action(PopulateJumpList));
                return;
            }

            // Reuses the jump list attached to the application, or attaches a new one the first
            // time.
            var jumpList = JumpList.GetJumpList(Application.Current);
            if (jumpList == null)
            {
                jumpList = new JumpList();
                JumpList.SetJumpList(Application.Current, jumpList);
            }

            // Clearing first makes each rebuild replace the previous entries instead of appending
            // to them.
            jumpList.JumpItems.Clear();

            foreach (var connectionInfo in _recentWorkspacesCollection)
            {
                var jumpItem = new JumpTask();
                jumpItem.Title = connectionInfo.WorkspaceName;
                jumpItem.Description = connectionInfo.ConnectionString;
                jumpItem.ApplicationPath = Assembly.GetExecutingAssembly().Location;
                // The workspace source is wrapped as -<source>; for a source X the argument is
                // -<X>.
                jumpItem.Arguments = string.Format("-<{0}>", connectionInfo.WorkspaceSource);
                jumpItem.CustomCategory = CoreStrings.Caption_RecentWorkspaces;
                jumpItem.IconResourcePath = Assembly.GetExecutingAssembly().Location;
                jumpItem.WorkingDirectory = Path.GetDirectoryName(jumpItem.ApplicationPath);

                jumpList.JumpItems.Add(jumpItem);
            }
        
            // Changes to JumpItems take effect only after Apply.
            jumpList.Apply();
        }

        private void OnSettingChanged(object sender, ValueChangedEventArgs e)
        {
            if (e.Key == SettingsKeys.RecentWorkspaces)
            {
                var settingService = ServiceDirectory.GetService<ISettingsService>();
                if (settingService != null)
                {
                    // The changed setting is read again and the whole list reloaded, rebuilding
                    // rows and jump list.
                    InitializeRecentWorkspaces(settingService.GetValueOrDefault<RecentWorkspaceList>(SettingsKeys.RecentWorkspaces, null));
                }
            }
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Only WorkspaceConnectionInfo items are mirrored, and new rows are appended at
                // the end whatever the index given in the event.
                foreach (var connectionInfo in e.NewItems.OfType<WorkspaceConnectionInfo>())
                {
                    _recentWorkspaces.Add(RegisterContent(new WorkspaceInfoViewModel(connectionInfo)));
                }
            }

            if (e.OldItems != null)
            {
                foreach (var connectionInfo in e.OldItems.OfType<WorkspaceConnectionInfo>())
                {
                    // Rows are matched by reference equality on Data; ToList takes a snapshot so
                    // removing rows does not change the sequence being enumerated.
                    foreach (var content in _recentWorkspaces
                        .Where(x => x.Data == connectionInfo)
                        .ToList())
                    {
                        UnregisterContent(content);
                        _recentWorkspaces.Remove(content);
                    }
                }
            }
        }
    }
}
