/*
 * Declares a fluid source whose phase ratios can be overridden: UseFluidOverrides switches the
 * override, SetOverridePhaseRatios sets ratios directly, and TrySetOverridePhaseRatios takes the
 * flag and a function supplying the ratios, then returns a bool.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IOverrideFluidSource : IFluidRatios, IFluidSource, INuIdentifiable
    {
        #region Fields
        [ModelProperty()]
        bool UseFluidOverrides { get; set; }
        #endregion
        
        #region Methods
        void SetOverridePhaseRatios(IFluidRatios ratios);

        bool TrySetOverridePhaseRatios(bool useFluidOverride, Func<IFluidRatios> getFluidRatios);
        #endregion
    }
}
