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
		
		internal void UncacheFluidBinaryCoefficients(bool deleted) { eridf_srnllx2beh4nb.Uncache(); }
		internal void UncacheRiskIndexLimits1(bool deleted) { xigp54athfcjfr7ub.Uncache(); }
		internal void UncacheDeWaardCorrosionModel(bool deleted) { vhxehipa_nimqfja0l0zyh0g1ed_kb.Uncache(); }
		internal void UncacheFlowCorrelation(bool deleted) { lddf1mf4qtwep03ubulude9b.Uncache(); }
		internal void UncacheHeatTransferOptions(bool deleted) { r8fs58_d9buj63cnmozp6sqjp74b.Uncache(); }
		internal void UncacheMaopModel(bool deleted) { se1gq1b0x7j_taxsds.Uncache(); }
		internal void UncacheTpaCorrosionModel(bool deleted) { xmc4ier_8_1curqw_bmx3ylyso.Uncache(); }
		internal void UncacheRiskIndexLimits2(bool deleted) { ajrzj7jj3_8qxxo.Uncache(); }
		internal void UncacheFluidComponents(bool deleted) { y3ny67i143c5g94y8npei0e.Uncache(); }
		internal void UncacheFluids(bool deleted) { g4qbm83p.Uncache(); }
		private void OnGisBookmarkStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisBookmarks(true);
			}
		}
		internal void UncacheGisBookmarks(bool deleted) { uz8ifvr2ewogz3.Uncache(); }
		private void OnGisLayerPropertyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisLayerProperties(true);
			}
		}
		internal void UncacheGisLayerProperties(bool deleted) { o1_a4d8dk7slzhqey_qz.Uncache(); }
		private void OnGisSettingsStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheGisSettings(true);
			}
		}
		internal void UncacheGisSettings(bool deleted) { ss4h0dzmb1qu_.Uncache(); }
		private void OnRiskIndexLimits3StateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheRiskIndexLimits3(true);
			}
		}
		internal void UncacheRiskIndexLimits3(bool deleted) { vemwicpuj1we.Uncache(); }
		private void OnModelPropertyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheModelProperties(true);
			}
		}
		private void OnNetworkStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheNetworks(true);
			}
		}
		protected override void OnUncache()
		{
			base.OnUncache();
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
		private void OnOperationStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheOperations(true);
			}
		}
		private void OnOptionCollectionStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheOptionCollection(true);
			}
		}
		private void OnSeawaterGeothermalSurveyStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheSeawaterGeothermalSurveys(true);
			}
		}
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}
		internal void UncacheModelProperties(bool deleted) { gw294m76xj_lkqj__.Uncache(); }
		internal void UncacheNetworks(bool deleted) { t6pzhdqpj4.Uncache(); }
		internal void UncacheOperations(bool deleted) { gjzzix7djnn5.Uncache(); }
		internal void UncacheOptionCollection(bool deleted) { fzpzf60lh.Uncache(); }
		internal void UncacheSeawaterGeothermalSurveys(bool deleted) { txb5llyecu55udqirog2_iswq.Uncache(); }
		private DomainObjectCollection<IImplSeawaterGeothermalSurvey> LoadSeawaterGeothermalSurveys()
		{
			#region Generated code

			DomainObjectCollection<IImplSeawaterGeothermalSurvey> collection;
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.CreateIfMempoolMiss); object _1_keyValue = DBNull.Value; if (part != null) { _1_keyValue = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)); } if (DBNull.Value == _1_keyValue) { collection = null; } else {
			ISelectQuery query = CreateQuerySeawaterGeothermalSurveyBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			bool includeModifications = !part.IsNew;
			collection = QueryEntities<IImplSeawaterGeothermalSurvey>((ISimpleTableReference)query.TableReference, query, includeModifications,
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 32150))),
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(JetBrains.Annotations.dh17u8.mf5ztghr("", 32150))),
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)_1_keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
			collection.CacheState = CollectionCacheState.Cached;
			}
			SubscribeToObjectDeleted<IImplSeawaterGeothermalSurvey>(collection, this, xf9q9wovq3dhurojv5jm1946o1vvrp3jxwoykpogpmm5fck);

			 return collection;
			#endregion // Generated code
		}
		private void OnWellHeadStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheWellHeads(true);
			}
		}
		internal void UncacheWellHeads(bool deleted) { rjvh6b6xs7rb6lw.Uncache(); }
		private DomainObjectCollection<IImplWellHead> LoadWellHeads()
		{
			#region Generated code

			DomainObjectCollection<IImplWellHead> collection;
			IDictionaryObjectEx part = GetRootPart(EntityCreateOption.CreateIfMempoolMiss); object _1_keyValue = DBNull.Value; if (part != null) { _1_keyValue = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)); } if (DBNull.Value == _1_keyValue) { collection = null; } else {
			ISelectQuery query = CreateQueryObjectsBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
			bool includeModifications = !part.IsNew;
			collection = QueryEntities<IImplWellHead>((ISimpleTableReference)query.TableReference, query, includeModifications,
				AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)_1_keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));
			collection.CacheState = CollectionCacheState.Cached;
			}
			SubscribeToObjectDeleted<IImplWellHead>(collection, this, dxnwjen0w59c6jfw_a44mkzjlonif2_4rvyk3);

			 return collection;
			#endregion // Generated code
		}
		private void OnRiskIndexLimits4StateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheRiskIndexLimits4(true);
			}
		}
		internal void UncacheRiskIndexLimits4(bool deleted) { z78f9prsda7oeyuvhjpk.Uncache(); }
		private IImplRiskIndexLimits LoadRiskIndexLimits()
		{
			#region Generated code

			IImplRiskIndexLimits theObject = null;
			object keyValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 34189)); }
			if (keyValue != DBNull.Value) {
				ISelectQuery query = null; query = CreateQueryRiskIndexLimitsBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplRiskIndexLimits>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			SubscribeToObjectDeleted(theObject, this, og6rs8v89541arcihzhqpf0hqttc72e4hf886ne49f);
			
	return theObject;
			#endregion // Generated code
		}
		internal void UncacheUnitSet(bool deleted) { tt1kxulr9.Uncache(); }
		private void OnUnitSetStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheUnitSet(true);
			}
		}
		private IImplUnitSet LoadUnitSet()
		{
			#region Generated code

			IImplUnitSet theObject = null;
			object keyValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 35667)); }
			if (keyValue != DBNull.Value) {
				ISelectQuery query = null; query = CreateQueryUnitSetBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplUnitSet>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			SubscribeToObjectDeleted(theObject, this, qh68cbhlvuevf2wwmveoxeitxvcx545);
			
	return theObject;
			#endregion // Generated code
		}
		internal void UncacheUserProfile(bool deleted) { zcl68i0ap0gw9nzb7v1.Uncache(); }
		private void OnUserProfileStateChanged(object sender, EventArgs e)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx)sender;
			if (((int)part.State & (int)DomainObjectStates.Deleted) == (int)DomainObjectStates.Deleted) {
				UncacheUserProfile(true);
			}
		}
		private IImplUserProfile LoadUserProfile()
		{
			#region Generated code

			IImplUserProfile theObject = null;
			object keyValue = DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfMempoolMiss);
			if (rootPart != null) { keyValue = ((IDictionaryObject)rootPart).Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 27372)); }
			if (keyValue != DBNull.Value) {
				ISelectQuery query = null; query = CreateQueryUserProfileBySeabedId(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); if (theObject == null) { theObject = QueryEntity<IImplUserProfile>((ISimpleTableReference)query.TableReference, 
					query, AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(keyValue, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))));}
			}
			SubscribeToObjectDeleted(theObject, this, gbfq3wqr2rdn7wnlb1svkjxj_z9dj7_bmw6_z4gz9);
			
	return theObject;
			#endregion // Generated code
		}
		#endregion
	}
}
