using System;
using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// A service class that holds all available root-node analysis'es.
  /// </summary>
  public class RootNodeService
  {
    #region Lazy
    /// <summary>
    /// Lazy&lt;T&gt; defaults to thread-safe creation, so exactly one instance exists. RootNode
    /// stays null until a caller assigns it.
    /// </summary>
    private static readonly Lazy<RootNodeService> Lazy = new Lazy<RootNodeService>(() => new RootNodeService());
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>
    /// The instance.
    /// </value>
    public static RootNodeService Instance { get { return Lazy.Value; } }
    #endregion

    /// <summary>
    /// Gets or sets the root node.
    /// </summary>
    /// <value>
    /// The root node.
    /// </value>
    public Dictionary<string, AnalysisNode> RootNode { get; set; }
  }
}
