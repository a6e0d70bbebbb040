/*
 * Process-wide cache of horizontal and vertical flow-correlation entry points, gathered from the
 * built-in plugin service and the general plugin service. Each list is built on first read under
 * its own lock. A change to either service's plugin collection clears both lists, so the next read
 * rebuilds them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
  internal class PluginsHelper
  {
    private readonly object _horizontalLock = new object();
    private readonly object _verticalLock = new object();

    /// <summary>
    /// Lazy&lt;T&gt; without a factory calls the public parameterless constructor, and by default
    /// builds the instance once even under concurrent first access.
    /// </summary>
    private static readonly Lazy<PluginsHelper> _instance = new Lazy<PluginsHelper>();
    /// <summary>
    /// Singleton of <see cref="PluginsHelper"/> 
    /// </summary>
    public static PluginsHelper Instance => _instance.Value;

    public PluginsHelper()
    {
      // Both services are resolved once here, with the built-in service listed first.
      PluginCollection = new List<IPluginService>(new IPluginService[]{ServiceDirectory.GetService<BuiltinPluginService>(), ServiceDirectory.GetService<IPluginService>()});
      PluginCollection.ForEach(p => p.PluginsCollectionChanged += OnPluginCollectionChanged);
    }
    private List<IPluginService> PluginCollection { get; }

    /// <summary>
    /// The arguments are ignored: any change in either service drops both caches, not only the
    /// affected direction.
    /// </summary>
    private void OnPluginCollectionChanged(object _, NotifyCollectionChangedEventArgs __)
    {
      _verticalCorrelationEntryPoints = null;
      _horizontalCorrelationEntryPoints = null;
    }

    #region Flow correlation methods
    private List<FlowCorrelationEntryPoint> _horizontalCorrelationEntryPoints;
    public IEnumerable<FlowCorrelationEntryPoint> HorizontalFlowCorrelationEntryPoints
    {
      get
      {
        // Fast path without the lock once the list exists.
        if (_horizontalCorrelationEntryPoints != null) return _horizontalCorrelationEntryPoints;

        lock (_horizontalLock)
        {
          // Checked again inside the lock so that threads queued behind the first builder reuse
          // its list instead of rebuilding it.
          if (_horizontalCorrelationEntryPoints == null)
          {
            var entryPoints = MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(PluginCollection, FlowCorrelationEntryPointType.HorizontalFlow);
            // ToList materializes the query so later reads do not re-enumerate the plugins.
            _horizontalCorrelationEntryPoints = entryPoints.ToList();
          }
        }

        return _horizontalCorrelationEntryPoints;
      }
    }

    private List<FlowCorrelationEntryPoint> _verticalCorrelationEntryPoints;
    public IEnumerable<FlowCorrelationEntryPoint> VerticalFlowCorrelationEntryPoints
    {
      get
      {
        if (_verticalCorrelationEntryPoints != null) return _verticalCorrelationEntryPoints;

        lock (_verticalLock)
        {
          if (_verticalCorrelationEntryPoints == null)
          {
            // Same double check as the horizontal list, under the separate vertical lock so the
            // two lists can build independently.
            var entryPoints = MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(PluginCollection, FlowCorrelationEntryPointType.VerticalFlow);
            _verticalCorrelationEntryPoints = entryPoints.ToList();
          }
        }

        return _verticalCorrelationEntryPoints;
      }
    }
    #endregion
  }
}
