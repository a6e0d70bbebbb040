/*
 * Shows the plugins that are not built in and lets the user register a plugin from a file path or
 * unregister the selected one. The list is copied from the plugin service once and then kept in
 * step through a collection-changed subscription. Both commands only call the plugin service, so
 * any change to Plugins reaches it through that subscription. Access-denied and invalid-plugin
 * failures are shown through the view service as error messages. The result of a registration is
 * stored in LogEntryItem.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
    public class PluginViewModel : ViewModel
    {
        private LogEntryItem _logEntryItem;
        private ICommand _registerPluginCommand;
        private ICommand _unregisterPluginCommand;
        private Plugin _selectedPlugin;
        private readonly ObservableCollection<Plugin> _plugins;

        public PluginViewModel()
        {
            _plugins = new ObservableCollection<Plugin>();

            // When no plugin service is registered, the list stays empty and no subscription is
            // made, but both commands are still created.
            var pluginService = ServiceDirectory.GetService<IPluginService>();
            if (pluginService != null)
            {
                // copy the plugin service collection into a local one
                foreach (var _plugin in pluginService.Plugins)
                {
                    if (!_plugin.IsBuiltIn)
                    {
                        _plugins.Add(_plugin);
                    }
                }
                RegisterSubscription(new PluginsCollectionChangedSubscription(pluginService, OnPluginCollectionChanged, false));
            }

            RegisterPluginCommand = new RelayCommand(OnRegisterPluginCommandExecute);
            // Unregister can run only while OnCanUnregisterPluginCommandExecute allows it.
            UnregisterPluginCommand = new RelayCommand(OnUnregisterPluginCommandExecute, OnCanUnregisterPluginCommandExecute);
        }

        public ICommand RegisterPluginCommand
        {
            get { return _registerPluginCommand; }
            private set { _registerPluginCommand = value; }
        }

        public ICommand UnregisterPluginCommand
        {
            get { return _unregisterPluginCommand; }
            private set { _unregisterPluginCommand = value; }
        }

        public override string Title
        {
            get { return CoreStrings.Plugins; }
        }

        public Plugin SelectedPlugin
        {
            get { return _selectedPlugin; }
            set
            {
                if (_selectedPlugin != value)
                {
                    _selectedPlugin = value;
                    OnPropertyChanged("SelectedPlugin");
                }
            }
        }

        public ObservableCollection<Plugin> Plugins
        {
            get { return _plugins; }
        }

        public LogEntryItem LogEntryItem
        {
            get { return _logEntryItem; }
            set
            {
                _logEntryItem = value;
                // Raises the change on every set, even when the same entry is assigned again.
                OnPropertyChanged(() => LogEntryItem);
            }
        }

        private void OnRegisterPluginCommandExecute(object assemblyPath)
        {
            // The command parameter is taken as a path through ToString. A blank path or one
            // naming no existing file ends the command without any message.
            var path = assemblyPath == null ? null : assemblyPath.ToString();
            if (string.IsNullOrWhiteSpace(path) || !File.Exists(path))
                return;

            var pluginService = ServiceDirectory.GetService<IPluginService>();
            if (pluginService != null)
            {
                try
                {
                    // The entry returned by the service is shown through LogEntryItem.
                    LogEntryItem = pluginService.RegisterPlugin(path, true);
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    var vs = ServiceDirectory.GetService<IViewService>();
                    if (vs != null)
                        vs.Error(CoreStrings.PluginRegister, ex.Message + @"." + CoreStrings.Plugin_AdministratorAccessRequired, null);
                }
                catch (InvalidPluginException ex)
                {
                    var vs = ServiceDirectory.GetService<IViewService>();
                    if (vs != null)
                        vs.Error(CoreStrings.PluginRegister, ex.Message, null);
                }
            }
        }

        private bool OnCanUnregisterPluginCommandExecute(object obj)
        {
            // Disallows unregistering when nothing is selected or the selection is built in.
            return SelectedPlugin != null && !SelectedPlugin.IsBuiltIn;
        }

        private void OnUnregisterPluginCommandExecute(object obj)
        {
            // Resets LogEntryItem to a Start-severity entry before any check, so it changes even
            // when no plugin is selected.
            LogEntryItem = new LogEntryItem() { Severity = TraceEventType.Start };
            if (SelectedPlugin != null)
            {
                var pluginService = ServiceDirectory.GetService<IPluginService>();
                if (pluginService != null)
                {
                    try
                    {
                        // The local list is not edited here; the plugin leaves Plugins only if the
                        // service raises a Remove notification.
                        pluginService.UnregisterPlugin(SelectedPlugin);
                    }
                    catch (System.UnauthorizedAccessException ex)
                    {
                        var vs = ServiceDirectory.GetService<IViewService>();
                        if (vs != null)
                            vs.Error(CoreStrings.PluginRegister, ex.Message + @"." + CoreStrings.Plugin_AdministratorAccessRequired, null);
                    }
                }
            }
        }

        private void OnPluginCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove notifications are mirrored, and only items that are Plugin
            // instances. Every other action leaves the local list unchanged.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var _plugin in e.NewItems)
                {
                    if (_plugin is Plugin)
                    {
                        _plugins.Add(_plugin as Plugin);
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var _plugin in e.OldItems)
                {
                    if (_plugin is Plugin)
                    {
                        _plugins.Remove(_plugin as Plugin);
                    }
                }
            }
        }
    }
}
