using System.Linq;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  /// <summary>
  /// Defines a visitor's Status.
  /// </summary>
  public enum VisitorStatus
  {
    /// <summary>
    /// Unvisited.
    /// </summary>
    Unvisited = 0,

    /// <summary>
    /// Visited.
    /// </summary>
    Visited,

    /// <summary>
    /// Visited and Updated.
    /// </summary>
    VisitedAndUpdated,

    /// <summary>
    /// Forced exclusion from the result of Visit.
    /// Valid only during the first visit.
    /// </summary>
    Excluded,
  }
}
