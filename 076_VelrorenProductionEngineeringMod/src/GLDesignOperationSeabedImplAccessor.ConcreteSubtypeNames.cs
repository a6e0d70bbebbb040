#region Using Directives


using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

#endregion Using Directives

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region GLDesignOperationSeabedImplAccessor Class

    #region Class Documentation

    /// <summary>
    /// <para><b>GLDesignOperationSeabedImplAccessor</b> is the implementation 
    /// accessor for IImplGLDesignOperation mapped to the Seabed data store.</para>
    /// </summary> 
    #endregion Class Documentation
    public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
        IAbstractEntityImplAccessor<IImplOperation>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Internal Properties

        #region QueryProcessor Class

        /// <summary>
        /// GLDesignOperationSeabedImplAccessor.QueryProcessor
        ///     This is the remote version of the query processor that takes care of 
        /// requests that are marked for remote queries. This should be implemented 
        /// once for each accessor class. The processor here should do the following.
        /// 1. Get all the parameters from the remote request.
        /// 2. Either create using the new operator or use the static helper class 
        ///    (developers should write one such helper using the template if there are reads that 
        ///     would materialize different types) to create an accessor of the appropriate type.
        /// 3. Call the appropriate methods on the service interface(s).
        /// 4. Deserialize responses from the service into proper objects that will be included.
        /// 5. Call the RPI to include the new objects. 
        /// 
        /// Note that if this is a class that can have multiple accessor because of multiple stores
        /// that work the same way then the same helper as in 2 should be used to keep all construction
        /// logic in one class.
        /// </summary>
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            private static string[] ms_ConcreteSubtypeNames = new string[] { "" };
        }
        #endregion QueryProcessor Class

        #endregion Internal Properties
    }
    #endregion GLDesignOperationSeabedImplAccessor Class
}
