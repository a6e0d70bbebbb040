/*
 * Keeps the seabed model's cached parts in step with their stored objects. Each cached part has an
 * Uncache method that empties its cache, and the state-changed handlers call the matching one when
 * the sender's state carries the Deleted flag. OnUncache lets the base class run first and then
 * empties every part cache in this file. The Load methods rebuild parts: each reads a key from the
 * root part, queries the store with that key as an integer operand and registers a deleted-object
 * callback on what it returns.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Windows.Forms;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using System.Security.Cryptography;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.ActiveServices;
using System.ServiceModel;
using System.Xml.XPath;
using PipesimCSLink;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.EngineService.Client;





namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// DOG Implementation for Seabed object
	/// </summary>
	public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel
	{
		#region Generated code
		
		/// <summary>
		/// Each Uncache method ignores its deleted argument, so a call from a delete handler and a
		/// call from OnUncache clear the cache in the same way.
		/// </summary>
		internal void UncacheFluidBinaryCoefficients(bool deleted) { compositionalBIPsCache.Uncache(); }
		internal void UncacheRiskIndexLimits1(bool deleted) { corrosionLimitsCache.Uncache(); }
		internal void UncacheDeWaardCorrosionModel(bool deleted) { deWaardCorrosionModelCache.Uncache(); }
		internal void UncacheFlowCorrelation(bool deleted) { flowCorrelationCache.Uncache(); }
		internal void UncacheHeatTransferOptions(bool deleted) { heatTransferOptionsCache.Uncache(); }
		internal void UncacheMaopModel(bool deleted) { maopModelCache.Uncache(); }
		internal void UncacheTpaCorrosionModel(bool deleted) { tpaCorrosionModelCache.Uncache(); }
		internal void UncacheRiskIndexLimits2(bool deleted) { secondRiskIndexLimitsCache.Uncache(); }
		internal void UncacheFluidComponents(bool deleted) { fluidComponentsCache.Uncache(); }
		internal void UncacheFluids(bool deleted) { fluidsCache.Uncache(); }
		private void OnGisBookmarkStateChanged(object sender, EventArgs e)
		{
			// The sender must implement IDictionaryObjectEx, or this cast throws
			// InvalidCastException.
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			// Bitmask test: if State is Deleted combined with any other flags, the AND keeps only
			// the Deleted bits, which equal Deleted, so the cache is cleared. Any state without
			// that bit leaves the cache unchanged.
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisBookmarks(true);
			}
		}
		internal void UncacheGisBookmarks(bool deleted) { gisBookmarksCache.Uncache(); }
		/// <summary>
		/// Same delete-only pattern as the bookmark handler, applied to the layer properties cache.
		/// </summary>
		private void OnGisLayerPropertyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisLayerProperties(true);
			}
		}
		internal void UncacheGisLayerProperties(bool deleted) { gisLayerPropertiesCache.Uncache(); }
		/// <summary>
		/// Clears the GIS settings cache only when the sender reports the Deleted flag.
		/// </summary>
		private void OnGisSettingsStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisSettings(true);
			}
		}
		internal void UncacheGisSettings(bool deleted) { gisSettingsCache.Uncache(); }
		/// <summary>
		/// Reacts only to deletion of the third risk index limits object and ignores other state
		/// changes.
		/// </summary>
		private void OnRiskIndexLimits3StateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheRiskIndexLimits3(true);
			}
		}
		internal void UncacheRiskIndexLimits3(bool deleted) { thirdRiskIndexLimitsCache.Uncache(); }
		/// <summary>
		/// Passes true so the call records that it came from a deletion, although
		/// UncacheModelProperties does not read the flag.
		/// </summary>
		private void OnModelPropertyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheModelProperties(true);
			}
		}
		/// <summary>
		/// Clears the networks cache when a network part reports Deleted.
		/// </summary>
		private void OnNetworkStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheNetworks(true);
			}
		}
		/// <summary>
		/// Full reset: every part cache listed below is emptied, whatever state the parts are in.
		/// </summary>
		protected override void OnUncache()
		{
			// The base class runs its own uncache first, and only then are this class's part
			// caches cleared.
			base.OnUncache();
			// Each call passes false because this reset does not come from a deletion.
			UncacheFlowCorrelation(false);
			UncacheHeatTransferOptions(false);
			UncacheUnitSet(false);
			UncacheOptionCollection(false);
			UncacheUserProfile(false);
			UncacheGisSettings(false);
			UncacheRiskIndexLimits2(false);
			UncacheDeWaardCorrosionModel(false);
			UncacheRiskIndexLimits1(false);
			UncacheTpaCorrosionModel(false);
			UncacheRiskIndexLimits4(false);
			UncacheMaopModel(false);
			UncacheRiskIndexLimits3(false);
			UncacheFluidBinaryCoefficients(false);
			UncacheFluidComponents(false);
			UncacheFluids(false);
			UncacheSeawaterGeothermalSurveys(false);
			UncacheModelProperties(false);
			UncacheNetworks(false);
			UncacheOperations(false);
			UncacheWellHeads(false);
			UncacheGisLayerProperties(false);
			UncacheGisBookmarks(false);
		}
		/// <summary>
		/// Clears the operations cache when an operation part's state includes Deleted.
		/// </summary>
		private void OnOperationStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheOperations(true);
			}
		}
		/// <summary>
		/// Clears the option collection cache only when the sender's state includes Deleted.
		/// </summary>
		private void OnOptionCollectionStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheOptionCollection(true);
			}
		}
		/// <summary>
		/// Delete-driven clearing for the seawater geothermal survey collection.
		/// </summary>
		private void OnSeawaterGeothermalSurveyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheSeawaterGeothermalSurveys(true);
			}
		}
		/// <summary>
		/// Does not set any part by name in this class.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			// Returns false for every name and part, including null, and does not touch the part.
			return false;
		}
		/// <summary>
		/// These single-line Uncache methods also ignore deleted and only call Uncache on their
		/// cache field.
		/// </summary>
		internal void UncacheModelProperties(bool deleted) { modelPropertiesCache.Uncache(); }
		internal void UncacheNetworks(bool deleted) { networksCache.Uncache(); }
		internal void UncacheOperations(bool deleted) { operationsCache.Uncache(); }
		internal void UncacheOptionCollection(bool deleted) { optionCollectionCache.Uncache(); }
		internal void UncacheSeawaterGeothermalSurveys(bool deleted) { seawaterGeothermalSurveysCache.Uncache(); }
		/// <summary>
		/// Returns null when the root part is missing or has no key. Otherwise it returns a
		/// collection that is marked as cached.
		/// </summary>
		private DomainObjectCollection<IImplSeawaterGeothermalSurvey> LoadSeawaterGeothermalSurveys()
		{
			#region Generated code

			DomainObjectCollection<IImplSeawaterGeothermalSurvey> collection;
			// GetRootPart may create the root part if the mempool does not have it. If the part is
			// still null or its key reads as DBNull.Value, the query is skipped and the result is
			// null.
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.CreateIfMempoolMiss); object _1_keyValue = DBNull.Value; if (part != null) { _1_keyValue = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)); } if (DBNull.Value == _1_keyValue) { collection = null; } else {
			ISelectQuery query = CreateQuerySeawaterGeothermalSurveyBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			// Pending modifications are merged into the query only when the root part already
			// exists in the store. A new root part has nothing stored to query against.
			bool includeModifications = !part.IsNew;
			// Three operands are passed: two values built from the same string call, then the key
			// unboxed to int and typed INTEGER.
			collection = QueryEntities<IImplSeawaterGeothermalSurvey>((ISimpleTableReference)query.TableReference, query, includeModifications,
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 32150))),
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 32150))),
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)_1_keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
			// Marks the collection as cached so that holders of this collection can see it has
			// been populated.
			collection.CacheState = CollectionCacheState.Cached;
			}
			// Runs on both branches, so the subscription receives a null collection when no key
			// was found.
			SubscribeToObjectDeleted<IImplSeawaterGeothermalSurvey>(collection, this, DispatchSeawaterGeothermalSurveyDeleted);

			 return collection;
			#endregion // Generated code
		}
		/// <summary>
		/// Clears the well heads cache only when a well head's state includes the Deleted flag.
		/// </summary>
		private void OnWellHeadStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheWellHeads(true);
			}
		}
		internal void UncacheWellHeads(bool deleted) { wellHeadsCache.Uncache(); }
		/// <summary>
		/// Follows the same load pattern as the surveys, but the query takes a single key operand.
		/// </summary>
		private DomainObjectCollection<IImplWellHead> LoadWellHeads()
		{
			#region Generated code

			DomainObjectCollection<IImplWellHead> collection;
			// The key is read with GetInt and compared with DBNull.Value. Both a missing root part
			// and a DBNull key produce a null collection.
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.CreateIfMempoolMiss); object _1_keyValue = DBNull.Value; if (part != null) { _1_keyValue = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)); } if (DBNull.Value == _1_keyValue) { collection = null; } else {
			// This query filters objects by seabed id, and its only parameter is the integer key
			// below.
			ISelectQuery query = CreateQueryObjectsBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			bool includeModifications = !part.IsNew;
			// The (int) cast unboxes the key, so it relies on GetInt returning a boxed int
			// whenever the value is not DBNull.
			collection = QueryEntities<IImplWellHead>((ISimpleTableReference)query.TableReference, query, includeModifications,
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)_1_keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
			// Set only on the query branch, so a null result is never touched here.
			collection.CacheState = CollectionCacheState.Cached;
			}
			// The deleted callback is registered even when the collection is null.
			SubscribeToObjectDeleted<IImplWellHead>(collection, this, DispatchWellHeadDeleted);

			 return collection;
			#endregion // Generated code
		}
		/// <summary>
		/// Clears the fourth risk index limits cache on deletion of the sender.
		/// </summary>
		private void OnRiskIndexLimits4StateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheRiskIndexLimits4(true);
			}
		}
		internal void UncacheRiskIndexLimits4(bool deleted) { fourthRiskIndexLimitsCache.Uncache(); }
		/// <summary>
		/// Loads a single object rather than a collection and returns null when the root part has
		/// no key.
		/// </summary>
		private IImplRiskIndexLimits LoadRiskIndexLimits()
		{
			#region Generated code

			IImplRiskIndexLimits theObject = null;
			object keyValue = DBNull.Value;
			// Same root-part lookup as the collection loaders, which may create the part on a
			// mempool miss.
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			// Reads the key through the plain IDictionaryObject.Get accessor, so keyValue stays a
			// boxed object or DBNull.Value.
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 34189)); }
			// Without a key no query runs, and theObject stays null.
			if (keyValue != DBNull.Value) {
				// The key is passed as an object typed INTEGER, and no unboxing cast is applied
				// here.
				ISelectQuery query = null; query = CreateQueryRiskIndexLimitsBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplRiskIndexLimits>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			// The subscription is made whether or not an object was found.
			SubscribeToObjectDeleted(theObject, this, DispatchRiskIndexLimits4Deleted);
			
	return theObject;
			#endregion // Generated code
		}
		/// <summary>
		/// Like the other Uncache methods, it ignores deleted.
		/// </summary>
		internal void UncacheUnitSet(bool deleted) { unitSetCache.Uncache(); }
		/// <summary>
		/// Clears the unit set cache only when the sender's state has the Deleted bit.
		/// </summary>
		private void OnUnitSetStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheUnitSet(true);
			}
		}
		/// <summary>
		/// Same single-object pattern as LoadRiskIndexLimits, applied to the unit set.
		/// </summary>
		private IImplUnitSet LoadUnitSet()
		{
			#region Generated code

			IImplUnitSet theObject = null;
			object keyValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			// The key comes from the root part through a different accessor argument than the risk
			// index limits key.
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 35667)); }
			if (keyValue != DBNull.Value) {
				ISelectQuery query = null; query = CreateQueryUnitSetBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplUnitSet>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			// Registers DispatchUnitSetDeleted, even if theObject is null.
			SubscribeToObjectDeleted(theObject, this, DispatchUnitSetDeleted);
			
	return theObject;
			#endregion // Generated code
		}
		/// <summary>
		/// Empties the user profile cache, and deleted has no effect.
		/// </summary>
		internal void UncacheUserProfile(bool deleted) { userProfileCache.Uncache(); }
		/// <summary>
		/// Clears the user profile cache only on deletion of the sender.
		/// </summary>
		private void OnUserProfileStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheUserProfile(true);
			}
		}
		/// <summary>
		/// Returns null when the root part is missing or its key is DBNull.Value. Otherwise it
		/// returns the single user profile that the query finds.
		/// </summary>
		private IImplUserProfile LoadUserProfile()
		{
			#region Generated code

			IImplUserProfile theObject = null;
			object keyValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			// A missing root part leaves keyValue as DBNull.Value, so the query below is skipped.
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 27372)); }
			if (keyValue != DBNull.Value) {
				ISelectQuery query = null; query = CreateQueryUserProfileBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplUserProfile>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			// The subscription runs on every path, including when no profile was loaded.
			SubscribeToObjectDeleted(theObject, this, DispatchUserProfileDeleted);
			
	return theObject;
			#endregion // Generated code
		}
		#endregion
	}
}
