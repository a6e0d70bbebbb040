/*
 * Parameterless delegate that returns an IDomainObjectCollection of an identifiable type, so a
 * list can be supplied by a callback.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
  public delegate IDomainObjectCollection<TrackedType> TrackedListUpdater<TrackedType>() where TrackedType : INuIdentifiable;
}
