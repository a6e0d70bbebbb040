/*
 * Lists user profile entry points for the settings screen, each wrapped in a UserProfileViewModel
 * built over a copy of the entry point. The list merges entry points from the configuration with
 * those declared by loaded settings-module plugins, and any newly found ones are saved back
 * through the plugin service. Orphaned entries are deselected and shown as read-only, and the
 * selection hides read-only rows. Update rebuilds the whole list from a caller-supplied set.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    public class UserExtensionsViewModel : ViewModel
    {
        private readonly IPluginService _pluginService;

        private readonly Model.StandardDomain.Model _model;

        /// <summary>
        /// Resolves the plugin service from the service directory.
        /// </summary>
        public UserExtensionsViewModel()
            : this(ServiceDirectory.GetService<IPluginService>())
        {
        }

        public UserExtensionsViewModel(IPluginService pluginService)
        {
            // With no current workspace the model stays null, and the profile view models then
            // only save configuration.
            _model = WorkspaceDataRoot.Current != null ? WorkspaceDataRoot.Current.Model : null;

            _pluginService = pluginService;
            RegisterSubscription(new PluginsCollectionChangedSubscription(pluginService, PluginCollectionChanged, false));

            PopulatePluginViewModels(UserProfileEntryPoints(pluginService));
        }

        private void PopulatePluginViewModels(IEnumerable<UserProfileEntryPoint> allPoints)
        {
            var vms = new List<UserProfileViewModel>();

            foreach (var entryPoint in allPoints)
            {
                // The copy carries cloned parameters, so edits made through the view model act on
                // the copy, not on the entry point passed in.
                var copiedEntrypoint = CopyUserProfileEntryPoint(entryPoint);
                // Orphaned entries are shown unselected, whatever their stored state.
                if (copiedEntrypoint.IsOrphaned)
                {
                    copiedEntrypoint.IsSelected = false;
                }

                // Entry points whose linkage is IsAvailable are left out of the list; every other
                // linkage state gets a view model.
                if (entryPoint.LinkageInfo != LinkageInfo.IsAvailable)
                {
                    vms.Add(RegisterContent(new UserProfileViewModel(copiedEntrypoint, _pluginService, _model)));
                }
            }

            // The collection is replaced rather than edited, so the property change notice is what
            // tells bindings to read it again.
            UserProfileViewModels = new ObservableCollection<UserProfileViewModel>(vms);
            OnPropertyChanged(() => UserProfileViewModels);
        }

        public static List<UserProfileEntryPoint> UserProfileEntryPoints(IPluginService pluginService)
        {
            // Starts from the entry points saved in configuration, then adds any user profile
            // entry point from a settings-module plugin that has no equal configured entry.
            var configuredUserProfiles = pluginService.GetConfiguredEntryPoints(false).OfType<UserProfileEntryPoint>();

            var allPoints = new List<UserProfileEntryPoint>(configuredUserProfiles);
            // now get all loaded UserProfileEntryPoints that are not added yet and add them
            foreach (var plugin in pluginService.Plugins.Where(p => p.PluginType == PluginType.SettingsModule))
            {
                foreach (var up in plugin.EntryPoints.OfType<UserProfileEntryPoint>())
                {
                    // A configured entry with no Plugin never counts as a match, so an equal
                    // loaded entry point is still added alongside it.
                    var found = allPoints.Any(p => p.Plugin != null && p.Equals(up));
                    if (!found)
                    {
                        allPoints.Add(up);
                        // Newly found entry points are persisted at once, so the next call finds
                        // them in the configuration.
                        pluginService.SaveConfiguredEntryPoint(up);
                    }
                }
            }

            return allPoints;
        }

        public bool HasReadOnlyProfiles
        {
            // Read-only rows are those whose entry point is orphaned.
            get { return UserProfileViewModels.Any(p => p.IsReadOnly); }
        }

        private UserProfileEntryPoint CopyUserProfileEntryPoint(UserProfileEntryPoint entryPoint)
        {
            var newOne = new UserProfileEntryPoint
            {
                Name = entryPoint.Name,
                DisplayName = entryPoint.DisplayName,
                EntryPointType = entryPoint.EntryPointType,
                FunctionName = entryPoint.FunctionName,
                LinkageInfo = entryPoint.LinkageInfo,
                Plugin = entryPoint.Plugin,
                IsSelected = entryPoint.IsSelected,
                IsOrphaned = entryPoint.IsOrphaned
            };

            foreach (Parameter p in entryPoint.Parameters)
            {
                newOne.Parameters.Add(p.Clone());
            }

            return newOne;
        }

        private void PluginCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
        }

        public ObservableCollection<UserProfileViewModel> UserProfileViewModels { get; set; }

        private UserProfileViewModel _selectedItem;

        public UserProfileViewModel SelectedItem
        {
            get
            {
                if (_selectedItem == null)
                    return null;
                // A read-only row is reported as no selection, even though the field still holds
                // it.
                return !_selectedItem.IsReadOnly ? _selectedItem : null;
            }

            set
            {
                _selectedItem = value;
                OnPropertyChanged(() => SelectedItem);
            }
        }

        public void Update(IEnumerable<UserProfileEntryPoint> allPoints)
        {
            PopulatePluginViewModels(allPoints);
            // The rebuilt list may change which rows are read-only, so this notice is raised as
            // well as the list's own.
            OnPropertyChanged(() => HasReadOnlyProfiles);
        }

        public override void OnValidationIssueSelected(ValidationIssue issue)
        {
            // Runs the selection at application-idle priority, so it happens after pending UI
            // work.
            BeginInvoke(
                   () => SelectRowWithValidationError(issue),
                   System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        private void SelectRowWithValidationError(ValidationIssue issue)
        {
            if (issue.ExtraInfo == null)
                return;

            // Matches the issue's extra info against each row's entry point with Equals; with no
            // match the selection is left unchanged.
            var firstModelBlockVM =
                UserProfileViewModels.FirstOrDefault(v => v.EntryPoint.Equals(issue.ExtraInfo));
            if (firstModelBlockVM != null)
                SelectedItem = firstModelBlockVM;
        }
    }
}
