using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class ModelSeabedImpl
	{
		/// <summary>
		/// Each Update...Cache method hands its own cache field and matching dispatcher to the
		/// shared base refresh, so every list is refreshed the same way; a new list needs its
		/// field, dispatcher and method kept paired.
		/// </summary>
		virtual public void UpdateFluidsCache(System.Collections.Generic.IEnumerable<IImplFluid> collection)
		{
			// The dispatcher passed here must be the one for fluids; passing another list's
			// dispatcher would route this list's removal handling to the wrong place.
			base.UpdateCollectionCache(fluidsCache, collection, rc9n1b4feiu1g3mat5fq1a_yofb_vd);
		}
		
		virtual public void UpdateGISBookmarksCache(System.Collections.Generic.IEnumerable<IImplGISBookmark> collection)
		{
			base.UpdateCollectionCache(gisBookmarksCache, collection, rq6arl6i2f3crbp1ezndpgbevf_te78l_ia7);
		}
		
		virtual public void UpdateGISLayerPropertiesCache(System.Collections.Generic.IEnumerable<IImplGISLayerProperty> collection)
		{
			base.UpdateCollectionCache(gisLayerPropertiesCache, collection, egqutu7o1qy8m07z5gm__s1e1j2trslo02t52b1kdz);
		}
		
		virtual public void UpdateModelPropertiesCache(System.Collections.Generic.IEnumerable<IImplModelProperty> collection)
		{
			base.UpdateCollectionCache(modelPropertiesCache, collection, f8bt1ured0nsg3i4t59y9i3zktiwjzxuvybd4h0);
		}
		
		virtual public void UpdateNetworksCache(System.Collections.Generic.IEnumerable<IImplNetwork> collection)
		{
			base.UpdateCollectionCache(networksCache, collection, fd_q8m1jbdb670qdd22qxuxib_hhyvu0);
		}
		
		virtual public void UpdateOperationsCache(System.Collections.Generic.IEnumerable<IImplOperation> collection)
		{
			base.UpdateCollectionCache(operationsCache, collection, b_bjfo10n27r5qnyov139db40_uv89sh9b);
		}
		
		virtual public void UpdateSeawaterGeothermalTableCache(System.Collections.Generic.IEnumerable<IImplSeawaterGeothermalSurvey> collection)
		{
			base.UpdateCollectionCache(seawaterGeothermalSurveysCache, collection, xf9q9wovq3dhurojv5jm1946o1vvrp3jxwoykpogpmm5fck);
		}
		
		virtual public void UpdateTemplateWellsCache(System.Collections.Generic.IEnumerable<IImplWellHead> collection)
		{
			base.UpdateCollectionCache(wellHeadsCache, collection, dxnwjen0w59c6jfw_a44mkzjlonif2_4rvyk3);
		}
	}
}
