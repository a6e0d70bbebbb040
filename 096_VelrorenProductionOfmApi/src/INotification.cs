using System;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents a change that has occurred inside the object being monitored.
    /// </summary>
    public interface INotification
    {
        /// <summary>
        /// Gets the path to the node that has changed.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets the change action notification property.
        /// </summary>
        ChangeAction Action { get; }
    }
}
