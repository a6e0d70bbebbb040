using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// Gives the rate constraint names of an operation.
    /// </summary>
    public interface IRateConstraintNamesGetter
    {
        /// <summary>
        /// Gets the rate constraint names from the datatransfer modulebeing called by the webservice class (we should have passed this in but didn't).
        /// If the dto cannot be found (cause we do not have pipesim.dll or we are not in PS1) look to each node component for any with names that 'appear' to be
        /// in the constraint map. If we do find any we will pull from any 'Measurement' on that item with options for a number of PT specific
        /// measurements (which map to the rate names) and return out as the constraint map. We will make all PT names the same (for simplicity)
        /// </summary>
        IFallibleOption<Dictionary<string, string>> GetRateConstraintNames(Operation operation, IStatus status,
            IDomainObjectMetadataProvider provider);
    }
}
