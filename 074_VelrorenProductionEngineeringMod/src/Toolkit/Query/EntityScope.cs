namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query 
{
  /// <summary>
  /// Tells metamodel, user project and reference entities apart.
  /// </summary>
  public enum EntityScope
  {
    /// <summary>
    /// Meta scope indicates an entity that represents part of a solution's meta model.
    /// </summary>
    Meta,
    /// <summary>
    /// Project scope indicates an entity that represents user data.
    /// </summary>
    Project,
    /// <summary>
    /// Reference scope indicates an entity that represents reference data.
    /// </summary>
    Reference
  }
}
