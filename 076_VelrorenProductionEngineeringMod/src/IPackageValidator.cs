namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    
    /// <summary>
    /// Validates license usage of the given <see cref="FluidPackageType">FluidPackageType</see>.
    /// </summary>
    public interface IPackageValidator
    {
        #region Methods
        /// <summary>
        /// Attempts to validate license usage of a <see cref="FluidPackageType">FluidPackageType</see>.
        /// </summary>
        bool TryValidateFluidPackage(HashSet<FluidPackageType> validatedFluidPackageTypeHash, FluidPackageType fluidPackageType, string licensePath);
        #endregion
    }
}
