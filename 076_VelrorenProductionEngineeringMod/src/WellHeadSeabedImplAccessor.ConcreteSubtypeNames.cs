using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary><b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped to the Seabed data store.</summary>
	public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Protected Internal Classes

		/// <summary><b>QueryProcessor</b> is the query processor of <b>WellHeadSeabedImplAccessor</b> .</summary>
		internal partial class QueryProcessor : global::Velroren.Production.Engineering.Model.StandardDomain.EquipmentSeabedImplAccessor.QueryProcessor
		{
			#region Constants and Read-only's

			private static string[] ms_ConcreteSubtypeNames = new[] { "WELLHEAD" };

			#endregion

		}
		#endregion
	}
}
