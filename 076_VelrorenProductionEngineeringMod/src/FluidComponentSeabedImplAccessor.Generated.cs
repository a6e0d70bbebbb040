/*
 * Declares part of the fluid component accessor, whose nested query processor extends the model
 * item query processor and lists the concrete entity subtype names it covers.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponent mapped to the Seabed data store.
    /// </summary>
    public partial class FluidComponentSeabedImplAccessor
        : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplFluidComponent>,
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal new partial class QueryProcessor
            : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds exactly one entry, the fluid component entity name; being static, this array
            /// is shared by every instance of this query processor.
            /// </summary>
            static private string[] ms_ConcreteSubtypeNames = new string[] {
                Velroren.Production.Engineering.Model.Contracts.Helper.ModelEntityNames.FluidComponent
            };
        }
    }
}
