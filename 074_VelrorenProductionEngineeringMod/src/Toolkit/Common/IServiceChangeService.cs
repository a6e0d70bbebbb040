/*
 * Declares four events for adding and removing services, each carrying ServiceEventArgs, in paired
 * present and past tense forms.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Zeeland;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{

  public interface IServiceChangeService
  {
    event EventHandler<ServiceEventArgs> ServiceAdded;
    event EventHandler<ServiceEventArgs> ServiceAdding;
    event EventHandler<ServiceEventArgs> ServiceRemoved;
    event EventHandler<ServiceEventArgs> ServiceRemoving;
  }
}
