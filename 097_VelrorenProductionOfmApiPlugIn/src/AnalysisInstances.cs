namespace Velroren.Production.Ofm.Api.PlugIn
{
  /// <summary>
  /// Defines the instance type  of a given Analysis'es view.
  /// <para>MAINLY used by UI layer.</para>
  /// </summary>
  public enum AnalysisInstances
  {
    /// <summary>
    /// There is only one view instance for an analysis for the lifetime of a Workspace.
    /// </summary>
    /// <remarks>Eg. This type of view is typically used for a Project View - I.e. showing all Wells in a Project (doesn't matter which Well is selected)</remarks>
    OnePerWorkspace,
    /// <summary>
    /// There can be multiple instances of an analysis for the lifetime of a Workspace. These instances wouldn't be related to each other.
    /// </summary>
    MultiplePerWorkspace,
    /// <summary>The name the chart plug-ins and the view host use for <see cref="OnePerWorkspace"/>.</summary>
    Single = OnePerWorkspace,
    /// <summary>The name the chart plug-ins and the view host use for <see cref="MultiplePerWorkspace"/>.</summary>
    Multiple = MultiplePerWorkspace,
    /// <summary>Two related views (the CDF chart); the view host does not launch it by itself.</summary>
    Dual,
    /// <summary>An older kind of view (the annotation manager); the view host does not launch it by itself.</summary>
    Legacy,
    /// <summary>A view that holds a selection of others (the dashboard); the view host does not launch it by itself.</summary>
    SingleSelection,
  }
}
