/*
 * Declares one lookup that maps a Type to an IGroupValidationScopeProvider.
 */
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain {

  public interface IValidationScopeFinder {

    IGroupValidationScopeProvider Find(Type item);
  }
}
