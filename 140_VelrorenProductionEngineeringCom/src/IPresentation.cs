using System.Collections.Generic;
using System.Drawing;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// How a model item is shown on the network diagrams: its type, name, state, bitmaps and the
    /// connections it takes part in.
    /// </summary>
    public interface IPresentation
    {
        DurableId DurableId { get; }

        ModelItemType Type { get; }

        string Text { get; }

        bool IsActive { get; }

        bool IsFlipped { get; }

        bool IsValid { get; }

        /// <summary>The colour that links of this item are drawn in.</summary>
        Color BaseColor { get; }

        /// <summary>The outlet ports of an advanced well, where they are drawn.</summary>
        IEnumerable<ModelItemPortPosition> AdvancedWellOutletPorts { get; }

        Bitmap GetSmallBitmap(bool includeSelectedState, bool includeValidationState);

        Bitmap GetLargeBitmap(bool includeSelectedState, bool includeValidationState);

        IEnumerable<ModelItemConnection> GetConnections();

        bool IsWellOutlet { get; }

        /// <summary>A well's type (production, injection or advanced), which sets its ports.</summary>
        Velroren.Production.Engineering.Model.StandardDomain.WellType WellType { get; }

        /// <summary>A well's tubing configuration.</summary>
        Velroren.Production.Engineering.Model.StandardDomain.TubingConfigType TubingConfigType { get; }

        /// <summary>The outlet port of the well that this link leaves, as a number.</summary>
        int WellOutletPort { get; }

        System.Windows.Media.ImageSource GetLargeImageSource(bool includeSelectedState, bool includeValidationState);

        System.Windows.Media.ImageSource GetSmallImageSource(bool includeSelectedState, bool includeValidationState);

        /// <summary>True for an item the network views don't show, such as a hidden well head.</summary>
        bool IsHidden { get; }

        /// <summary>The item's name followed by the port's, as status messages show it.</summary>
        string NameWithPort(ModelItemPort port);
    }

    /// <summary>One connection of a model item: which item and port it starts and ends at.</summary>
    public class ModelItemConnection
    {
        public ModelItemConnection(
            DurableId linkItemDroid,
            ModelItemType linkItemType,
            DurableId startItemDroid,
            ModelItemType startItemType,
            ModelItemPort startItemPort,
            DurableId endItemDroid,
            ModelItemType endItemType,
            ModelItemPort endItemPort)
        {
            LinkItemDroid = linkItemDroid;
            LinkItemType = linkItemType;
            StartItemDroid = startItemDroid;
            StartItemType = startItemType;
            StartItemPort = startItemPort;
            EndItemDroid = endItemDroid;
            EndItemType = endItemType;
            EndItemPort = endItemPort;
        }

        public DurableId LinkItemDroid { get; }

        public ModelItemType LinkItemType { get; }

        public DurableId StartItemDroid { get; }

        public ModelItemType StartItemType { get; }

        public ModelItemPort StartItemPort { get; }

        public DurableId EndItemDroid { get; }

        public ModelItemType EndItemType { get; }

        public ModelItemPort EndItemPort { get; }
    }
}
