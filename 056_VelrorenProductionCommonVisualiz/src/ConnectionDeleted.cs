namespace Velroren.Production.Common.Visualization.Model.Impl
{
    using Velroren.Production.Common.Visualization.Model;
    using Velroren.Production.Common.Visualization.Primitives;

    /// <summary>	An event to signify that a Connection ( object that represents a connection between two nodes) has been deleted. </summary>
    internal class ConnectionDeleted : IConnectionDeleted
    {
        /// <summary>
        /// Identifier of the connection that was removed; assigned only by the constructor.
        /// </summary>
        public Id Id { get; private set; }

        public ConnectionDeleted(Id id)
        {
            Id = id;
        }
    }
}
