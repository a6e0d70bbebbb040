using System.ComponentModel;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Provides a common interface for interaction between nodes of the solution network
    /// </summary>
    /// <remarks>
    /// Abstracting the interface though an interface allows the use of mock objects during testing
    /// </remarks>
    public interface IFluidLinkViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the IPR model view model
        /// </summary>
        IIPRModelViewModel IPRModelViewModel { get; }
        /// <summary>
        /// Gets the IPR model type
        /// </summary>
        IPRModelType IPRModelType { get; }
        /// <summary>
        /// Gets the type of the fluid link
        /// </summary>
        FluidLinkType Type { get; }
        /// <summary>
        /// Gets the fluid entry type
        /// </summary>
        FluidEntryType FluidEntry { get; }
        /// <summary>
        /// Gets the zone associated with this boundary
        /// </summary>
        Zone AssociatedZone { get; }
        /// <summary>
        /// Gets the Pressure of this boundary
        /// </summary>
        double Pressure { get; }
        /// <summary>
        /// Gets a value indicating whether the flow link is valid
        /// </summary>
        bool IsValid { get; }
        /// <summary>
        /// Gets the Deviation of This Boundary
        /// </summary>
        double CompletionDeviationCalculated { get; }
        /// <summary>
        /// Gets the Diameter of this boundary
        /// </summary>
        double CasingIdCalculated { get; }
        /// <summary>
        /// Gets the FluidMode of this boundary
        /// </summary>
        FluidMode FluidMode { get; }
        /// <summary>
        /// Sets whether this view is active
        /// </summary>
        void SetActiveView(bool isActive);
        /// <summary>
        /// Gets or sets a value indicating whether the engine is calculating
        /// </summary>
        bool EngineIsCalculating { get; set; }
    }
}
