/*
 * Supplies the primary-key operand list used when querying fluid components: the nested query
 * processor overrides the inherited key lookup so the key is the single FluidComponentId attribute
 * of the FluidComponent entity, resolved through the model and bound to that entity's table
 * reference.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region ImplAccessors

    /// <summary>
    /// <b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponent
    /// mapped to the Seabed data store. 
    /// </summary>
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor Class

        /// <summary>
        /// <b>QueryProcessor</b>
        /// </summary>
        internal new partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <override></override>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The entity is looked up by name on each call, and both the key attribute and the
                // table reference below are taken from it.
                var entity = Model.GetEntity(@"FluidComponent");
                // A one-element array, so the key is a single attribute rather than a composite.
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(@"FluidComponentId"),
                                                                GetSimpleTableReference(@"FluidComponent", entity))
                };
            }
        }

        #endregion
    }
    #endregion    
}
