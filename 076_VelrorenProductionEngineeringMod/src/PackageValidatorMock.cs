/*
 * An IPackageValidator whose TryValidateFluidPackage ignores its arguments and always returns
 * false, so no package is validated and the supplied set is never changed.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.PVTToolboxWrapper;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class PackageValidatorMock : IPackageValidator
    {
        #region IPackageVailidator

        public bool TryValidateFluidPackage(HashSet<FluidPackageType> validatedFluidPackageTypeHash, FluidPackageType fluidPackageType, string licensePath)
        {
            return false;
        }

        #endregion IPackageVailidator
    }
}
