using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Query
{
  /// <summary>
  /// Generic interface for querying services.  The query service operates on
  /// one domain object type at a time and so this interface is geared toward
  /// single object types.
  /// </summary>
  public interface IQueryCapable
  {
    /// <summary>
    /// Get all domain object implementations associated with the given type.
    /// </summary>
    IEnumerable<IDomainObjectImpl> GetAllImpl(Type interfaceType);

    /// <summary>
    /// Get all domain object implementations associated with the given type,
    /// that is, which are included in the domain object's query domain and also
    /// which satisfy the given predicate.  The primeProperties is a list of
    /// properties to prime into the implementation.
    /// </summary>
    IEnumerable<IDomainObjectImpl> QueryImpl(Type interfaceType, IPredicate backEndPredicate, string[] primeProperties);
  }
}
