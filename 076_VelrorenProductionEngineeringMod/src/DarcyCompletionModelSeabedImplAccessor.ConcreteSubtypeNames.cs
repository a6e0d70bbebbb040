using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>DarcyCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDarcyCompletionModel mapped to the Seabed data store.
	/// </summary>
	public partial class DarcyCompletionModelSeabedImplAccessor : ImplAccessor<IImplDarcyCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
		{
			private static string[] ms_ConcreteSubtypeNames = new string[1]
			{"DarcyCompletionModelSeabedImplAccessor"};
		}
	}
}
