/*
 * Data accessor whose connection can be replaced through SetConnection, paired with a
 * ConnectionChanged event for listeners.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  public interface IReconnectableDataAccessor
  {
    event EventHandler ConnectionChanged;

    void SetConnection(AbstractDataSourceConnection connection);
  }
}
