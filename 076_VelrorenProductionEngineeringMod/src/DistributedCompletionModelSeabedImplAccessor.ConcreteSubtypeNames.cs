/*
 * Declares part of the Seabed-backed accessor for distributed completion models. It also serves as
 * an accessor for completion models and model items. Its nested query processor extends the
 * completion model accessor's query processor and adds a static list of concrete subtype names.
 */
#region Using Directives

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using ImplQuery = System.Collections.Generic.IEnumerable<Velroren.Production.Engineering.Model.StandardDomain.IImplDistributedCompletionModel>;
 
#endregion




namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region DistributedCompletionModelSeabedImplAccessor
    /// <summary>
    /// 	<para>
    ///      <b>DistributedCompletionModelSeabedImplAccessor</b> is the
    /// implementation accessor for IImplDistributedCompletionModel mapped to the
    /// Seabed data store.
    /// 	</para>
	/// </summary>
    public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {
	
			#region Members
			/// <summary>
			/// Holds exactly one subtype name. It is static, so every query processor instance
			/// shares the same array.
			/// </summary>
			static private string[] ms_ConcreteSubtypeNames = new string[] { @"DistributedCompletionModel" };
			#endregion
	
    	}
		#endregion
	}
	#endregion
}
