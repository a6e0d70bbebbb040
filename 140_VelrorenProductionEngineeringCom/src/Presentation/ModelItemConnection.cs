using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>
    /// A connection of the network as the presentation shows it: the link item and the items and
    /// ports at its two ends.
    /// </summary>
    public class ModelItemConnection
    {
        public ModelItemConnection(DurableId linkItemDroid, ModelItemType linkItemType,
            DurableId startItemDroid, ModelItemType startItemType, ModelItemPort startItemPort,
            DurableId endItemDroid, ModelItemType endItemType, ModelItemPort endItemPort)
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
