using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  /// <summary>
  /// Implementation object that can produce new versions of itself, possibly into another data
  /// source.
  /// </summary>
  public interface IVersionableImpl
  {
    string Version { get; set; }
    /// <summary>
    /// visitor is used to walk the object's fields while the new version is built in
    /// targetDataSource.
    /// </summary>
    IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, 
      string versionInfo, INuDataSource targetDataSource);
    IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor,
      IVersionableImpl implVersion, object cloningContext, INuDataSource targetDataSource);
    /// <summary>
    /// Rule that decides how far related objects are followed when this object is cloned.
    /// </summary>
    SeabedDOGObject.CloningChaseTechnique GetCloningRule { get; }

    /// <summary>
    /// Using new version in a foreign data source that has its identifiers mapped to another
    /// data source there may be issues that need special handling.
    /// </summary>
    /// <param name="destinationDataSource">
    /// The destination data source where the verion is new.
    /// </param>
    bool IsForeignDataSource(INuDataSource destinationDataSource);
  }
}
