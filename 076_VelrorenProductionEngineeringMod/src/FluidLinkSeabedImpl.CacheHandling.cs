/*
 * Builds and caches a map from attribute keys to property names for a fluid link, loads the
 * completion test points owned by the root part through a select query, and drops cached related
 * objects on request. The map is built on the first call and the same instance is returned
 * afterwards. OnUncache runs the base uncache and then clears each related-object cache in turn.
 * The deletion handlers check the sender's DELETED state flag before clearing the cache that
 * matches the deleted object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using StC = Velroren.Production.Engineering.Model.StandardDomain.StarfishSchemaConstants;

namespace Velroren.Production.Engineering.Model.StandardDomain
{   
    public abstract partial class FluidLinkSeabedImpl: EquipmentSeabedImpl, IImplFluidLink
    {
		#region Protected properties
        /// <summary>
        /// Built lazily: later calls return the same dictionary without rebuilding it, so the
        /// entries added below are fixed for the object's lifetime.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
			if(partToAttributePropertyPairsMap == null)
			{
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 31 matches the 31 entries added below.
                Dictionary<string, IList<string>> mapKeyToPropertylist = new  Dictionary<string, IList<string>>(31);


				// In this first group each key maps to a one-element list holding the same
				// constant.
				mapKeyToPropertylist.Add(StC.EnableGaugeLiftedFluidTemperature, new string[]{StC.EnableGaugeLiftedFluidTemperature});
				mapKeyToPropertylist.Add(StC.EnablePressureModelling, new string[]{StC.EnablePressureModelling});
				mapKeyToPropertylist.Add(StC.IsTrackingFluid, new string[]{StC.IsTrackingFluid});
				mapKeyToPropertylist.Add(StC.UseAdvancedWellRateCalculation, new string[]{StC.UseAdvancedWellRateCalculation});
				mapKeyToPropertylist.Add(StC.UseGlobalReservoirStreamProperties, new string[]{StC.UseGlobalReservoirStreamProperties});
				mapKeyToPropertylist.Add(StC.UseVLPTemperatureProfile, new string[]{StC.UseVLPTemperatureProfile});
				mapKeyToPropertylist.Add(StC.UseWetGasCorrectionFactor, new string[]{StC.UseWetGasCorrectionFactor});
				mapKeyToPropertylist.Add(StC.DimensionalPrimaryKey, new string[]{StC.DimensionalPrimaryKey});
				mapKeyToPropertylist.Add(StC.FutureTraceName, new string[]{StC.FutureTraceName});
				mapKeyToPropertylist.Add(StC.CustomFinite, new string[]{StC.CustomFinite});
				mapKeyToPropertylist.Add(StC.FluidMeasurementPoint, new string[]{StC.FluidMeasurementPoint});
				mapKeyToPropertylist.Add(StC.GasMeasurementPoint, new string[]{StC.GasMeasurementPoint});
				mapKeyToPropertylist.Add(StC.INJCompletionInletLocation, new string[]{StC.INJCompletionInletLocation});
				mapKeyToPropertylist.Add(StC.WaterMeasurementPoint, new string[]{StC.WaterMeasurementPoint});
				mapKeyToPropertylist.Add(StC.DownhillDownstreamFlowPath, new string[]{StC.DownhillDownstreamFlowPath});
				mapKeyToPropertylist.Add(StC.DownhillFlowPath, new string[]{StC.DownhillFlowPath});
				mapKeyToPropertylist.Add(StC.DownhillUpstreamFlowPath, new string[]{StC.DownhillUpstreamFlowPath});
				mapKeyToPropertylist.Add(StC.DownstreamFlowPath, new string[]{StC.DownstreamFlowPath});
				mapKeyToPropertylist.Add(StC.SubschematicFirstFlowPath, new string[]{StC.SubschematicFirstFlowPath});
				// The literal "RDBMS_ID" is the same key read with GetInt when test points are
				// queried.
				mapKeyToPropertylist.Add("RDBMS_ID", new string[]{"RDBMS_ID"});
				// From here to the end, each key maps to its separate ...Name constant rather than
				// to itself.
				mapKeyToPropertylist.Add(StC.SubschematicHostFlowPath, new string[]{StC.SubschematicHostFlowPathName});
				mapKeyToPropertylist.Add(StC.UphillDownstreamFlowPath, new string[]{StC.UphillDownstreamFlowPathName});
				mapKeyToPropertylist.Add(StC.UphillFlowPath, new string[]{StC.UphillFlowPathName});
				mapKeyToPropertylist.Add(StC.UphillUpstreamFlowPath, new string[]{StC.UphillUpstreamFlowPathName});
				mapKeyToPropertylist.Add(StC.UpstreamFlowPath, new string[]{StC.UpstreamFlowPathName});
				mapKeyToPropertylist.Add(StC.WellheadTestMeasurementPoint, new string[]{StC.WellheadTestMeasurementPointName});
				mapKeyToPropertylist.Add(StC.BlackOilFluid, new string[]{StC.BlackOilFluidName});
				mapKeyToPropertylist.Add(StC.CompositionalFluid, new string[]{StC.CompositionalFluidName});
				mapKeyToPropertylist.Add(StC.MFLFluid, new string[]{StC.MFLFluidName});
				mapKeyToPropertylist.Add(StC.GravelPack, new string[]{StC.GravelPackName});
				mapKeyToPropertylist.Add(StC.Completion, new string[]{StC.CompletionName});
				// Every entry sits under the single empty-string part key; Dictionary.Add throws
				// on a duplicate key, so the constants added above must all differ.
				partToAttributePropertyPairsMap.Add(string.Empty, mapKeyToPropertylist);
			}
            return partToAttributePropertyPairsMap;
        }
        #endregion

		#region Public Properties
		/// <summary>
		/// Returns a new collection on every call, filled by a query constrained to this object's
		/// owner.
		/// </summary>
		private DomainObjectCollection<IImplCompletionTestPoint> AquireCompletionTestPoints()
		{
			DomainObjectCollection<IImplCompletionTestPoint> localCompletionTestPoints =
            DomainObjectCollectionFactory<IImplCompletionTestPoint>.NewCollection();

            ISelectQuery aalCompletionTestPointSelectQuery =
            CompletionTestPointSelectWithOwnerConstraint(OdtDataSource.StarfishMetaModel,
            StarfishQueryFactory);

            // The root part is fetched three times with RETRIEVED_OR_NEW: once for the flag
            // telling whether it already exists (not IsNew), and once each for its type name and
            // its RDBMS_ID integer, which are passed to the query as value operands.
            localCompletionTestPoints.AddRange(QueryEntities<IImplCompletionTestPoint>(aalCompletionTestPointSelectQuery.TableReference as ISimpleTableReference, aalCompletionTestPointSelectQuery,
			!GetRootPart(EntityCreateOption.RETRIEVED_OR_NEW).IsNew,
			StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.RETRIEVED_OR_NEW).Type.ToString())),
			StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GetRootPart(EntityCreateOption.RETRIEVED_OR_NEW).GetInt("RDBMS_ID")))
			));
			
			// The collection is marked LIMITED_PAGED_OUT before it is returned.
			localCompletionTestPoints.CacheState = CollectionCacheState.LIMITED_PAGED_OUT;
			// The subscription ties later deletions of these test points to this instance's
			// handler.
			SubscribeToObjectDeleted<IImplCompletionTestPoint>(localCompletionTestPoints, this, OnCompletionTestPointObjectDeleted);
			return localCompletionTestPoints;
		}
		
		/// <summary>
		/// The base uncache runs first, then nine related-object caches are cleared one after
		/// another.
		/// </summary>
		protected override void OnUncache()
        {
			base.OnUncache();
			UncacheCompletion();
			UncacheGravelPack();
			UncacheBlackOilFluid();
			UncacheCompositionalFluid();
			UncacheMFLFluid();
			UncacheCompletions();
			UncacheCompletionTestPoints();
			UncacheCompletionConingPoints();
			UncacheFluids();
        }
		
        /// <summary>
        /// Always returns false, so no part is ever assigned by name here.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
			return false; 
		}
		#region Private Methods
        /// <summary>
        /// Each of these helpers calls Uncache on its own cache field.
        /// </summary>
        internal void UncacheBlackOilFluid(bool force=false) { blackOilFluidCache.Uncache(); }
		internal void UncacheCompositionalFluid(bool force=false) { compositionalFluidCache.Uncache(); }
		internal void UncacheMFLFluid(bool force=false) { mflFluidCache.Uncache(); }
		#region Cross-model references handling
		
		/// <summary>
		/// The sender is cast directly, so a sender that is not an IDictionaryObjectEx throws
		/// InvalidCastException.
		/// </summary>
		private void OnGravelPackDeleted(object sender, EventArgs e)
		{
			var deleted = ((IDictionaryObjectEx)sender);
			// The masked comparison matches DELETED even when other state flags are set at the
			// same time.
			if ((deleted.State & IdoState.DELETED) == IdoState.DELETED)
			{
				UncacheGravelPack(true);
			}
		}
		#endregion
		internal void UncacheCompletion(bool force=false) { compModelCache.Uncache(); }
		internal void UncacheCompletionConingPoints(bool force=false) { coningPointsCache.Uncache(); }
		internal void UncacheFluids(bool force=false) { fluidsCache.Uncache(); }
		/// <summary>
		/// A deleted completion clears completionModelsCache, the cache that UncacheCompletions
		/// empties, rather than compModelCache.
		/// </summary>
		private void OnCompletionDeleted(object sender, EventArgs e)
		{
			var deleted = ((IDictionaryObjectEx)sender);
			if ((deleted.State & IdoState.DELETED) == IdoState.DELETED)
			{
				UncacheCompletions(true);
			}
		}
		internal void UncacheGravelPack(bool force=false) { gravelCache.Uncache(); }
		internal void UncacheCompletions(bool force=false) { completionModelsCache.Uncache(); }
		/// <summary>
		/// The same state check as above guards clearing the test point cache, so events from
		/// objects that are not deleted leave it intact.
		/// </summary>
		private void OnCompletionTestPointDeleted(object sender, EventArgs e)
		{
			var deleted = ((IDictionaryObjectEx)sender);
			if ((deleted.State & IdoState.DELETED) == IdoState.DELETED)
			{
				UncacheCompletionTestPoints(true);
			}
		}

		internal void UncacheCompletionTestPoints(bool force=false) { completionTestPointsCache.Uncache(); }
		#endregion

		#endregion
    }
}
