using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
  public static class BoundaryPairHelper
  {
    /// <summary>
    /// Retrieve IBoundaryPairExtension object as Zone, if associated Zone is on well.
    /// </summary>
    /// <param name="condition">IBoundaryPairExtension in interest</param>
    /// <returns>The Zone object with isolation flag, if condition associated with well.</returns>
    public static Zone GetLinkedZone(this IBoundaryPairExtension condition)
    {
      FluidLink link = condition.BoundaryNode as FluidLink;

      if (link == null)
      {
        return null;
      }

      if(link.Location != null && link.Location is DownholeLocation)
      {
        return link.GetAssociatedZone();
      }

      return null;
    }
  }
}
