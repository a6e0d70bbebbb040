/*
 * Delegate signature for handlers that receive a sender and ObjectDeletedDispatchedEventArgs.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public delegate void ObjectDeletedDispatchedHandler(object sender, ObjectDeletedDispatchedEventArgs args);
}
