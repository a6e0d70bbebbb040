using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.
    /// </summary>
    public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Lists the concrete record type names this query processor answers for, so searches
            /// over named model items inherited from the named item processor can also return local
            /// constraint records.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
            {
                "LocalConstraintItem"
            };
        }
    }
}
