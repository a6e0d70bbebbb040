using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>The view model of a completion's IPR model, as the fluid link and completion editors see it.</summary>
    public interface IIPRModelViewModel
    {
        /// <summary>The IPR model shown.</summary>
        CompletionModel Model { get; }

        /// <summary>Whether the model's inputs validate.</summary>
        bool IsValid { get; }

        /// <summary>Whether the model's inflow is calculated on gas or on liquid.</summary>
        IPRCalculationBasis IPRCalculationBasis { get; }

        /// <summary>The fluid link whose inflow the model describes.</summary>
        IFluidLinkViewModel FluidLinkViewModel { get; }
    }
}
