/*
 * Declares a contract for holding a set of DurableId selections, reporting whether it is active,
 * and resetting it.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IAdvancedWellCopyPasteService
    {
        void SetSelectedItems(IEnumerable<DurableId> selectedItems);
        IEnumerable<DurableId> SelectedItems { get; }

        bool IsActive { get; }

        void Reset();
    }
}
