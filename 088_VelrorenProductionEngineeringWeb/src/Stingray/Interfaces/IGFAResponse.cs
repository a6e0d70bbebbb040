using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// Reads the flash fluid of an operation and produces a GFA string from it.
    /// </summary>
    public interface IGFAResponse
    {
        /// <summary>
        /// Gets the flash fluid from the first calculation option of the operation
        /// </summary>
        IFallibleOption<IFlashFluid> GetFlashFluid(
            IdTypePair idTypePair,        
            IDomainObjectMetadataProvider provider,
            IStatus status);

        /// <summary>
        /// Yields no value when no GFA can be produced, with the reason recorded in the status.
        /// </summary>
        IStrictOption<string> GetGFA(IFlashFluid fluid, IStatus status);
    }
}
