/*
 * Builds and maintains a ribbon's tabs, contextual tab groups, groups, backstage entries and
 * quick-access buttons from registered definition objects, and applies changes in batches.
 * Register and UnRegister calls only record each definition in a pending map (true to add, false
 * to remove). Update later walks that map in a fixed order, creates or removes the matching
 * controls inside begin/end scopes, and then clears the map. Contextual tab groups are keyed by
 * view type: when the view service reports an active view, ShowContextTab activates that view's
 * group and picks a selected tab, and if the group does not exist yet it stores a
 * PendingTabSelectionInfo that Update, Tab_Loaded and ContextTabGroup_Loaded consume later.
 * State-service workspace topics switch group enablement and show or hide elements whose
 * definitions support only some workspace types, and plugin collection changes add or remove
 * user-equipment gallery items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Subjects;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Workspace;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Converters;
using Velroren.Production.Engineering.UI.Primitives;
using Button = ActiproSoftware.Windows.Controls.Ribbon.Controls.Button;
using StackPanel = ActiproSoftware.Windows.Controls.Ribbon.Controls.StackPanel;
using TextBox = ActiproSoftware.Windows.Controls.Ribbon.Controls.TextBox;

namespace Velroren.Production.Engineering.UI.Ribbon
{
    using Tab = ActiproSoftware.Windows.Controls.Ribbon.Controls.Tab;
    using Grid = System.Windows.Controls.Grid;
    public class RibbonService : IRibbonService, IDisposable
    {
        /// <summary>
        /// Index selected in the backstage whenever it is opened through IsBackstageOpen, opened by
        /// the user (Ribbon_IsApplicationMenuOpenChanged) or given a new backstage tab.
        /// </summary>
        private const int NewTabIndex = 5;
        private readonly IStateService _stateService;
        private readonly IPluginService _pluginService;
        private readonly IViewService _viewService;
        private readonly ViewModel _viewModel;
        private readonly WellKnownButtonCache _wellKnownElementCacheButton;
        private readonly WellKnownElementCacheTabGroup _wellKnownElementCacheTabGroup;
        private readonly WellKnownElementCacheTab _wellKnownElementCacheTab;
        private readonly WellKnownElementCacheGallery _wellKnownElementCacheGallery;
        /// <summary>
        /// Maps a view type to its contextual tab group and a list of group definitions to collapse
        /// while that view is active. ShowContextTab reads it, ProcessContextTab fills it with a
        /// null exclusion list, and context-tab removal in Update deletes the entry.
        /// </summary>
        private readonly Dictionary<Type, Tuple<ContextualTabGroup, IEnumerable<TabGroupDefinition>>> _viewContextTabMappings = new Dictionary<Type, Tuple<ContextualTabGroup, IEnumerable<TabGroupDefinition>>>();
        /// <summary>
        /// Registered backstage buttons and tabs. GetIndexOfBackstageButton and
        /// GetBackstageButtonByLabel search it by label, and the controls built from these
        /// definitions carry them in Tag for reference lookups.
        /// </summary>
        private readonly HashSet<ElementDefinition> _backstageDefinitions = new HashSet<ElementDefinition>();
        private readonly HashSet<TabDefinition> _tabDefinitions = new HashSet<TabDefinition>();
        /// <summary>
        /// Definitions (groups and elements) whose SupportsAllWorkspaceTypes is false.
        /// UpdateWorkspaceDependentDefinitions re-evaluates their IsVisible against the current
        /// workspace type; tab removal in Update takes a tab and its groups back out.
        /// </summary>
        private readonly HashSet<ElementDefinition> _workspaceTypeDependentElementDefinitions = new HashSet<ElementDefinition>();
        private readonly HashSet<ContextTabDefinition> _contextTabDefinitions = new HashSet<ContextTabDefinition>();
        /// <summary>
        /// Pending changes keyed by definition: true means the definition must be added to the
        /// ribbon, false that its controls must be removed. Only the last write per definition
        /// counts, so registering and then unregistering before Update leaves a single removal
        /// entry. Update clears the whole map when it finishes a batch.
        /// </summary>
        private readonly Dictionary<ElementDefinition, bool> _pendingRegistrationUpdates = new Dictionary<ElementDefinition, bool>();
        /// <summary>
        /// Groups whose visibility changed while Update was running; InvalidateGroupVariants queues
        /// them here and Update invalidates their variants once it is done.
        /// </summary>
        private readonly HashSet<Group> _pendingGroupVariantUpdates = new HashSet<Group>();
        private PipesimRibbon _ribbon;
        private ISubscription _stateServiceSubscription;
        /// <summary>
        /// Records, per group definition, the first tab and group control created for it.
        /// UpdateWorkspaceDependentDefinitions uses the keys to find which group holds an element,
        /// and Dispose detaches the visibility handler from these groups.
        /// </summary>
        private readonly Dictionary<TabGroupDefinition, Tuple<Tab, Group>> _groups = new Dictionary<TabGroupDefinition, Tuple<Tab, Group>>();
        /// <summary>
        /// Item source installed on the user-equipment gallery; adding or removing items here
        /// changes what the gallery shows.
        /// </summary>
        private readonly ObservableCollection<SynchronizedGalleryItem> _userEquipment = new ObservableCollection<SynchronizedGalleryItem>();
        /// <summary>
        /// Links each surface entry point to the gallery item built for it, so removing a plugin
        /// can find and drop exactly those items.
        /// </summary>
        private readonly Dictionary<UserEquipmentEntryPoint, SynchronizedGalleryItem> _userEquipmentLookup = new Dictionary<UserEquipmentEntryPoint, SynchronizedGalleryItem>();
        /// <summary>
        /// Tab selection to apply once the needed tab or contextual group exists or has loaded.
        /// Null means nothing is pending.
        /// </summary>
        private PendingTabSelectionInfo _pendingTabSelection;
        /// <summary>
        /// Set while ShowContextTab runs; it blocks re-entry into ShowContextTab and makes Update
        /// return at once, so the Update call at the end of ShowContextTab runs only after the flag
        /// is cleared.
        /// </summary>
        private bool _performingShowContextTab;
        /// <summary>
        /// Quick-access buttons created from backstage definitions, in the order they were added.
        /// SetQuickToolbarMenuButtonVisibility rebuilds the common quick-access items from this
        /// list.
        /// </summary>
        private readonly List<Button> _toolbarButtons = new List<Button>();
        /// <summary>
        /// Immutable record of a deferred selection: the view type whose contextual group should be
        /// shown, the label of the tab to select, and whether the first contextual tab should win
        /// over that label.
        /// </summary>
        private class PendingTabSelectionInfo
        {
            public PendingTabSelectionInfo(Type contextViewType, string selectTabName, bool selectFirstTabInContextTabGroup)
            {
                ContextTabGroupViewType = contextViewType;
                SelectedTabName = selectTabName;
                SelectFirstTabIfIsContextTabGroup = selectFirstTabInContextTabGroup;
            }

            public Type ContextTabGroupViewType { get; private set; }
            public string SelectedTabName { get; private set; }
            public bool SelectFirstTabIfIsContextTabGroup { get; private set; }
        }
        /// <summary>
        /// Resolves every service from ServiceDirectory and has no view model, so it subscribes to
        /// active-view changes but never disposes itself on a view-model request.
        /// </summary>
        public RibbonService()
            : this(ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IPluginService>(), ServiceDirectory.GetService<IViewService>(), null)
        {
        }
        /// <summary>
        /// Passes no view service, so contextual tabs are never shown from active-view changes; the
        /// view model's dispose request triggers Dispose.
        /// </summary>
        public RibbonService(ViewModel viewModel)
            : this(ServiceDirectory.GetService<IStateService>(), ServiceDirectory.GetService<IPluginService>(), null, viewModel)
        {
        }
        /// <summary>
        /// The state and plugin services are required; the view service and view model are optional
        /// and only subscribed to when given.
        /// </summary>
        public RibbonService(IStateService stateService, IPluginService pluginService, IViewService viewService, ViewModel viewModel)
        {
            if (stateService == null) throw new ArgumentNullException("stateService");
            if (pluginService == null) throw new ArgumentNullException("pluginService");

            _viewService = viewService;
            if (_viewService != null)
            {
                _viewService.ActiveViewChanged +=ViewService_ActiveViewChanged;
            }
            _viewModel = viewModel;
            if (_viewModel != null)
            {
                _viewModel.DisposeNotificationRequest += ViewModel_DisposeNotificationRequest;
            }
            _stateService = stateService;
            // Subscribes at once so workspace topics are handled even before InitRibbon and
            // Update; RegisterListeners later replaces this subscription.
            _stateServiceSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(stateService, StateService_StateChanged);
            _wellKnownElementCacheButton = new WellKnownButtonCache();
            _wellKnownElementCacheGallery = new WellKnownElementCacheGallery();
            // The tab-group cache is built from the button and gallery caches, and the tab cache
            // below from the tab-group cache, so these must be created in this order.
            _wellKnownElementCacheTabGroup = new WellKnownElementCacheTabGroup(_wellKnownElementCacheButton, _wellKnownElementCacheGallery);
            _pluginService = pluginService;
            _pluginService.PluginsCollectionChanged += Pluginservice_PluginsCollectionChanged;
            // Installs the source before plugins are added, so the user-equipment gallery reflects
            // every item added from now on.
            GetElement(WellKnownGallery.UserEquipment).InstallSource(_userEquipment);
            AddPluginsToUserEquipmentGallery(_pluginService.GetPlugins(PluginType.UserEquipment));
            _wellKnownElementCacheTab = new WellKnownElementCacheTab(_wellKnownElementCacheTabGroup);
        }
        /// <summary>
        /// Returns the backstage item index for a label. A backstage tab is matched through the
        /// label of the definition in its Tag; otherwise a registered button definition with that
        /// label is found and the button control whose Tag is that same definition object is
        /// located. An empty label or no match returns 0.
        /// </summary>
        public int GetIndexOfBackstageButton(string label)
        {
            if (string.IsNullOrEmpty(label))
                return 0;

            // Reads the ribbon without a null check, so InitRibbon must have run first.
            Backstage backstage = (Backstage)_ribbon.ApplicationMenu;

            BackstageTab backstageTab = backstage.Items
                                                 .OfType<BackstageTab>()
                                                 .FirstOrDefault(b =>
                                                 {
                                                     var def = b.Tag as ElementDefinition;
                                                     return def != null && label.Equals(def.Label);
                                                 });

            if (backstageTab != null)
            {
                var tabIndex = backstage.Items.IndexOf(backstageTab);
                return tabIndex;
            }

            var backstageButton = _backstageDefinitions
                .OfType<BackstageButtonDefinition>()
                .FirstOrDefault(b => label.Equals(b.Label));

            if (backstageButton != null)
            {
                // Reference comparison on Tag links the control to the exact definition instance
                // registered, not to an equal one.
                var buttonIndex = backstage.Items.IndexOf(backstage.Items.OfType<Button>().FirstOrDefault(b => ReferenceEquals(b.Tag, backstageButton)));
                return buttonIndex;
            }

            return 0;
        }
        public bool IsUpdated { get; private set; }
        /// <summary>
        /// Reading reports whether the application menu is open. Setting true opens the menu,
        /// selects the item at NewTabIndex and makes the backstage visible and scrolled into view;
        /// setting false only closes the menu.
        /// </summary>
        public bool IsBackstageOpen
        {
            get
            {
                return _ribbon.IsApplicationMenuOpen;
            }
            set
            {
                _ribbon.IsApplicationMenuOpen = value;
                if (value)
                {
                    var backstage = (Backstage)_ribbon.ApplicationMenu;
                    backstage.SelectedIndex = NewTabIndex;
                    backstage.Visibility = Visibility.Visible;
                    backstage.BringIntoView();
                }
            }
        }
        /// <summary>
        /// Does nothing until InitRibbon has supplied the ribbon.
        /// </summary>
        public void SetRibbonLookAndFeel()
        {
            if (_ribbon != null)
            {
                _ribbon.SetQuickAccessSize();
                _ribbon.SetBackstageButtonsLabelWrapping();
            }
        }
        /// <summary>
        /// Stores the ribbon control, which must be the concrete ribbon type or the cast throws,
        /// and labels the application button with the upper-cased workspace string.
        /// </summary>
        public void InitRibbon(UIElement ribbon)
        {
            _ribbon = (PipesimRibbon)ribbon;
            _ribbon.ApplicationButtonLabel = CoreStrings.Workspace.ToUpperInvariant();
        }
        /// <summary>
        /// Registering a definition already in the set does nothing; otherwise the addition waits
        /// in the pending map until Update.
        /// </summary>
        public void Register(BackstageButtonDefinition backstageButtonDefinition)
        {
            if (!_backstageDefinitions.Contains(backstageButtonDefinition))
            {
                _backstageDefinitions.Add(backstageButtonDefinition);
                _pendingRegistrationUpdates[backstageButtonDefinition] = true;
            }
        }
        public void Register(BackstageTabDefinition backstageTabDefinition)
        {
            if (!_backstageDefinitions.Contains(backstageTabDefinition))
            {
                _backstageDefinitions.Add(backstageTabDefinition);
                _pendingRegistrationUpdates[backstageTabDefinition] = true;
            }
        }
        /// <summary>
        /// Only one contextual tab definition may exist per view type. Every registered definition
        /// with the same ViewType is queued for removal first; re-registering the same instance
        /// therefore removes it, then re-adds it, and the later true overwrites the false in the
        /// pending map, so the net entry is an addition.
        /// </summary>
        public void Register(ContextTabDefinition contextTabDefinition)
        {
            foreach (var item in _contextTabDefinitions.Where(item => contextTabDefinition.ViewType == item.ViewType).ToArray())
            {
                _contextTabDefinitions.Remove(item);
                _pendingRegistrationUpdates[item] = false;
            }
            if (!_contextTabDefinitions.Contains(contextTabDefinition))
            {
                _contextTabDefinitions.Add(contextTabDefinition);
                _pendingRegistrationUpdates[contextTabDefinition] = true;
            }
        }
        public void Register(TabDefinition tabDefinition)
        {
            if (!_tabDefinitions.Contains(tabDefinition))
            {
                _tabDefinitions.Add(tabDefinition);
                _pendingRegistrationUpdates[tabDefinition] = true;
            }
        }
        /// <summary>
        /// Null or unknown definitions are ignored; a known one is removed now and its controls are
        /// removed on the next Update.
        /// </summary>
        public void UnRegister(TabDefinition tabDefinition)
        {
            if (tabDefinition == null) return;

            if (_tabDefinitions.Contains(tabDefinition))
            {
                _tabDefinitions.Remove(tabDefinition);
                _pendingRegistrationUpdates[tabDefinition] = false;
            }
        }
        public void UnRegister(ContextTabDefinition contextTabDefinition)
        {
            if (contextTabDefinition == null) return;

            if (_contextTabDefinitions.Contains(contextTabDefinition))
            {
                _contextTabDefinitions.Remove(contextTabDefinition);
                _pendingRegistrationUpdates[contextTabDefinition] = false;
            }
        }
        public void UnRegister(BackstageButtonDefinition btnDefinition)
        {
            if(btnDefinition == null)return;

            if(_backstageDefinitions.Contains(btnDefinition))
            {
                _backstageDefinitions.Remove(btnDefinition);
                _pendingRegistrationUpdates[btnDefinition] = false;
            }
        }
        /// <summary>
        /// Returns the registered contextual tab definition whose ViewType is exactly TView, or
        /// null if none matches.
        /// </summary>
        public ContextTabDefinition GetContextTab<TView>()
        {
            return _contextTabDefinitions.FirstOrDefault(item => item.ViewType == typeof(TView));
        }
        /// <summary>
        /// Finds the existing contextual group for TView without creating it, then the tab in it
        /// whose label equals the enum name ignoring case (tab labels are upper-cased, so the
        /// case-insensitive match is needed). Returns false when the group, tab or ribbon is
        /// missing, true when the tab is or becomes selected.
        /// </summary>
        public bool ActivateTab<TView>(WellKnownTab tab)
        {
            ContextTabDefinition contextTab = GetContextTab<TView>();

            ContextualTabGroup item = ProcessContextTab(contextTab, false);

            if (item == null) return false;

            Tab tabItem = item.Items.OfType<Tab>().FirstOrDefault(candidate => candidate.Label.Equals(tab.ToString(), StringComparison.CurrentCultureIgnoreCase));

            if (tabItem == null || _ribbon == null) return false;

            if (_ribbon.SelectedTab == tabItem) return true;

            // The old tab is deselected and SelectedTab cleared before the new assignment so both
            // tabs' IsSelected flags end up consistent.
            if (_ribbon.SelectedTab != null)
            {
                _ribbon.SelectedTab.IsSelected = false;
                _ribbon.SelectedTab = null;
            }

            _ribbon.SelectedTab = tabItem;
            _ribbon.SelectedTab.IsSelected = true;
          
            return true;
        }
        /// <summary>
        /// Applies every pending registration change to the ribbon, then restores listeners,
        /// enablement and tab selection. activateContextTab asks for the first tab of an active
        /// contextual group to be selected afterwards. Exceptions are logged and swallowed, and the
        /// finally block always marks the service updated and runs SetupContextTabState, even after
        /// an early return.
        /// </summary>
        public void Update(bool activateContextTab = false)
        {
            try
            {
                // While false, group visibility changes are queued in _pendingGroupVariantUpdates
                // instead of invalidating variants during the rebuild.
                IsUpdated = false;
                if (_ribbon != null)
                {
                    if (_performingShowContextTab) return;

                    if (!_pendingRegistrationUpdates.Any()) return;

                    // Remembers the selected tab label (or the pending one) so selection can be
                    // restored once tabs are rebuilt.
                    var selectedTabLabel = _ribbon.SelectedTab == null ? null : _ribbon.SelectedTab.Label;

                    if (_pendingTabSelection != null && !string.IsNullOrWhiteSpace(_pendingTabSelection.SelectedTabName))
                    {
                        selectedTabLabel = _pendingTabSelection.SelectedTabName;
                    }

                    // Drops the state subscription during the rebuild; RegisterListeners recreates
                    // it after the batch.
                    UnregisterListeners();

                    // Each token pairs a begin call with an end call. Activate is called just
                    // before a change to that part of the ribbon, and leaving the using block
                    // pairs it with the end call, so the ribbon, backstage, tab collection and
                    // contextual group collection are only put into init or update mode when
                    // something in them changes.
                    using (var ribbonInitToken = new DisposableToken(() => _ribbon.BeginInit(), () => _ribbon.EndInit(), false))
                    {
                        using (var backstageInitToken = new DisposableToken(() => _ribbon.ApplicationMenu.BeginInit(), () => _ribbon.ApplicationMenu.EndInit(), false))
                        {
                            using (var tabsUpdateToken = new DisposableToken(() => _ribbon.Tabs.BeginUpdate(), () => _ribbon.Tabs.EndUpdate(), false))
                            {
                                using (var contextTabGroupsUpdateToken = new DisposableToken(() => _ribbon.ContextualTabGroups.BeginUpdate(), () => _ribbon.ContextualTabGroups.EndUpdate(), false))
                                {
                                    // Set up to clear the pending map when this block is left, so
                                    // the map is emptied after all changes below are applied, even
                                    // if one of them throws.
                                    using (new DisposableToken(() => _pendingRegistrationUpdates.Clear()))
                                    {
                                        ribbonInitToken.Activate();
                                        // The selection and menu handlers are detached while
                                        // controls are added and removed, and reattached after the
                                        // block.
                                        _ribbon.IsApplicationMenuOpenChanged -= Ribbon_IsApplicationMenuOpenChanged;
                                        _ribbon.SelectedTabChanged -= Ribbon_SelectedTabChanged;
                                        _ribbon.ClearValue(FrameworkElement.WidthProperty);
                                        var backstage = (Backstage)_ribbon.ApplicationMenu;

                                        // Removals are handled before additions, so a definition
                                        // removed and another added with the same name does not
                                        // leave the new control removed.
                                        var backstageTabsToRemove = _pendingRegistrationUpdates.Where(item => item.Key is BackstageTabDefinition && !item.Value).Select(item => item.Key).OfType<BackstageTabDefinition>().ToArray();

                                        foreach (var backStageTabDefinition in backstageTabsToRemove)
                                        {
                                            var tab = backstage.Items.OfType<BackstageTabDefinition>().FirstOrDefault(item => item.Name == backStageTabDefinition.Name);
                                            if (tab != null)
                                            {
                                                backstageInitToken.Activate();
                                                backstage.Items.Remove(tab);
                                            }
                                        }

                                        var backstageButtonToRemove = _pendingRegistrationUpdates.Where(item => item.Key is BackstageButtonDefinition && !item.Value).Select(item => item.Key).OfType<BackstageButtonDefinition>().ToArray();

                                        foreach (var backStageButtonDefinition in backstageButtonToRemove)
                                        {
                                            // A button is matched first by control Name and then
                                            // by Label, because the buttons built in
                                            // ProcessBackStageElement set Label but not Name.
                                            List<Button> allBackstageButtons = backstage.Items.OfType<Button>().ToList();

                                            var button = allBackstageButtons.FirstOrDefault(item => item.Name == backStageButtonDefinition.Name);
                                            if (button == null)
                                            {
                                                button = allBackstageButtons.FirstOrDefault(item => item.Label == backStageButtonDefinition.Label);
                                            }

                                            if (button != null)
                                            {
                                                backstageInitToken.Activate();
                                                backstage.Items.Remove(button);
                                            }

                                            // A removed backstage button also loses its
                                            // quick-access copy, found by label, from both
                                            // quick-access collections and from _toolbarButtons.
                                            Button buttonInQack = _ribbon.QuickAccessToolBarItems.OfType<Button>().FirstOrDefault(item => item.Label == backStageButtonDefinition.Label);
                                            if (buttonInQack != null)
                                            {
                                                _ribbon.QuickAccessToolBarItems.Remove(buttonInQack);
                                                _ribbon.QuickAccessToolBarCommonItems.Remove(buttonInQack);
                                                _toolbarButtons.Remove(buttonInQack);
                                            }
                                        }

                                        // Backstage additions are built in pending-map order; each
                                        // backstage tab added moves the selection to NewTabIndex.
                                        var elementsToAdd = _pendingRegistrationUpdates.Where(item => (item.Key is BackstageTabDefinition || item.Key is BackstageButtonDefinition) && item.Value).Select(item => item.Key).ToArray();

                                        foreach (var elementDefinition in elementsToAdd)
                                        {
                                            backstageInitToken.Activate();
                                            ProcessBackStageElement(backstage, elementDefinition);
                                        }

                                        // Removing a main tab also removes the tab and its group
                                        // definitions from the workspace-dependent set, so later
                                        // workspace changes no longer touch them.
                                        var tabsToRemove = _pendingRegistrationUpdates.Where(item => item.Key is TabDefinition && !item.Value).Select(item => item.Key).OfType<TabDefinition>().ToArray();
                                        foreach (var tabDefinition in tabsToRemove)
                                        {
                                            var tab = _ribbon.Tabs.FirstOrDefault(item => item.Name == tabDefinition.Name);
                                            if (tab != null)
                                            {
                                                tabsUpdateToken.Activate();
                                                _ribbon.Tabs.Remove(tab);
                                            }

                                            //remove in workspace dependent definitions
                                            if (_workspaceTypeDependentElementDefinitions.Contains(tabDefinition))
                                                _workspaceTypeDependentElementDefinitions.Remove(tabDefinition);

                                            foreach (TabGroupDefinition groupDefinition in tabDefinition.Groups)
                                                if (_workspaceTypeDependentElementDefinitions.Contains(groupDefinition)) 
                                                    _workspaceTypeDependentElementDefinitions.Remove(groupDefinition);
                                        }

                                        // ProcessTab with a null contextual group adds or reuses a
                                        // main tab and fills its groups.
                                        var tabsToAdd = _pendingRegistrationUpdates.Where(item => item.Key is TabDefinition && item.Value).Select(item => item.Key).OfType<TabDefinition>().ToArray();
                                        foreach (var tabDefinition in tabsToAdd)
                                        {
                                            tabsUpdateToken.Activate();
                                            ProcessTab(tabDefinition, null);
                                        }

                                        var contextTabsToRemove = _pendingRegistrationUpdates.Where(item => item.Key is ContextTabDefinition && !item.Value).Select(item => item.Key).OfType<ContextTabDefinition>().ToArray();
                                        // Starts from any view type already pending so a deferred
                                        // contextual selection survives this rebuild.
                                        Type contextTabViewType = _pendingTabSelection != null ? _pendingTabSelection.ContextTabGroupViewType : null;
                                        foreach (var contextTabDefinition in contextTabsToRemove)
                                        {
                                            // Looks up the existing contextual group by the
                                            // definition's name without creating one.
                                            ContextualTabGroup contextualTabGroup = ProcessContextTab(contextTabDefinition, false);
                                            if (contextualTabGroup != null)
                                            {
                                                contextTabGroupsUpdateToken.Activate();
                                                contextualTabGroup.Loaded -= ContextTabGroup_Loaded;
                                                // If the group being removed is currently active and
                                                // no view type is pending yet, its view type is kept
                                                // so the replacement group for the same view can be
                                                // shown again after it loads.
                                                contextTabViewType = contextTabViewType == null && contextualTabGroup.IsActive ? contextTabDefinition.ViewType : contextTabViewType;
                                                contextualTabGroup.Items.Clear();
                                                _ribbon.ContextualTabGroups.Remove(contextualTabGroup);
                                                if (_viewContextTabMappings.ContainsKey(contextTabDefinition.ViewType))
                                                {
                                                    _viewContextTabMappings.Remove(contextTabDefinition.ViewType);
                                                }
                                            }
                                        }

                                        var contextTabsToAdd = _pendingRegistrationUpdates.Where(item => item.Key is ContextTabDefinition && item.Value).Select(item => item.Key).OfType<ContextTabDefinition>().ToArray();
                                        foreach (var contextTabDefinition in contextTabsToAdd)
                                        {
                                            // Creates the contextual group if its view type has
                                            // none yet, then builds each of its tabs inside it;
                                            // those tabs start collapsed until ShowContextTab
                                            // shows them.
                                            ContextualTabGroup contextualTabGroup = ProcessContextTab(contextTabDefinition, true);
                                            foreach (var tabDefinition in contextTabDefinition.Tabs)
                                            {
                                                contextTabGroupsUpdateToken.Activate();
                                                ProcessTab(tabDefinition, contextualTabGroup);
                                            }
                                        }

                                        // Stores the selection to restore: the view type from
                                        // above, the remembered tab label, and the existing
                                        // first-contextual-tab flag if one was pending, else
                                        // activateContextTab.
                                        _pendingTabSelection = new PendingTabSelectionInfo(contextTabViewType, selectedTabLabel, _pendingTabSelection == null ? activateContextTab : _pendingTabSelection.SelectFirstTabIfIsContextTabGroup);
                                    }
                                }
                            }
                        }
                    }
                    _ribbon.IsApplicationMenuOpenChanged += Ribbon_IsApplicationMenuOpenChanged;
                    _ribbon.SelectedTabChanged += Ribbon_SelectedTabChanged;
                    RegisterListeners();
                    // Main-tab groups are enabled only when a current workspace exists, so freshly
                    // built groups follow the workspace state.
                    SetTabEnablement(ProductionWorkspace.CurrentWorkspace);
                }
                // Groups queued during the rebuild get their variants invalidated now. The early
                // returns above leave this step out, so their queued groups wait for a later
                // Update call.
                var unvalidatedGroups = _pendingGroupVariantUpdates.ToArray();
                _pendingGroupVariantUpdates.Clear();
                foreach (var group in unvalidatedGroups)
                {
                    group.InvalidateVariants();
                }
            }
            catch (Exception exception)
            {
                // Only the exception message is logged; the ribbon may be left part-way through
                // the batch, while the pending map is still cleared by its token.
                NuLogger.Debug("failed to update ribbon service" + exception.Message);
            }
            finally
            {
                IsUpdated = true;
                // Runs on every exit path, including the early returns, so a requested context-tab
                // activation is either applied or recorded as pending.
                SetupContextTabState(activateContextTab);
            }
        }
        public ButtonDefinition GetElement(WellKnownButton wellKnownButton)
        {
            return _wellKnownElementCacheButton.GetElement(wellKnownButton);
        }
        public TabGroupDefinition GetElement(WellKnownTabGroup wellKnownTabGroup)
        {
            return _wellKnownElementCacheTabGroup.GetElement(wellKnownTabGroup);
        }
        public TabDefinition GetElement(WellKnownTab wellKnownTab)
        {
            return _wellKnownElementCacheTab.GetElement(wellKnownTab);
        }
        public SynchronizedGalleryDefinition GetElement(WellKnownGallery wellKnownGallery)
        {
            return _wellKnownElementCacheGallery.GetElement(wellKnownGallery);
        }
        /// <summary>
        /// Shows or collapses, per label, the backstage button and its quick-access button, then
        /// rebuilds the common quick-access items. Labels with no registered backstage button are
        /// ignored. Buttons from _toolbarButtons absent from the map stay visible.
        /// </summary>
        public void SetBackstageButtonVisibility(Dictionary<string, bool> buttonVisibilityMap)
        {
            var backstageButtonVisibilityMap = new Dictionary<Button, bool>();
            foreach (var kvp in buttonVisibilityMap)
            {
                var bkElement = this.GetBackstageMenuButton(kvp.Key);
                if (bkElement != null)
                    bkElement.Visibility = kvp.Value ? Visibility.Visible : Visibility.Collapsed;

                var tbElement = this.GetQuickToolbarButton(kvp.Key);
                if (tbElement != null)
                    tbElement.Visibility = kvp.Value ? Visibility.Visible : Visibility.Collapsed;

                // Collects the tracked quick-access button with this exact label so its visibility
                // also decides whether it appears among the common items.
                var btn = _toolbarButtons.FirstOrDefault(t => t.Label.Equals(kvp.Key));
                if (btn != null)
                    backstageButtonVisibilityMap[btn] = kvp.Value;
            }
            SetQuickToolbarMenuButtonVisibility(backstageButtonVisibilityMap);
        }
        /// <summary>
        /// Resolves the label to a registered definition and returns the backstage button whose Tag
        /// is that same definition, or null.
        /// </summary>
        private Button GetBackstageMenuButton(string buttonLabel)
        {
            var btn = GetBackstageButtonByLabel(buttonLabel);
            if (btn == null)
                return null;

            var backstage = (Backstage)_ribbon.ApplicationMenu;

            var button = backstage.Items
                .OfType<Button>()
                .FirstOrDefault(b => ReferenceEquals(b.Tag, btn));

            return button;
        }
        /// <summary>
        /// Same lookup as GetBackstageMenuButton but over the quick-access toolbar items.
        /// </summary>
        private Button GetQuickToolbarButton(string buttonLabel)
        {
            var btn = GetBackstageButtonByLabel(buttonLabel);
            if (btn == null)
                return null;

            var button = _ribbon.QuickAccessToolBarItems
                .OfType<Button>()
                .FirstOrDefault(b => ReferenceEquals(b.Tag, btn));

            return button;
        }
        /// <summary>
        /// Removes every tracked button from the common items, then walks them in reverse,
        /// inserting each visible one at index 0, so visible buttons end up at the front in their
        /// original order. Example: tracked [A, B, C] with B hidden gives reversed C, A; inserting
        /// C then A at 0 yields [A, C, ...].
        /// </summary>
        private void SetQuickToolbarMenuButtonVisibility(Dictionary<Button, bool> visibilityMap)
        {
            var buttons = _toolbarButtons.ToList();
            foreach (Button item in buttons)
                _ribbon.QuickAccessToolBarCommonItems.Remove(item);

            buttons.Reverse();
            foreach (Button item in buttons)
            {
                bool visible = true;

                if (visibilityMap.ContainsKey(item))
                    visible = visibilityMap[item];

                if (visible)
                    _ribbon.QuickAccessToolBarCommonItems.Insert(0, item);
            }
        }
        /// <summary>
        /// Detaches from the view model, view service, state service and plugin service and
        /// disposes the element caches. Group visibility handlers are detached only when a view
        /// model was given.
        /// </summary>
        public void Dispose()
        {
            if (_viewModel != null)
            {
                _viewModel.DisposeNotificationRequest -= ViewModel_DisposeNotificationRequest;
                _groups.Values.ToList().ForEach(i => i.Item2.IsVisibleChanged -= InvalidateGroupVariants);
            }
            if (_viewService != null)
            {
                _viewService.ActiveViewChanged -= ViewService_ActiveViewChanged;
            }
            UnregisterListeners();
            _wellKnownElementCacheButton.Dispose();
            _wellKnownElementCacheTabGroup.Dispose();
            _wellKnownElementCacheTab.Dispose();
            _wellKnownElementCacheGallery.Dispose();
            _pluginService.PluginsCollectionChanged -= Pluginservice_PluginsCollectionChanged;
        }
        /// <summary>
        /// Label comparison is exact and ordinal; the first registered button definition with that
        /// label wins.
        /// </summary>
        private BackstageButtonDefinition GetBackstageButtonByLabel(string label)
        {
            var btn = _backstageDefinitions
                .OfType<BackstageButtonDefinition>()
                .FirstOrDefault(b => b.Label.Equals(label));

            return btn;
        }
        /// <summary>
        /// Chooses how a stack panel resizes its items from the sizes of the button definitions in
        /// it: any large button gives All, otherwise any medium button gives
        /// LargeThenSmallWhenMedium, otherwise MediumThenSmallWhenSmall. The scan stops early once
        /// both large and medium have been seen. A null panel is left alone.
        /// </summary>
        private static void CalculateItemVariantLayout(StackPanel layout, bool onlyOneItem)
        {
            bool haveLargeIconButtons = false;
            bool haveMediumIconButtons = false;

            if (layout != null)
            {
                foreach (FrameworkElement frameworkElement in layout.Children)
                {
                    var definition = frameworkElement.DataContext as ButtonDefinition;
                    if (definition != null)
                    {
                        // Passes a predicate returning onlyOneItem and ButtonSize.Large to the
                        // definition before its Size is read, so the size checks below see any
                        // override it makes.
                        definition.OverrideSizeIfNecessary(() => onlyOneItem, ButtonSize.Large);

                        if (definition.Size == ButtonSize.Large)
                        {
                            haveLargeIconButtons = true;
                        }
                        if (definition.Size == ButtonSize.Medium)
                        {
                            haveMediumIconButtons = true;
                        }
                    }
                    if (haveLargeIconButtons && haveMediumIconButtons)
                    {
                        break;
                    }
                }
                if (haveLargeIconButtons)
                {
                    layout.ItemVariantBehavior = StackPanelItemVariantBehavior.All;
                }
                else if (haveMediumIconButtons)
                {
                    // in medium sized (text icon) we don't want the text to be shown
                    layout.ItemVariantBehavior = StackPanelItemVariantBehavior.LargeThenSmallWhenMedium;
                }
                else
                {
                    layout.ItemVariantBehavior = StackPanelItemVariantBehavior.MediumThenSmallWhenSmall;
                }
            }
        }
        /// <summary>
        /// With activation requested and an active contextual group that has items, selects its
        /// first tab unless a contextual tab is already selected. Without such a group, it records
        /// a pending selection asking for the first contextual tab, but only if nothing else is
        /// pending, so ShowContextTab applies it once the group appears.
        /// </summary>
        private void SetupContextTabState(bool activateContextTab)
        {
            if (!activateContextTab)
                return;

            var activeTabGroup = _ribbon == null ? null : _ribbon.ContextualTabGroups.FirstOrDefault(item => item.IsActive);
            if (activeTabGroup != null && activeTabGroup.HasItems)
            {
                var tab = activeTabGroup.Items[0] as Tab;
                if (_ribbon.SelectedTab == null || !_ribbon.SelectedTab.IsContextualTab)
                {
                    _ribbon.SelectedTab = tab;
                }
            }
            else if (_pendingTabSelection == null)
            {
                _pendingTabSelection = new PendingTabSelectionInfo(null, null, true);
            }
        }
        /// <summary>
        /// Enables or disables every group of the main tabs; contextual tab groups are not touched.
        /// A null workspace disables them all.
        /// </summary>
        private void SetTabEnablement(INuWorkspace workspace)
        {
            var hasWorkspace = workspace != null;

            foreach (Tab tab in _ribbon.Tabs)
            {
                foreach (Group group in tab.Items)
                {
                    group.IsEnabled = hasWorkspace;
                }
            }
        }
        /// <summary>
        /// Builds a quick-access copy of a definition, or returns null when the definition is not
        /// marked quick-access. The quick-access small icon, when set, is used for the small, large
        /// and screen-tip images, falling back to the small or large icon.
        /// </summary>
        private Button CreateQuickAccessButton(ElementDefinition elementDefinition)
        {
            if (!elementDefinition.IsQuickAccess) return null;
            var qckBtn = new Button()
            {
                Id = elementDefinition.Label,
                Label = elementDefinition.Label,
                ImageSourceSmall = elementDefinition.QuickAccessSmallIcon ?? elementDefinition.SmallIcon,
                ImageSourceLarge = elementDefinition.QuickAccessSmallIcon ?? elementDefinition.LargeIcon,
                Command = elementDefinition.Command,
                CommandParameter = elementDefinition.CommandParameter,
                ScreenTipDescription = elementDefinition.ToolTip,
                ScreenTipImageSource = elementDefinition.QuickAccessSmallIcon ?? elementDefinition.SmallIcon,
                Tag = elementDefinition
            };

            return qckBtn;
        }
        /// <summary>
        /// Turns a backstage definition into a control. A login button definition adds its prebuilt
        /// button and stops, so it gets no quick-access copy; other button definitions get a new
        /// white-text button and possibly a quick-access copy; tab definitions get a tab with an
        /// icon and label header. Each control keeps its definition in Tag for later lookups.
        /// </summary>
        private void ProcessBackStageElement(Backstage backstage, ElementDefinition elementDefinition)
        {
            if (backstage == null)
                return;
            var loginBackstageButton = elementDefinition as LoginBackstageButtonDefinition;
            if (loginBackstageButton != null)
            {
                backstage.Items.Add(loginBackstageButton.ActiproButton);
                return;
            }
            var backstageButton = elementDefinition as BackstageButtonDefinition;

            if (backstageButton != null)
            {
                ImageSource quickAccessSmallIcon = backstageButton.QuickAccessSmallIcon ?? backstageButton.SmallIcon;
                var butt = new Button
                {
                    StaysOpenOnClick = false,
                    KeyTipAccessText = backstageButton.KeyTipAccessText,
                    Label = backstageButton.Label,
                    ImageSourceSmall = backstageButton.SmallIcon,
                    ImageSourceLarge = backstageButton.LargeIcon,
                    Command = backstageButton.Command,
                    CommandParameter = backstageButton.CommandParameter,
                    ScreenTipDescription = backstageButton.ToolTip,
                    ScreenTipImageSource = quickAccessSmallIcon,
                    Foreground = Brushes.White,
                    Tag = elementDefinition
                };
                backstage.Items.Add(butt);

                AddToQuickAccess(CreateQuickAccessButton(backstageButton));                
                return;
            }

            var backstageTab = elementDefinition as BackstageTabDefinition;

            if (backstageTab != null)
            {
                var stackPanel = new System.Windows.Controls.StackPanel { Orientation = Orientation.Horizontal };
                var image = new Image { Source = backstageTab.SmallIcon };
                var textBlock = new TextBlock { Foreground = Brushes.White, Text = backstageTab.Label };

                stackPanel.Children.Add(image);
                stackPanel.Children.Add(textBlock);

                var backstageTabControl = new BackstageTab()
                {
                    Header = stackPanel,
                    Content = backstageTab.Content,
                    ToolTip = backstageTab.ToolTip,
                    KeyTipAccessText = backstageTab.KeyTipAccessText,
                    Tag = elementDefinition
                };

                backstage.Items.Add(backstageTabControl);
                // Selecting NewTabIndex after each added tab keeps the backstage on the same index
                // when it opens.
                backstage.SelectedIndex = NewTabIndex;
            }
        }

        /// <summary>
        /// Adds the button to both quick-access collections; _toolbarButtons keeps a single entry
        /// per button instance.
        /// </summary>
        private void AddToQuickAccess(Button quickBtn)
        {
            if (quickBtn != null)
            {
                _ribbon.QuickAccessToolBarItems.Add(quickBtn);
                _ribbon.QuickAccessToolBarCommonItems.Add(quickBtn);
                Button existingButton = _toolbarButtons.FirstOrDefault(b => b == quickBtn);
                if (existingButton == null)  _toolbarButtons.Add(quickBtn);
            }
        }
        /// <summary>
        /// Disposing any existing subscription first keeps at most one state subscription alive.
        /// </summary>
        private void RegisterListeners()
        {
            UnregisterListeners();
            _stateServiceSubscription = new StateChangedSubscription<ActionEventArgs<string, object, object>>(_stateService, StateService_StateChanged);
        }
        private void UnregisterListeners()
        {
            if (_stateServiceSubscription != null)
            {
                _stateServiceSubscription.Dispose();
                _stateServiceSubscription = null;
            }
        }
        /// <summary>
        /// Shows all main tabs, hides every contextual group, then activates the group mapped to
        /// the view type, makes its tabs visible with excluded groups collapsed, and picks the tab
        /// to select. If no group exists for the type yet, the type is recorded as pending instead.
        /// Update runs at the end to apply any registrations queued meanwhile.
        /// </summary>
        private void ShowContextTab(Type type)
        {
            if (_performingShowContextTab) return;
            _performingShowContextTab = true;

            Tab previouslySelectedTab = _ribbon.SelectedTab;
            ShowTabs(true);
            if (type != null)
            {
                Tuple<ContextualTabGroup, IEnumerable<TabGroupDefinition>> tuple;
                if (_viewContextTabMappings.TryGetValue(type, out tuple))
                {
                    ContextualTabGroup contextTab = tuple.Item1;
                    // A null exclusion list means every group in the contextual tabs stays
                    // visible.
                    TabGroupDefinition[] excludedGroups = tuple.Item2 == null ? null : tuple.Item2.ToArray();
                    if (contextTab != null)
                    {
                        contextTab.IsActive = true;
                        Tab[] items = contextTab.Items.OfType<Tab>().ToArray();
                        foreach (Tab item in items)
                        {
                            foreach (var group in item.Items.OfType<Group>())
                            {
                                group.Visibility = Visibility.Visible;
                                if (excludedGroups != null && group.DataContext != null && excludedGroups.Contains(group.DataContext))
                                {
                                    group.Visibility = Visibility.Collapsed;
                                }
                            }

                            item.Visibility = Visibility.Visible;
                            item.BringIntoView();
                        }
                        // Candidate tabs in insertion order: the previously selected tab, the
                        // contextual tabs, then the Home tab.
                        HashSet<Tab> tabsToSelect = new HashSet<Tab>();
                        if (previouslySelectedTab != null)
                        {
                            tabsToSelect.Add(previouslySelectedTab);
                        }
                        foreach (Tab item in items)
                        {
                            tabsToSelect.Add(item);
                        }

                        tabsToSelect.Add(GetTab(null, GetElement(WellKnownTab.Home)));

                        // Selection priority: first contextual tab if requested, then the pending
                        // tab label, then GetSelectedTab. The pending selection is consumed in
                        // every case.
                        if (_pendingTabSelection != null && _pendingTabSelection.SelectFirstTabIfIsContextTabGroup)
                        {
                            _ribbon.SelectedTab = tabsToSelect.First(item => item.IsContextualTab);
                        }
                        else if (_pendingTabSelection != null && tabsToSelect.Any(item => item.Label == _pendingTabSelection.SelectedTabName))
                        {
                            // The existence check above compares labels exactly, while this pick
                            // ignores case.
                            _ribbon.SelectedTab = tabsToSelect.First(item => string.Compare(_pendingTabSelection.SelectedTabName, item.Label, StringComparison.InvariantCultureIgnoreCase) == 0);
                        }
                        else
                        {
                            _ribbon.SelectedTab = GetSelectedTab(previouslySelectedTab, tabsToSelect);
                        }
                        _pendingTabSelection = null;
                    }
                }
                else
                {
                    // Keeps any pending label and flag but points them at this view type, so the
                    // selection is applied when the group is created and loads.
                    _pendingTabSelection = _pendingTabSelection != null
                        ? new PendingTabSelectionInfo(type, _pendingTabSelection.SelectedTabName, _pendingTabSelection.SelectFirstTabIfIsContextTabGroup)
                        : new PendingTabSelectionInfo(type, null, false);
                }
            }
            _performingShowContextTab = false;
            Update();
        }
        /// <summary>
        /// Keeps the previous tab if it is still active, otherwise an active candidate with the
        /// same label ignoring case, otherwise the set's last element; with no previous tab it also
        /// returns the last element.
        /// </summary>
        private Tab GetSelectedTab(Tab existingTab, HashSet<Tab> tabs)
        {
            if (existingTab == null)
            {
                return tabs.Last();
            }

            if (_ribbon.ActiveTabs.Contains(existingTab))
            {
                return existingTab;
            }

            return tabs.FirstOrDefault(x => existingTab.Label.Equals(x.Label, StringComparison.InvariantCultureIgnoreCase) && _ribbon.ActiveTabs.Contains(x)) ?? tabs.Last();
        }
        /// <summary>
        /// Finds an existing contextual group by definition name among the mapped groups. With
        /// createIfNotExists and no mapping for the view type, it creates a collapsed group (or
        /// reuses the one found), maps the view type to it and adds it to the ribbon. Without
        /// creation it only returns the lookup result, which may be null.
        /// </summary>
        private ContextualTabGroup ProcessContextTab(ContextTabDefinition contextTabDefinition, bool createIfNotExists)
        {
            ContextualTabGroup contextTab = _viewContextTabMappings.Values.Select(item => item.Item1).FirstOrDefault(item => item.Name == contextTabDefinition.Name);

            if (createIfNotExists)
            {
                if (!_viewContextTabMappings.ContainsKey(contextTabDefinition.ViewType))
                {
                    if (contextTab == null)
                    {
                        contextTab = new ContextualTabGroup
                        {
                            Name = contextTabDefinition.Name,
                            Uid = contextTabDefinition.Name,
                            Label = contextTabDefinition.Label.ToUpperInvariant(),
                            Background = Utilities.GetRandomColor(),
                            KeyTipAccessText = contextTabDefinition.KeyTipAccessText,
                            Visibility = Visibility.Collapsed,
                            DataContext = contextTabDefinition
                        };

                        // The one-shot Loaded handler shows the pending view's contextual tabs
                        // once the group is part of the visual tree.
                        contextTab.Loaded += ContextTabGroup_Loaded;
                    }

                    _viewContextTabMappings[contextTabDefinition.ViewType] = new Tuple<ContextualTabGroup, IEnumerable<TabGroupDefinition>>(contextTab, null);

                    _ribbon.ContextualTabGroups.Add(contextTab);
                }
            }
            return contextTab;
        }
        /// <summary>
        /// Gets or adds the tab, then builds one group per distinct group definition in sorted
        /// order, each with four size variants, and fills it with elements. Sorting relies on the
        /// definitions' own ordering.
        /// </summary>
        private void ProcessTab(TabDefinition tabDefinition, ContextualTabGroup tabgroup)
        {
            Tab tab = GetTab(tabgroup, tabDefinition);

            var sortedElements = new List<TabGroupDefinition>();
            foreach (var t in tabDefinition.Groups)
            {
                if (!sortedElements.Contains(t))
                    sortedElements.Add(t);
            }
            sortedElements.Sort();

            // Variant priorities step down by 100 per group. Example: three groups start at w =
            // 300, so the first gets 301 to 304, the second 201 to 204 and the third 101 to 104.
            int w = sortedElements.Count * 100;

            foreach (var groupDef in sortedElements)
            {
                Group group = GetOrCreateTabGroup(tab, groupDef);

                var variant1 = new GroupVariant(w + 1, VariantSize.Size3);
                var variant2 = new GroupVariant(w + 2, VariantSize.Size2);
                var variant3 = new GroupVariant(w + 3, VariantSize.Size1);
                var variant4 = new GroupVariant(w + 4, VariantSize.Size0);

                group.Variants.Add(variant1);
                group.Variants.Add(variant2);
                group.Variants.Add(variant3);
                group.Variants.Add(variant4);

                w -= 100;

                UpdateGroup(groupDef, group);
                if (!groupDef.SupportsAllWorkspaceTypes)
                {
                    // Groups limited to some workspace types are tracked so workspace changes can
                    // re-check them.
                    _workspaceTypeDependentElementDefinitions.Add(groupDef);
                }
            }
        }
        private void HideAllContextTabs()
        {
            if (_ribbon != null)
            {
                foreach (ContextualTabGroup item in _ribbon.ContextualTabGroups.ToArray())
                {
                    item.IsActive = false;
                }
            }
        }
        /// <summary>
        /// True when some stack panel of the group already holds a child whose DataContext is this
        /// exact item.
        /// </summary>
        private bool ExistsInGroup(Group group, object item)
        {
            return group.Items.Count > 0 && group.Items.OfType<StackPanel>().Any(panel => panel.Children.OfType<FrameworkElement>().Any(element => element.DataContext == item));
        }
        /// <summary>
        /// Returns the tab for a definition, adding it to the given contextual group (collapsed
        /// until ShowContextTab shows it) or to the main tabs. Returns null when the ribbon or
        /// definition is missing.
        /// </summary>
        private Tab GetTab(ContextualTabGroup contextTab, TabDefinition tabDef)
        {
            Tab tab = null;

            if (_ribbon != null && tabDef != null)
            {
                if (contextTab != null)
                {
                    tab = GetOrCreateTab(contextTab, tabDef);

                    if (!contextTab.Items.Contains(tab))
                    {
                        contextTab.Items.Add(tab);
                    }
                    tab.Visibility = Visibility.Collapsed;
                }
                else
                {
                    tab = GetOrCreateTab(null, tabDef);
                    if (!_ribbon.Tabs.Contains(tab))
                    {
                        _ribbon.Tabs.Add(tab);
                    }
                }
            }
            return tab;
        }
        /// <summary>
        /// Searches the main tabs, plus the tabs of every other contextual group when a target
        /// group is given, for a tab with the definition's name; creates a new tab if none is
        /// found. Labels are upper-cased.
        /// </summary>
        private Tab GetOrCreateTab(ContextualTabGroup contextTabGroup, TabDefinition tabDef)
        {
            List<Tab> allTabs = _ribbon.Tabs.ToList();
            if (contextTabGroup != null)
            {
                foreach (ContextualTabGroup tabGroup in _ribbon.ContextualTabGroups)
                {
                    if (tabGroup != contextTabGroup)
                    {
                        allTabs.AddRange(tabGroup.Items.OfType<Tab>());
                    }
                }
            }

            Tab tab = allTabs.Find(i => i.Name == tabDef.Name);

            if (tab == null)
            {
                tab = new Tab
                {
                    KeyTipAccessText = tabDef.KeyTipAccessText,
                    Name = tabDef.Name,
                    Label = tabDef.Label.ToUpperInvariant(),
                    DataContext = tabDef
                };

                //do this to avoid ribbon resizing when context tabs appear
                if (tabDef.Label.StartsWith(CoreStrings.RibbonTab_Home))
                    tab.MinWidth = 80;

                // The one-shot Loaded handler lets a freshly created tab claim a pending selection
                // by label.
                tab.Loaded += Tab_Loaded;
            }
            return tab;
        }
        /// <summary>
        /// Returns the group in the tab with the definition's name, or creates one. A new group's
        /// Visibility is bound two-way to the definition's IsVisible and is placed by
        /// PriorityIndex: int.MaxValue appends, otherwise it goes before the first group whose
        /// PriorityIndex is greater or equal. Example: groups with 10 and 30, new 20, inserted at
        /// index 1. A null tab returns null.
        /// </summary>
        private Group GetOrCreateTabGroup(Tab tab, TabGroupDefinition groupdef)
        {
            Group group = null;
            if (tab != null)
            {
                foreach (Group groupInTab in tab.Items)
                {
                    if (groupInTab.Name == groupdef.Name)
                    {
                        group = groupInTab;
                        break;
                    }
                }
                if (group == null)
                {
                    group = new Group
                    {
                        Name = groupdef.Name,
                        Label = groupdef.Label,
                        ImageSourceLarge = groupdef.LargeIcon,
                        ImageSourceSmall = groupdef.SmallIcon,
                        DataContext = groupdef,
                        KeyTipAccessText = groupdef.KeyTipAccessText,
                    };
                    var binding = new Binding("IsVisible")
                    {
                        Mode = BindingMode.TwoWay,
                        Converter = new BoolToVisibilityConverter(),
                        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                    };
                    group.SetBinding(Group.VisibilityProperty, binding);
                    group.IsVisibleChanged += InvalidateGroupVariants;
                    if (tab.Items.Count < 1)
                    {
                        tab.Items.Add(group);
                    }
                    else if (groupdef.PriorityIndex == int.MaxValue)
                    {
                        tab.Items.Insert(tab.Items.Count, group);
                    }
                    else
                    {
                        // Assumes every existing group's DataContext, when set, is a
                        // TabGroupDefinition; the cast throws otherwise.
                        Group indexGroup = tab.Items.FirstOrDefault(item => item.DataContext != null && ((TabGroupDefinition)item.DataContext).PriorityIndex >= groupdef.PriorityIndex);
                        int index = tab.Items.Count;
                        if (indexGroup != null)
                        {
                            index = tab.Items.IndexOf(indexGroup);
                        }
                        tab.Items.Insert(index, group);
                    }

                    // Only the first group created for a definition is recorded.
                    if (!_groups.ContainsKey(groupdef))
                    {
                        _groups.Add(groupdef, new Tuple<Tab, Group>(tab, group));
                    }
                }
            }
            return group;
        }
        /// <summary>
        /// Wraps a definition in a ContentControl. For known control definitions the definition is
        /// also the DataContext, which ExistsInGroup, GroupKey and the layout code read; gallery
        /// definitions also get their template. Workspace-limited definitions are tracked.
        /// </summary>
        private ContentControl CreateElementFromDefinition(ElementDefinition definition)
        {
            ContentControl contentCtrl;

            if (definition is GalleryDefinition
                || definition is DropDownButtonDefinition
                || definition is MenuItemDefinition
                || definition is CheckboxDefinition
                || definition is SliderDefinition
                || definition is ButtonDefinition)
            {
                contentCtrl = new ContentControl
                {
                    DataContext = definition,
                    Content = definition
                };

                var galleryDefinition = definition as GalleryDefinition;

                if (galleryDefinition != null)
                {
                    contentCtrl.ContentTemplate = galleryDefinition.Template;
                }
            }
            else
            {
                contentCtrl = new ContentControl
                {
                    Content = definition
                };
            }

            if (!definition.SupportsAllWorkspaceTypes)
            {
                _workspaceTypeDependentElementDefinitions.Add(definition);
            }

            return contentCtrl;
        }
        /// <summary>
        /// Rebuilds the group's content: clears it, keeps each distinct element once, drops element
        /// definitions whose IsVisible is false (other objects are always kept), wraps the rest in
        /// controls and lays them out. An empty result leaves the group empty.
        /// </summary>
        private void UpdateGroup(TabGroupDefinition groupDef, Group group)
        {
            if (groupDef == null || group == null) return;

            group.Items.Clear();

            var definitions = new List<object>();
            foreach (var definition in groupDef.Elements)
            {
                if (!definitions.Contains(definition))
                {
                    if (!(definition is ElementDefinition) || ((ElementDefinition)definition).IsVisible)
                        definitions.Add(definition);
                }
            }

            var added = false;
            var elements = new List<FrameworkElement>();
            foreach (var elementDef in definitions.Where(i => !ExistsInGroup(group, i)))
            {
                added = true;
                var frameworkElement = elementDef as ElementDefinition;
                FrameworkElement element = frameworkElement == null ? new ContentControl { Content = elementDef } : CreateElementFromDefinition(frameworkElement);
                elements.Add(element);
            }
            if (added)
            {
                // The last argument is true when the group's elements do not all support every
                // workspace type; it lets a lone element in a panel be made large.
                UpdateGroupElementLayout(group, elements, !groupDef.ElementsSupportAllWorkspaceTypes);
            }
        }
        /// <summary>
        /// Places elements, ordered by group key, into stack panels of up to three. A separator and
        /// a new panel start whenever a non-blank group key differs from the previous one,
        /// including the first keyed element. A gallery with menu items always starts a new panel.
        /// Example: five unkeyed buttons give panels [1, 2, 3] and [4, 5].
        /// </summary>
        private void UpdateGroupElementLayout(Group group, IList<FrameworkElement> elements, bool containsWorkspaceSensitiveElements)
        {
            // OrderBy is stable and null keys sort first, so unkeyed elements come before keyed
            // ones and keep their relative order.
            IEnumerable<FrameworkElement> sortedElements = elements.OrderBy(GroupKey);
            var numElements = 0;
            var groupKey = string.Empty;
            StackPanel stackPanel = null;
            foreach (var frameworkElement in sortedElements)
            {
                var galleryDefinition = frameworkElement.DataContext as GalleryDefinition;
                if (galleryDefinition != null && galleryDefinition.HasMenuItems)
                {
                    // gallery definition doesn't respond well to layout under first element, so always restart at the top
                    numElements = 0;
                }
                var elementDefinition = frameworkElement.DataContext as ElementDefinition;
                if (elementDefinition != null && !string.IsNullOrWhiteSpace(elementDefinition.GroupKey) && (groupKey != (elementDefinition).GroupKey))
                {
                    groupKey = (elementDefinition).GroupKey;
                    @group.Items.Add(new ActiproSoftware.Windows.Controls.Ribbon.Controls.Separator());
                    // this element forces its way on top of a new panel
                    numElements = 0;
                }
                // Galleries that show their current selection get a label and a read-only text box
                // beside them.
                bool hasDisplaySymbolSelector = galleryDefinition != null && galleryDefinition.ShowCurrentSelectedItem && galleryDefinition.HasMenuItems;

                // Position is taken from the unsorted list, so only a gallery that was not first
                // in it gets a leading separator.
                if (hasDisplaySymbolSelector && elements.IndexOf(frameworkElement) > 0)
                {
                    @group.Items.Add(new ActiproSoftware.Windows.Controls.Ribbon.Controls.Separator());
                }

                if (numElements == 0 || stackPanel == null)
                {
                    stackPanel = new StackPanel();
                    Grid.SetIsSharedSizeScope(stackPanel, true);
                    stackPanel.RowAlignment = StackPanelRowAlignment.Centered;
                    @group.Items.Add(stackPanel);
                }

                stackPanel.Children.Add(frameworkElement);

                if (hasDisplaySymbolSelector)
                {
                    var text = new AccessTextBlock { DataContext = galleryDefinition, Text = CoreStrings.Current };
                    // One-way binding of the box's text and tooltip to the gallery's selected item
                    // text.
                    var binding = new Binding("SelectedItemText") { Mode = BindingMode.OneWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

                    var nameBox = new TextBox { IsReadOnly = true, Width = 100, DataContext = galleryDefinition };
                    nameBox.SetBinding(FrameworkElement.ToolTipProperty, binding);
                    nameBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, binding);

                    stackPanel.Children.Add(text);
                    stackPanel.Children.Add(nameBox);
                    stackPanel.ItemVariantBehavior = StackPanelItemVariantBehavior.LargeThenSmallWhenMedium;

                    if (elements.IndexOf(frameworkElement) != elements.Count - 1)
                    {
                        // add an expando divider
                        @group.Items.Add(new ActiproSoftware.Windows.Controls.Ribbon.Controls.Separator());
                    }
                    //we know that the gallery is used only for surface equipment and the galeery contents a TextBox at the end of the column
                    //in order to leave the gallery and the textbox on two different columns we set the number of elements in the panel to 3
                    numElements = 3;
                }
                else
                {
                    numElements++;
                }
                if (numElements == 3)
                {
                    //due to limitations in how ribbon panels and groups work with different item sizes, we need a new panel for 
                    // the next set of small icon buttons to be positioned correctly
                    numElements = 0;
                }
            }
            // Variant behavior is decided per panel after all elements are placed.
            foreach (var stackPanel1 in group.Items.OfType<StackPanel>())
            {
                CalculateItemVariantLayout(stackPanel1, containsWorkspaceSensitiveElements && stackPanel1.Children.Count == 1);
            }
        }
        /// <summary>
        /// Sort key for layout: the element definition's GroupKey, or null for a null element or
        /// one without an element definition.
        /// </summary>
        private string GroupKey(FrameworkElement item)
        {
            if (item == null) return null;
            var fe = item.DataContext as ElementDefinition;
            if (fe == null) return null;
            return fe.GroupKey;
        }
        /// <summary>
        /// Adds one gallery item per surface entry point of each plugin, sharing a tooltip built
        /// from the provider and plugin names. Every entry point must be a UserEquipmentEntryPoint
        /// or the cast throws, and adding an entry point that already has an item throws from the
        /// dictionary.
        /// </summary>
        private void AddPluginsToUserEquipmentGallery(IEnumerable<Plugin> plugins)
        {
            foreach (Plugin item in plugins)
            {
                var pluginName = item.DisplayName;

                var toolTipSb = new StringBuilder();
                toolTipSb.AppendLine(CoreStrings.Provider + ": " + item.ProviderName);
                toolTipSb.AppendLine(CoreStrings.Plugin + ": " + pluginName);

                var entryPoints = item.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.Surface);

                foreach (UserEquipmentEntryPoint equipmentEntryPoint in entryPoints)
                {
                    UserEquipmentEntryPoint localUserEquipmentEntryPoint = equipmentEntryPoint;

                    // The factory's delegate creates user equipment on the network from this entry
                    // point when the gallery item is used.
                    var equipment = new SynchronizedGalleryItem(
                        equipmentEntryPoint.DisplayName,
                        null,
                        new RibbonNetworkItemFactory(ModelItemType.UserSurfaceEquipment, network => network.CreateUserEquipment(localUserEquipmentEntryPoint)),
                        ImageKey.UserSurfaceEquipment,
                        toolTipSb.ToString(),
                        string.Empty);

                    _userEquipmentLookup.Add(equipmentEntryPoint, equipment);
                    _userEquipment.Add(equipment);
                }
            }
        }
        /// <summary>
        /// Sets every main tab to the converted visibility and hides all contextual groups. Showing
        /// also expands the ribbon and allows drop; hiding only disallows drop.
        /// </summary>
        private void ShowTabs(bool show)
        {
            var converter = new BoolToVisibilityConverter();

            if (_ribbon != null)
            {
                foreach (Tab item in _ribbon.Tabs)
                {
                    item.Visibility = (Visibility)converter.Convert(show, null, null, null);
                }

                HideAllContextTabs();

                if (show)
                {
                    _ribbon.IsMinimized = false;
                    _ribbon.AllowDrop = true;
                }
                else
                {
                    _ribbon.AllowDrop = false;
                }
            }
        }
        /// <summary>
        /// For each tracked definition that belongs to a recorded group, sets IsVisible to whether
        /// its supported types contain the given type (a null list means hidden). Each group with a
        /// changed element is rebuilt once through UpdateGroup. Definitions in no recorded group,
        /// such as tab or group definitions, are skipped.
        /// </summary>
        private void UpdateWorkspaceDependentDefinitions(WorkspaceType type)
        {
            var groupsNeedUpdate = new List<Group>();

            var workspaceTypeDependentElementDefinitions = _workspaceTypeDependentElementDefinitions.ToArray();

            foreach (ElementDefinition elementDefinition in workspaceTypeDependentElementDefinitions)
            {
                TabGroupDefinition groupDef = _groups.Keys.FirstOrDefault(item => item.Elements.Contains(elementDefinition));
                if (groupDef == null) continue;

                bool visible = elementDefinition.SupportedWorkspaceTypes != null && elementDefinition.SupportedWorkspaceTypes.Contains(type);

                if (elementDefinition.IsVisible != visible)
                {
                    elementDefinition.IsVisible = elementDefinition.SupportedWorkspaceTypes != null && elementDefinition.SupportedWorkspaceTypes.Contains(type);
                    Tuple<Tab, Group> groupToUpdate = _groups[groupDef];
                    if (groupToUpdate != null && !groupsNeedUpdate.Contains(groupToUpdate.Item2))
                    {
                        groupsNeedUpdate.Add(groupToUpdate.Item2);
                    }
                }
            }

            foreach (Group group in groupsNeedUpdate)
            {
                var elements = new List<FrameworkElement>();

                var panels = group.Items.OfType<StackPanel>().ToList();
                foreach (var panel in panels)
                {
                    elements.AddRange(panel.Children.OfType<FrameworkElement>().Select(item => item));
                }

                UpdateGroup(group.DataContext as TabGroupDefinition, group);
            }
        }
        /// <summary>
        /// A null view type hides every contextual group; otherwise that view's contextual tabs are
        /// shown.
        /// </summary>
        private void ViewService_ActiveViewChanged(object sender, ViewServiceEventArgs e)
        {
            if (e.ViewType != null)
            {
                ShowContextTab(e.ViewType);
            }
            else
            {
                HideAllContextTabs();
            }
        }
        /// <summary>
        /// Adds gallery items for added user-equipment plugins and removes the items of removed
        /// ones through the entry-point lookup. Other collection actions, including Reset, change
        /// nothing.
        /// </summary>
        private void Pluginservice_PluginsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                        AddPluginsToUserEquipmentGallery(e.NewItems.Cast<object>().Where(item => item is Plugin).Cast<Plugin>().Where(item => item.PluginType == PluginType.UserEquipment));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        foreach (
                            UserEquipmentEntryPoint entryPoint in
                                e.OldItems.Cast<object>()
                                    .Where(item => item is Plugin).Cast<Plugin>()
                                    .Where(item => item.PluginType == PluginType.UserEquipment)
                                    .SelectMany(plugin => plugin.EntryPoints.Cast<UserEquipmentEntryPoint>().Where(ep => ep.EntryPointType == UserEquipmentEntryPointType.Surface)))
                        {
                            SynchronizedGalleryItem item;
                            if (_userEquipmentLookup.TryGetValue(entryPoint, out item))
                            {
                                _userEquipmentLookup.Remove(entryPoint);
                                _userEquipment.Remove(item);
                            }
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// The view model asks the service to dispose itself when it goes away.
        /// </summary>
        private void ViewModel_DisposeNotificationRequest(object sender, EventArgs e)
        {
            Dispose();
        }
        /// <summary>
        /// Runs once per created tab. With a pending selection, the tab selects itself when its
        /// label matches the pending label ignoring case and then consumes the pending selection.
        /// </summary>
        private void Tab_Loaded(object sender, RoutedEventArgs e)
        {
            var tab = (Tab)sender;
            tab.Loaded -= Tab_Loaded;
            if (_pendingTabSelection != null)
            {
                // A non-matching tab is explicitly deselected here.
                tab.IsSelected = string.Compare(_pendingTabSelection.SelectedTabName, tab.Label, StringComparison.InvariantCultureIgnoreCase) == 0;
                if (tab.IsSelected)
                {
                    _ribbon.SelectedTab = tab;
                    _pendingTabSelection = null;
                }
            }
        }
        /// <summary>
        /// Runs once per created contextual group. Any pending selection is consumed; if it names a
        /// view type, that view's contextual tabs are shown, and ShowContextTab then applies the
        /// pending tab choice.
        /// </summary>
        private void ContextTabGroup_Loaded(object sender, RoutedEventArgs e)
        {
            var tabGroup = (ContextualTabGroup)sender;
            tabGroup.Loaded -= ContextTabGroup_Loaded;
            if (_pendingTabSelection != null)
            {
                Type contextTabGroupViewType = _pendingTabSelection.ContextTabGroupViewType;
                if (contextTabGroupViewType != null)
                {
                    ShowContextTab(contextTabGroupViewType);
                }
                _pendingTabSelection = null;
            }
        }
        /// <summary>
        /// Keeps IsSelected in step with the ribbon's selected tab when the selection changes.
        /// </summary>
        private void Ribbon_SelectedTabChanged(object sender, TabPropertyChangedRoutedEventArgs e)
        {
            if (e.OldValue != null && e.OldValue.IsSelected)
            {
                e.OldValue.IsSelected = false;
            }
            if (e.NewValue != null && !e.NewValue.IsSelected)
            {
                e.NewValue.IsSelected = true;
            }
        }
        private void Ribbon_IsApplicationMenuOpenChanged(object sender, BooleanPropertyChangedRoutedEventArgs e)
        {
            if (_ribbon.IsApplicationMenuOpen)
            {
                var backstage = (Backstage)_ribbon.ApplicationMenu;
                backstage.SelectedIndex = NewTabIndex;
            }
        }

        /// <summary>
        /// Reacts to workspace topics. Closing disables main-tab groups and clears unit display
        /// symbols; root-ready enables them for the sending workspace, which must be a
        /// ProductionWorkspace; opening selects the Home tab and closes the backstage. Root-ready,
        /// type-changed and opening re-evaluate workspace-dependent elements, using
        /// WorkspaceType.Network when the data is not a WorkspaceType.
        /// </summary>
        private void StateService_StateChanged(ActionEventArgs<string, object, object> e)
        {
            if (e.Key == "topic://WorkspaceClosing")
            {
                SetTabEnablement(null);
                ResetLabledUnitTextControl();
            }
            else if (e.Key == "topic://WorkspaceRootReady")
            {
                SetTabEnablement((ProductionWorkspace)e.Source);
                UpdateWorkspaceDependentDefinitions(e.Data is WorkspaceType ? (WorkspaceType)e.Data : WorkspaceType.Network);
            }
            else if (e.Key == "topic://WorkspaceTypeChanged")
            {
                UpdateWorkspaceDependentDefinitions(e.Data is WorkspaceType ? (WorkspaceType)e.Data : WorkspaceType.Network);
            }
            else if (e.Key == "topic://WorkspaceOpening")
            {
                if (_ribbon != null)
                {
                    Tab visualiseTab = GetTab(null, GetElement(WellKnownTab.Home));
                    if (visualiseTab != null && _ribbon.SelectedTab != visualiseTab)
                    {
                        if (_ribbon.SelectedTab != null)
                        {
                            _ribbon.SelectedTab.IsSelected = false;
                            _ribbon.SelectedTab = null;
                        }
                        if (IsBackstageOpen)
                        {
                            IsBackstageOpen = false;
                        }
                        _ribbon.SelectedTab = visualiseTab;
                        _ribbon.SelectedTab.IsSelected = true;
                    }
                }

                UpdateWorkspaceDependentDefinitions(e.Data is WorkspaceType ? (WorkspaceType)e.Data : WorkspaceType.Network);
            }
        }
        /// <summary>
        /// Handles a group's visibility change: outside Update the group's variants are invalidated
        /// now, during Update it is queued and handled at the end of the batch.
        /// </summary>
        private void InvalidateGroupVariants(object sender, DependencyPropertyChangedEventArgs e)
        {
            var group = sender as Group;
            if (group != null)
            {
                if (IsUpdated)
                {
                    group.InvalidateVariants();
                }
                else
                {
                    _pendingGroupVariantUpdates.Add(group);
                }
            }
        }

        /// <summary>
        /// This appears to be a bug in Pipesim and no idea what the root cause is but we alternate the unit label at each model reset.
        /// Resetting it here seems to solve it for the time being
        /// </summary>
        private void ResetLabledUnitTextControl()
        {
            // Walks only the contextual tab groups, down through tabs, groups and stack panels,
            // and clears DisplaySymbol on every LabledUnitTextControl found among each child's
            // visual descendants.
            if (_ribbon == null) return;
            var tabGroups = _ribbon.ContextualTabGroups.ToArray();
            foreach (var tabGroup in tabGroups)
            {
                foreach (var tab in tabGroup.Items.OfType<Tab>())
                {
                    foreach (var group in tab.Items)
                    {
                        foreach (var panel in group.Items.OfType<StackPanel>())
                        {
                            foreach (var item in panel.Children.OfType<DependencyObject>())
                            {
                                var control = Utilities.GetVisualChildren<LabledUnitTextControl>(item);
                                control.Where(x => x.DisplaySymbol != null).ToList().ForEach(x => { x.DisplaySymbol = null; });
                            }
                        }
                    }
                }
            }
        }
    }
}
