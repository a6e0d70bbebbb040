/*
 * Opens a settings dialog for the vertical or horizontal flow correlation picked in the control's
 * selectors, and stores the result when the user confirms. Each button handler reads a plugin
 * display name and an entry-point display name, and DisplaySettings looks the pair up among
 * built-in plugins first and among the plugin service's plugins only if that finds no entry point.
 * The match is replaced by a fresh copy of any stored configuration for the same plugin, name and
 * usage, or else of the plugin's default. The dialog content depends on the view metadata the
 * entry point carries, and the copy is saved back to whichever service supplied it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;

using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Simulation.Settings.ViewModels;
using UserControl = System.Windows.Controls.UserControl;
using Button = System.Windows.Controls.Button;

namespace Velroren.Production.Engineering.Simulation.Settings.Views
{
  [ExcludeFromCodeCoverage]
  public partial class FlowCorrelationsGlobalView : UserControl
  {
    /// <summary>
    /// Set once in the constructor; _viewService shows the modal dialog.
    /// </summary>
    private readonly IViewService _viewService;
    private readonly IPluginService _pluginService;
    /// <summary>
    /// Searched before _pluginService. An entry point found here wins, and its save goes back to
    /// this service.
    /// </summary>
    private readonly BuiltinPluginService _builtinPluginService;

    /// <summary>
    /// Parameterless constructor, as XAML needs, that resolves the three services from
    /// ServiceDirectory.
    /// </summary>
    public FlowCorrelationsGlobalView()
    :this(
    ServiceDirectory.GetService<IViewService>(),
    ServiceDirectory.GetService<IPluginService>(),
    ServiceDirectory.GetService<BuiltinPluginService>() )
    {
    }

    public FlowCorrelationsGlobalView(IViewService viewService, IPluginService pluginService, BuiltinPluginService builtinPluginService)
    {
      // The XAML is loaded before the argument checks, so a null service fails construction only
      // after the element tree exists.
      InitializeComponent();
      if (viewService == null)
      {
        throw new ArgumentNullException("viewService");
      }

      if (pluginService == null)
      {
        throw new ArgumentNullException("pluginService");
      }

      if (builtinPluginService == null)
      {
        throw new ArgumentNullException("builtinPluginService");
      }

      _viewService = viewService;
      _pluginService = pluginService;
      _builtinPluginService = builtinPluginService;
    }

    private void VertSettings_Clicked(object sender, RoutedEventArgs e)
    {
      // The as casts turn a non-string selection into null, which the check below treats like no
      // selection.
      string pluginName = VerticalFlowCorrSource.SelectedValue as string;
      string entryPointName = VerticalCorrelation.SelectedValue as string;
      if (string.IsNullOrWhiteSpace(pluginName) || string.IsNullOrWhiteSpace(entryPointName))
      {
        return;
      }

      // The usage type keeps the vertical configuration separate from a horizontal one for the
      // same entry point.
      DisplaySettings(pluginName, entryPointName, FlowCorrelationEntryPointType.ComputationModelVertical);
    }

    private void HorzSettings_Clicked(object sender, RoutedEventArgs e)
    {
      string pluginName = HorizontalFlowCorrSource.SelectedValue as string;
      string entryPointName = Horizontalcorrelation.SelectedValue as string;
      if (string.IsNullOrWhiteSpace(pluginName) || string.IsNullOrWhiteSpace(entryPointName))
      {
        return;
      }

      // Same as the vertical handler, but with the horizontal selectors and usage type.
      DisplaySettings(pluginName, entryPointName, FlowCorrelationEntryPointType.ComputationModelHorizontal);
    }

    private void DisplaySettings(string pluginName, string entryPointName, FlowCorrelationEntryPointType usedAsType)
    {
      //search for the plugin
      UserControl view = null;
      Plugin plugin = null;
      FlowCorrelationEntryPoint entryPoint = null;

      // True only when an entry point, not just a plugin, matched among built-in plugins; it skips
      // the second search and routes the save.
      bool isBoundInternally = false;
      foreach (Plugin currentPlugin in _builtinPluginService.Plugins)
      {
        // Only FlowCorrelation plugins are considered, and names match case-insensitively under
        // the invariant culture, so "abc" and "ABC" select the same plugin.
        if (currentPlugin.PluginType == PluginType.FlowCorrelation && string.Compare(currentPlugin.DisplayName, pluginName, true, CultureInfo.InvariantCulture) == 0)
        {
          plugin = currentPlugin;
          foreach (FlowCorrelationEntryPoint tempEntryPoint in plugin.EntryPoints)
          {
            if (string.Compare(tempEntryPoint.DisplayName, entryPointName, true, CultureInfo.InvariantCulture) == 0)
            {
              // A stored entry point is reused only when plugin name, entry name and usage type
              // all match, so a vertical configuration is never offered for horizontal use.
              FlowCorrelationEntryPoint sourceFunc = getFlowCorrelationEntryPoints(_builtinPluginService.ConfiguredEntryPoints).FirstOrDefault(x => x.Plugin.Name == tempEntryPoint.Plugin.Name && x.Name == tempEntryPoint.Name && x.UsedAsType == usedAsType);
              // The dialog edits a new object; parameters go through their own Clone.
              entryPoint = CopyFlowCorrelationEntryPoint(sourceFunc ?? tempEntryPoint);
              isBoundInternally = true;
              // Set after copying because a plugin's default entry point may carry a different
              // usage.
              entryPoint.UsedAsType = usedAsType;
              // No view type and no view type name: the generic settings view with its own view
              // model is shown.
              if (entryPoint.ViewType == null && string.IsNullOrWhiteSpace(entryPoint.ViewTypeName))
              {
                view = new FlowCorrelationPluginSettings { DataContext = new FlowCorrelationPluginSettingViewModel(entryPoint) };
              }
              else if (entryPoint.ViewType != null)
              {
                // The view model type must have a constructor taking the entry point as its sole
                // argument.
                view = (UserControl)Activator.CreateInstance(entryPoint.ViewType);
                view.DataContext = Activator.CreateInstance(entryPoint.ViewModelType, new object[] { entryPoint });
              }
              else
              {
                // With only a type name, the entry point itself is the DataContext; if
                // Type.GetType cannot resolve the name it returns null and CreateInstance throws.
                view = (UserControl)Activator.CreateInstance(Type.GetType(entryPoint.ViewTypeName));
                view.DataContext = entryPoint;
              }

              break;
            }
          }

          // Stops at the first plugin whose name matches even when none of its entry points
          // matched; then isBoundInternally stays false and the external search runs.
          break;
        }
      }

      if (!isBoundInternally)
      {
        foreach (Plugin currentPlugin in _pluginService.Plugins)
        {
          if (currentPlugin.PluginType == PluginType.FlowCorrelation && string.Compare(currentPlugin.DisplayName, pluginName, true, CultureInfo.InvariantCulture) == 0)
          {
            plugin = currentPlugin;
            foreach (FlowCorrelationEntryPoint tempEntryPoint in plugin.EntryPoints)
            {
              if (string.Compare(tempEntryPoint.DisplayName, entryPointName, true, CultureInfo.InvariantCulture) == 0)
              {
                FlowCorrelationEntryPoint sourceFunc = getFlowCorrelationEntryPoints(_pluginService.ConfiguredEntryPoints).FirstOrDefault(x => x.Plugin.Name == tempEntryPoint.Plugin.Name && x.Name == tempEntryPoint.Name && x.UsedAsType == usedAsType);
                entryPoint = CopyFlowCorrelationEntryPoint(sourceFunc ?? tempEntryPoint);
                entryPoint.UsedAsType = usedAsType;
                if (entryPoint.ViewType == null && string.IsNullOrWhiteSpace(entryPoint.ViewTypeName))
                {
                  view = new FlowCorrelationPluginSettings { DataContext = new FlowCorrelationPluginSettingViewModel(entryPoint) };
                }
                else if (entryPoint.ViewType != null)
                {
                  view = (UserControl)Activator.CreateInstance(entryPoint.ViewType);
                  view.DataContext = Activator.CreateInstance(entryPoint.ViewModelType, new object[] { entryPoint });
                }
                else
                {
                  view = (UserControl)Activator.CreateInstance(Type.GetType(entryPoint.ViewTypeName));
                  view.DataContext = entryPoint;
                }

                break;
              }
            }

            break;
          }
        }
      }

      // view stays null when neither search matched an entry point, and nothing is shown.
      if (view != null)
      {
        // The copy is saved only when ShowDialog returns true; otherwise it is dropped with its
        // edits.
        if (_viewService.ShowDialog(view, CoreStrings.FlowCorrelationSettings, DialogMode.OkCancel, SizeToContent.WidthAndHeight))
        {
          if (isBoundInternally)
          {
            _builtinPluginService.SaveConfiguredEntryPoint(entryPoint);
          }
          else
          {
            _pluginService.SaveConfiguredEntryPoint(entryPoint);
          }
        }
      }
    }

    /// <summary>
    /// Plugin, LinkageInfo and the view types are copied as references; only the parameter list is
    /// rebuilt, one Clone per parameter.
    /// </summary>
    private FlowCorrelationEntryPoint CopyFlowCorrelationEntryPoint(FlowCorrelationEntryPoint entryPoint)
    {
      FlowCorrelationEntryPoint clone = new FlowCorrelationEntryPoint
      {
        Name = entryPoint.Name,
        DisplayName = entryPoint.DisplayName,
        EntryPointType = entryPoint.EntryPointType,
        FunctionName = entryPoint.FunctionName,
        LinkageInfo = entryPoint.LinkageInfo,
        Plugin = entryPoint.Plugin,
        UsedAsType = entryPoint.UsedAsType,
        ViewType = entryPoint.ViewType,
        ViewModelType = entryPoint.ViewModelType,
        ViewTypeName = entryPoint.ViewTypeName
      };

      foreach (var parameter in entryPoint.Parameters)
      {
        clone.Parameters.Add(parameter.Clone());
      }

      return clone;
    }

    /// <summary>
    /// Builds an eager list of the flow correlation entry points from a mixed sequence, dropping
    /// every other entry point type.
    /// </summary>
    private IEnumerable<FlowCorrelationEntryPoint> getFlowCorrelationEntryPoints(IEnumerable<EntryPoint> list)
    {
      var toReturn = new List<FlowCorrelationEntryPoint>();
      foreach (EntryPoint currentEntryPoint in list)
      {
        if (currentEntryPoint is FlowCorrelationEntryPoint)
        {
          toReturn.Add(currentEntryPoint as FlowCorrelationEntryPoint);
        }
      }

      return toReturn;
    }
  }
}
