/*
 * Hosts the main window shell. It wires the ribbon and docking site to services fetched from
 * ServiceDirectory, keeps the dock layout and the view service's current layout in step, persists
 * window size, position and state through the settings service, and handles the Help, Save and
 * Find commands. Layout flows both ways. A change of the service's layout reloads the dock site
 * from that layout's stored string. Dragging one of the five named tool windows, or changing its
 * state, sets the service's layout to Custom. Window geometry is saved on size and location
 * changes and read back once on load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Docking;
using ActiproSoftware.Windows.Controls.Docking.Serialization;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Desktop.Commands;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.UI.Ribbon;
using Northwoods.Go;
using UiCommands = Velroren.Production.Engineering.UI.Commands;

namespace Velroren.Production.Engineering.Desktop.Views.Shell
{
   /// <summary>
   /// Interaction logic for ShellView.xaml
   /// </summary>
   [ExcludeFromCodeCoverage]
   // ReSharper disable once PartialTypeWithSinglePart
   public partial class ShellView
   {
      /// <summary>
      /// Set only while Window_Loaded restores saved geometry, so the SizeChanged and
      /// LocationChanged handlers fired by those assignments do not write half-restored values back
      /// to settings.
      /// </summary>
      private bool _resized;
      private readonly ISettingsService _settingsServices;
      private readonly IViewService _viewService;
      private readonly IPipesimCommandsService _commandService;
      /// <summary>
      /// Serializes all dock site content and is used to apply a predefined layout string to
      /// dockSite.
      /// </summary>
      private readonly DockSiteLayoutSerializer _serializer;
      /// <summary>
      /// Guards OnLayoutChanged against being re-entered while a layout string is being applied.
      /// </summary>
      private bool _reactingOnLayoutChange;

      public ShellView()
      {
         GoView.LicenseKey = "<GODIAGRAM_LICENSE_KEY>";

         InitializeComponent();
         _commandService = ServiceDirectory.GetService<IPipesimCommandsService>();
         _settingsServices = ServiceDirectory.GetService<ISettingsService>();
         _viewService = ServiceDirectory.GetService<IViewService>();
         ribbonView.Service = ServiceDirectory.GetService<IRibbonService>();

         _serializer =
            new DockSiteLayoutSerializer {SerializationBehavior = DockSiteSerializationBehavior.All};
         // Dock window drags and state changes mark the layout as Custom, while the view service's
         // layout change pushes its layout into the dock site.
         dockSite.WindowStateChanged += DockPanel_WindowStateChanged;
         dockSite.WindowDragging     += DockPanel_WindowDragging;
         _viewService.CurrentLayoutChanged += _viewService_CurrentLayoutChanged;
         SizeChanged += Window_SizeChanged;
         LocationChanged += Window_LocationChanged;
         Loaded += Window_Loaded;
         RegisterCommands();
      }

      private void RegisterCommands()
      {
         // Class-level bindings on FrameworkElement let these handlers serve Help, Save and Find
         // raised from any element, not only this window.
         CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement),
            new CommandBinding(ApplicationCommands.Help, HelpExecute, HelpCanExecute));
         CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement),
            new CommandBinding(ApplicationCommands.Save, SaveExecute, SaveCanExecute));
         CommandManager.RegisterClassCommandBinding(typeof(FrameworkElement),
            new CommandBinding(ApplicationCommands.Find, FindExecute, FindCanExecute));
      }

      private void _viewService_CurrentLayoutChanged(object sender, ViewServiceEventArgs e)
      {
         // The reload is queued on the window's dispatcher rather than run inside the event
         // handler.
         Dispatcher.SafeBeginInvoke(new Action(OnLayoutChanged));
      }

      private void OnLayoutChanged()
      {
         if (_reactingOnLayoutChange)
            return;

         _reactingOnLayoutChange = true;

         var layout = _viewService.CurrentLayout;
         // Custom has no predefined string to load because it stands for a hand-arranged layout,
         // so the dock site is left alone. The selected tab index is saved and put back so loading
         // the layout does not change which document tab is shown.
         if (layout != null && layout != Layout.Custom)
         {
            var selected = tabbedMdiContainer.SelectedIndex;
            _serializer.LoadFromString(layout.DefaultInitialization, dockSite);
            tabbedMdiContainer.SelectedIndex = selected;
         }

         _reactingOnLayoutChange = false;
      }

      private void UpdateCurrentLayout(DockingWindow activeWindow)
      {
         // Only these five tool windows count. Dragging any other docking window, or changing its
         // state, leaves the current layout untouched.
         var isDefaultDockWindow = Equals(activeWindow, secondToolWindow) ||
                                    Equals(activeWindow, firstToolWindow) ||
                                    Equals(activeWindow, thirdToolWindow) ||
                                    Equals(activeWindow, fourthToolWindow) ||
                                    Equals(activeWindow, fifthToolWindow);
         if (isDefaultDockWindow)
            _viewService.CurrentLayout = Layout.Custom;
      }

      /// <summary>
      /// Keys are prefixed with the runtime type name, so "_windowHeight" is stored as
      /// "ShellView_windowHeight". Nothing is written for a blank key, when NuSystem is not
      /// Running, or when no settings service is found.
      /// </summary>
      private void SaveState(string key, object value)
      {
         if (string.IsNullOrWhiteSpace(key))
            return;
         if (NuSystem.State == NuSystemState.Running)
         {
            var service = ServiceDirectory.GetService<ISettingsService>();
            if (service != null)
               service.SetValue(string.Format("{0}{1}", GetType().Name, key), value);
         }
      }

      /// <summary>
      /// Uses the same key scheme as SaveState. It returns defaultValue for a blank key, when
      /// NuSystem is not Running, or when no settings service is registered.
      /// </summary>
      private T GetState<T>(string key, T defaultValue)
      {
         if (!string.IsNullOrWhiteSpace(key) && NuSystem.State == NuSystemState.Running)
         {
            var service = ServiceDirectory.GetService<ISettingsService>();
            if (service != null)
               return service.GetValueOrDefault(string.Format("{0}{1}", GetType().Name, key), defaultValue);
         }
         return defaultValue;
      }

      private void DockPanel_WindowDragging(object sender, RoutedEventArgs e)
      {
         var site = sender as DockSite;
         if (site != null)
            UpdateCurrentLayout(site.ActiveWindow);
      }

      private void DockPanel_WindowStateChanged(object s, DockingWindowStateChangedEventArgs e)
      {
         UpdateCurrentLayout(e.Window);
      }

      private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
      {
         // Size is saved only after load, outside the restore, and once the ribbon service reports
         // IsUpdated. Window state is saved with it so a maximized window comes back maximized.
         if (IsLoaded && !_resized && ribbonView.Service != null && ribbonView.Service.IsUpdated)
         {
            SaveState("_windowHeight", e.NewSize.Height);
            SaveState("_windowWidth", e.NewSize.Width);
            SaveState("_windowState", WindowState);
         }
      }

      private void Window_LocationChanged(object sender, EventArgs e)
      {
         // Position is saved under the same load and restore conditions as size, but without the
         // ribbon check.
         if (IsLoaded && !_resized)
         {
            SaveState("_windowTop", Top);
            SaveState("_windowLeft", Left);
            SaveState("_windowState", WindowState);
         }
      }

      private void Window_Loaded(object sender, RoutedEventArgs e)
      {
         if (IsLoaded)
         {
            // Restore last window positioning.
            _resized = true;
            // Defaults apply when nothing was saved: a 1280 by 800 window at 0,0.
            Height = GetState("_windowHeight", 800d);
            Width = GetState("_windowWidth", 1280d);
            Top = GetState("_windowTop", 0d);
            Left = GetState("_windowLeft", 0d);
            Rectangle r;
            // If IsVisibleOnScreen reports the restored bounds as not visible, the window is
            // shrunk to fit the rectangle r it returns and moved to r's top-left corner. For
            // example, a saved width of 2000 against an r.Width of 1600 becomes 1600.
            if (!Extension.IsVisibleOnScreen(this, out r))
            {
               Height = Math.Min(Height, r.Height);
               Width = Math.Min(Width, r.Width);
               Top = r.Top;
               Left = r.Left;
            }
            // State is applied after the bounds, so a maximized window still has restored normal
            // bounds to return to.
            WindowState = GetState("_windowState", WindowState.Normal);
            _resized = false;
         }

      }

      #region Find Command

      private void FindCanExecute(object sender, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = true;
         e.Handled = true;
      }

      private void FindExecute(object sender, ExecutedRoutedEventArgs e)
      {
         var visual = sender as Visual;
         // A view among the sender's visual ancestors that implements IFindService takes
         // precedence. Otherwise a service is created for the default network of the current
         // workspace's default root. If neither exists, the command is still marked handled and
         // does nothing.
         IFindService service = visual != null ? UI.Utilities.FindAncestor<IFindService>(visual) : null;
         if (service == null)
         {
            var factory = ServiceDirectory.GetService<IFindServiceFactory>();
            var currentWorkspace = ProductionWorkspace.CurrentWorkspace;
            if (factory != null && currentWorkspace != null && currentWorkspace.DefaultWorkspaceRoot != null)
            {
               var model = currentWorkspace.DefaultWorkspaceRoot.Model;
               service = factory.Create(model.DefaultNetwork);
            }
         }

         if (service != null)
            UiCommands.Find.Execute(service);
         e.Handled = true;
      }

      #endregion Find Command

      #region Help Command

      private void HelpCanExecute(object target, CanExecuteRoutedEventArgs e)
      {
         e.CanExecute = true;
         e.Handled = true;
      }

      private void HelpExecute(object target, ExecutedRoutedEventArgs e)
      {
         // Forwards the element the command was raised on as the Help command's parameter.
         WorkspaceCommands.Help.Execute(target);
         e.Handled = true;
      }

      #endregion

      #region Save Command

      private void SaveCanExecute(object target, CanExecuteRoutedEventArgs e)
      {
         // Save is enabled exactly when the workspace save command can execute with no parameter.
         e.CanExecute = _commandService.SaveWorkspace.CanExecute(null);
         e.Handled = true;
      }

      private void SaveExecute(object target, ExecutedRoutedEventArgs e)
      {
         // Saves the workspace back to its original location rather than prompting for a new one.
         _commandService.SaveWorkspace.Execute(PlacementMode.OriginalLocation);
         e.Handled = true;
      }

      #endregion
   }
}
