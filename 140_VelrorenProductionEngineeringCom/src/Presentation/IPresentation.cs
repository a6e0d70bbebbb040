using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// How the desktop shows one network item: its identity, type, label, state and connections.
    /// </summary>
    public interface IPresentation
    {
        DurableId DurableId { get; }

        ModelItemType Type { get; }

        string Text { get; }

        bool IsValid { get; }

        bool IsWellOutlet { get; }

        int WellOutletPort { get; }

        IEnumerable<ModelItemConnection> GetConnections();

        ImageSource GetLargeImageSource(bool includeSelectedState, bool includeValidationState);
    }
}
