using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>The network editing service of the desktop: copy, cut, paste and delete of model items.</summary>
    public interface IPresentationService
    {
        /// <summary>Pastes copies of the items and returns the new items' ids.</summary>
        DurableId[] CopyAndPaste(PasteArgs pasteArgs);

        /// <summary>Moves the cut items to the paste target.</summary>
        void CutAndPaste(PasteArgs pasteArgs);

        void Delete(DurableId[] itemIds, bool deleteLinkedConnectors = true);
    }
}
