/*
 * String-keyed value dictionary that also carries an object type name as a string.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public interface IOdtDictionary : IDictionary<string, Object>
  {
    string ObjectType { get; }
  }
}
