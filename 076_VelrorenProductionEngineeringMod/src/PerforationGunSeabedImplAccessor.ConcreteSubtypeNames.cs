/*
 * Adds to the perforation gun accessor a nested query processor that inherits the named-item
 * Seabed query processor and holds a list of concrete subtype names.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Common.Radix;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Accessor

	/// <summary>
	/// <b>PerforationGunSeabedImplAccessor</b> is the implementation accessor for IImplPerforationGun mapped to the Seabed data store.
	/// </summary>
	public partial class PerforationGunSeabedImplAccessor : ImplAccessor<IImplPerforationGun>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Class-implementation

		internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Holds exactly one entry, taken from nameof so it tracks any rename of NamedItem;
			/// being static, the array is shared by every QueryProcessor instance.
			/// </summary>
			static string[] ms_ConcreteSubtypeNames = new string[]{nameof(NamedItem)};
		}
		#endregion
	}
	#endregion
}
