using Velroren.Production.Ofm.Common.Dashboard;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Models;

namespace Velroren.Production.Ofm.Common.Inspection
{
    /// <summary>
    /// Interface representing the spector service to be assigned to the SpectorServiceReceiver.
    /// </summary>
    public interface ISpectorService
    {
        /// <summary>
        /// Gets a value indicating whether the current selection is activated or not.
        /// </summary>
        bool IsActivated { get; }

        /// <summary>
        /// Refreshes the current spector part which contains the active gadget.
        /// </summary>
        /// <param name="pickInfo">The object containing the current pick info.</param>
        void Pick(PickInfo pickInfo);

        /// <summary>
        /// Clears the current pick info and the spector.
        /// </summary>
        /// <param name="pickInfo">The object containing the current pick info.</param>
        void Clear(PickInfo pickInfo);

        /// <summary>
        /// Refreshes the active gadget in the use control so that its content is re-rendered.
        /// </summary>
        void RefreshActiveGadget();

        /// <summary>
        /// Registers a new gadget into the available gadgets.
        /// </summary>
        /// <param name="manifest">The manifest representing a dashboard item.</param>
        void RegisterGadget(GadgetManifest manifest);
    }
}
