/*
 * Declares two Initialize overloads, one taking a pair of equipment DurableIds and one taking a
 * sequence of them, and a parameterless Fix.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public interface IWellStreamEquipmentService {

    void Initialize(DurableId firstEquipment, DurableId secondEquipment);

    void Initialize(IEnumerable<DurableId> items);

    void Fix();
  }
}
