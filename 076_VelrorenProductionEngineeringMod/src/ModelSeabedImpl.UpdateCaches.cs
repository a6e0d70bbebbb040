/*
 * Refreshes this partial class's per-kind caches of model items. Each of the eight public virtual
 * methods forwards its incoming collection to the inherited UpdateCollectionCache, together with
 * the cache field for that kind and the matching Dispatch...Deleted method. The methods share no
 * state with each other, and they impose no call order.
 */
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
		/// Each method is virtual, so a subclass can replace how one kind's cache is refreshed
		/// without affecting the others.
		/// </summary>
		virtual public void UpdateFluidsCache(System.Collections.Generic.IEnumerable<IImplFluid> collection)
		{
			base.UpdateCollectionCache(fluidsCache, collection, DispatchFluidsDeleted);
		}
		
		virtual public void UpdateGISBookmarksCache(System.Collections.Generic.IEnumerable<IImplGISBookmark> collection)
		{
			base.UpdateCollectionCache(gisBookmarksCache, collection, DispatchGisBookmarkDeleted);
		}
		
		virtual public void UpdateGISLayerPropertiesCache(System.Collections.Generic.IEnumerable<IImplGISLayerProperty> collection)
		{
			base.UpdateCollectionCache(gisLayerPropertiesCache, collection, DispatchGisLayerPropertyDeleted);
		}
		
		virtual public void UpdateModelPropertiesCache(System.Collections.Generic.IEnumerable<IImplModelProperty> collection)
		{
			base.UpdateCollectionCache(modelPropertiesCache, collection, DispatchModelPropertyDeleted);
		}
		
		virtual public void UpdateNetworksCache(System.Collections.Generic.IEnumerable<IImplNetwork> collection)
		{
			base.UpdateCollectionCache(networksCache, collection, DispatchNetworkDeleted);
		}
		
		virtual public void UpdateOperationsCache(System.Collections.Generic.IEnumerable<IImplOperation> collection)
		{
			base.UpdateCollectionCache(operationsCache, collection, DispatchOperationDeleted);
		}
		
		/// <summary>
		/// Although the name says table, the items are surveys and go to
		/// seawaterGeothermalSurveysCache.
		/// </summary>
		virtual public void UpdateSeawaterGeothermalTableCache(System.Collections.Generic.IEnumerable<IImplSeawaterGeothermalSurvey> collection)
		{
			base.UpdateCollectionCache(seawaterGeothermalSurveysCache, collection, DispatchSeawaterGeothermalSurveyDeleted);
		}
		
		/// <summary>
		/// Template wells arrive as IImplWellHead items and are stored in wellHeadsCache with the
		/// well-head dispatcher.
		/// </summary>
		virtual public void UpdateTemplateWellsCache(System.Collections.Generic.IEnumerable<IImplWellHead> collection)
		{
			base.UpdateCollectionCache(wellHeadsCache, collection, DispatchWellHeadDeleted);
		}
	}
}
