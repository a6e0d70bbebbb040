using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// A connection as the geographic view edits it: the item at each of its ends. An end that is
    /// attached to nothing (or a missing connection) has a null id.
    /// </summary>
    internal class GISConnection
    {
        public GISConnection(ModelItemConnection connection)
        {
            Start = new EndPoint(connection?.StartItemDroid);
            End = new EndPoint(connection?.EndItemDroid);
        }

        public EndPoint Start { get; }

        public EndPoint End { get; }

        internal class EndPoint
        {
            public EndPoint(DurableId durableId)
            {
                DurableId = durableId;
            }

            public DurableId DurableId { get; }
        }
    }
}
