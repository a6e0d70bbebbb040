/*
 * Creates, deletes and enumerates implementation objects of a bridge interface type from an object
 * array of initial values, optionally as a clone.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public interface IImplFactory<BridgeInterfaceType>
  {
    BridgeInterfaceType CreateImpl(object[] initValuePairs, bool isClone);
    BridgeInterfaceType CreateImplInstance(object[] initValuePairs);
    bool DeleteImpl(BridgeInterfaceType impl);
    ICollection<BridgeInterfaceType> GetAllImpl();
  }
}
