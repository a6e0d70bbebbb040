namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Common.Radix.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    /// <summary>
    /// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplBlackOilFluid"/> mapped to the Seabed data store.
    /// </summary>
    public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            private static string[] ms_ConcreteSubtypeNames = new string[]
                {
                    @"BlackOilFluid"
                };
        }
    }
}
