using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
	/// </summary>
	public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Inner Class QueryProcessor

		/// <summary>
		/// <b>QueryProcessor</b> is the query processor for Seabed IImplESP implementation accessor.
		/// </summary>
		internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// Lists the concrete subtype names this query processor covers, with a single entry:
			/// the ESP type name from Resources. Because the field is static, every QueryProcessor
			/// instance shares this one array.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { Resources.ESP_TYPE };

		} // End class QueryProcessor

		#endregion
	}
}
