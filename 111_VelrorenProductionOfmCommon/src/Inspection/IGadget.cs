using System;

namespace Velroren.Production.Ofm.Common.Inspection
{
    /// <summary>
    /// Interface representing the base contract for implementing a gadget within a panel.
    /// </summary>
    public interface IGadget : IDisposable
    {
        /// <summary>
        /// Updates the DataPoints to be displayed by a spector panel, while being able to communicate with the other spector panels about what is being trended.
        /// </summary>
        /// <param name="pickInfo">The object containing the current pick info.</param>
        void Update(PickInfo pickInfo);
    }
}
