//------------------------------------------------------
// </auto-generated>
//------------------------------------------------------

// System
using System;
using System.Collections.Generic;
using System.Data;

// SoftwarePlatform: Domain Class Framework Toolkit
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Common.Diagnostics;

// SoftwarePlatform: Engineering Centric Interfaces Library

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	// BEGIN_COMPONENT_CUSTOM_SECTION - Do not edit by hand.

	// END_COMPONENT_CUSTOM_SECTION

	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class InvolvedEntitySeabedImpl : SeabedDOGObject, IImplInvolvedEntity
	{
		[CodeGenVersion("4.4.0.0")]
		internal InvolvedEntitySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, params object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		} // Static/dynamic

		[CodeGenVersion("4.4.0.0")]
		internal InvolvedEntitySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		} // Retrieval (stateless)

		#region Attribute Getter/Setters

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("EntityData")]
		public System.IO.Stream EntityData
		{
			get
			{
				return this.GetStream(GetRootPart(), "EntityData");
			}
		}

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("EntityId")]
		public string EntityId
		{
			get
			{
				return this.GetString(GetRootPart(), "EntityId");
			}
			set
			{
				this.PutString(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "EntityId", value, false, 255);
			}
		}

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("EntityType")]
		public string EntityType
		{
			get
			{
				return this.GetString(GetRootPart(), "EntityType");
			}
			set
			{
				this.PutString(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "EntityType", value, false, 255);
			}
		}

		int? cachedId;

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("ID")]
		[UnitMeasurement("No_Unit")]
		[Cached]
		public int Id
		{
			get
			{
				if (!this.cachedId.HasValue) {
					this.cachedId = this.GetInt(GetRootPart(), "ID");
				}
				return this.cachedId.Value;
			}
			set
			{
				this.PutInt(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "ID", value, true);
				this.cachedId = value;
			}
		}

		[CodeGenVersion("6.2.20.0")]
		private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("InsertDate")]
		[UnitMeasurement("NA")]
		public System.DateTime InsertDate
		{
			get
			{
				return this.GetDate(GetRootPart(), "InsertDate");
			}
			set
			{
				this.PutDate(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "InsertDate", value, false);
			}
		}

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("InsertUser")]
		[UnitMeasurement("NA")]
		public string InsertUser
		{
			get
			{
				return this.GetString(GetRootPart(), "InsertUser");
			}
			set
			{
				this.PutString(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "InsertUser", value, false, 64);
			}
		}

		[CodeGenVersion("4.4.0.0")]
		public override Type InterfaceType
		{
			get
			{
				return typeof (IImplInvolvedEntity);
			}
		}

		[CodeGenVersion("6.2.20.0")]
		private CacheReference<IImplResult> resultCache = new CacheReference<IImplResult>();

		[CodeGenVersion("6.2.20.0")]
		private static void OnResultDeleted(Object sender, ObjectDeletedDispatchedEventArgs e)
		{
			(e.TargetObject as InvolvedEntitySeabedImpl).HandleResultDeleted(e.DeletedObject, null);
		}

		private static ISelectQuery taskExecutionQuery;

		private static ISelectQuery resultQuery;

		private static IModel cachedQueryModel;

		[CodeGenVersion("6.2.20.0")]
		private static ISelectQuery GetTaskExecutionQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if ((taskExecutionQuery != null && model == cachedQueryModel)) {
				return taskExecutionQuery;
			}
			IEntityDefinition entity = model.GetEntity("TaskExecutionSeabed");
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "__TBL0__");
			IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
			taskExecutionQuery = queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ResultXrfToInvolvedEntities", 0)), null);
			cachedQueryModel = model;
			return taskExecutionQuery;
		}

		[CodeGenVersion("6.2.20.0")]
		internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependents)
		{
			if (!((InvolvedEntitySeabedImplAccessor) GetImplAccessor<IImplInvolvedEntity>(DataSource)).OnImplRemoving(this)) {
				return false;
			}
			return this.CanDeleteSource(dependents);
		}

		[CodeGenVersion("6.2.20.0")]
		internal virtual bool Delete()
		{
			DomainObjectCollection<AbstractDOGObject> dependents = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(dependents)) {
				return false;
			}
			return base.Delete(dependents);
		}

		private IImplResult LoadResult()
		{
			IImplResult result = null;
			Object foreignKey = System.DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart();
			if (rootPart != null) {
				foreignKey = rootPart.Get("objid");
			}
			if (foreignKey != System.DBNull.Value) {
				ISelectQuery query = null;
				query = GetResultQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (result == null) {
					result = QueryEntity<IImplResult>(query.TableReference as ISimpleTableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKey, QueryDataTypes.INTEGER, "ResultXrfToInvolvedEntities")));
				}
			}
			SubscribeToObjectDeleted(result, this, OnResultDeleted);
			return result;
		}

		[CodeGenVersion("6.2.20.0")]
		[Cached]
		public IImplResult Result
		{
			get
			{
				return this.resultCache.Get(() => this.LoadResult());
			}
			set
			{
				if ((value == null || ((object) value != ((object) this.Result)))) {
					IImplResult previous = this.Result;
					SubscribeToObjectDeleted(value, this, OnResultDeleted);
					this.resultCache.Uncache();
					if (value != null && ((value as IDomainObjectImpl).IsGood && (value as ResultSeabedImpl).GetRootPart() != null)) {
						this.PutColumn(this.GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "objid", (value as ResultSeabedImpl).GetRootPart().GetInt("ID"));
					} else {
						this.PutColumn(this.GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "objid", null);
					}
					if ((object) (previous as ResultSeabedImpl) != null) {
						(previous as ResultSeabedImpl).InvolvedEntities_NoCacheLoad(false);
						(previous as ResultSeabedImpl).RaiseCollectionChanged("InvolvedEntities");
					}
					if ((object) (value as ResultSeabedImpl) != null) {
						(value as ResultSeabedImpl).InvolvedEntities_NoCacheLoad(false);
						(value as ResultSeabedImpl).RaiseCollectionChanged("InvolvedEntities");
					}
					this.resultCache.Update(value);
				}
			}
		}

		private void HandleResultDeleted(object deletedObject, EventArgs args)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx) deletedObject;
			if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				this.UncacheResult(true);
			}
		}

		[CodeGenVersion("6.2.20.0")]
		internal void UncacheResult(bool deleted)
		{
			this.resultCache.Uncache();
		}

		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			return false;
		}

		public override IDataModelType RootModelType
		{
			get
			{
				return new StringDataModelType("Result_Impl");
			}
		}

		[CodeGenVersion("6.2.20.0")]
		private CacheReference<IImplTaskExecution> taskExecutionCache = new CacheReference<IImplTaskExecution>();

		[CodeGenVersion("6.2.20.0")]
		private static void OnTaskExecutionDeleted(Object sender, ObjectDeletedDispatchedEventArgs e)
		{
			(e.TargetObject as InvolvedEntitySeabedImpl).HandleTaskExecutionDeleted(e.DeletedObject, null);
		}

		private static ISelectQuery GetResultQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if ((resultQuery != null && model == cachedQueryModel)) {
				return resultQuery;
			}
			IEntityDefinition entity = model.GetEntity("ResultSeabed");
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "__TBL0__");
			IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {queryFactory.CreateAttributeOperand(entity.GetAttribute("XrfROIEntityToTskExeInvlvdEntity"), table), queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table)});
			resultQuery = queryFactory.CreateSelectQuery(attributes, table, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "ResultXrfToInvolvedEntities", 0)), null);
			cachedQueryModel = model;
			return resultQuery;
		}

		private IImplTaskExecution LoadTaskExecution()
		{
			IImplTaskExecution taskExecution = null;
			Object foreignKey = System.DBNull.Value;
			IDictionaryObjectEx rootPart = GetRootPart();
			if (rootPart != null) {
				foreignKey = rootPart.Get("XrfROIEntityToTskExeInvlvdEntity");
			}
			if (foreignKey != System.DBNull.Value) {
				ISelectQuery query = null;
				query = GetTaskExecutionQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				if (taskExecution == null) {
					taskExecution = QueryEntity<IImplTaskExecution>(query.TableReference as ISimpleTableReference, query, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKey, QueryDataTypes.INTEGER, "ResultXrfToInvolvedEntities")));
				}
			}
			SubscribeToObjectDeleted(taskExecution, this, OnTaskExecutionDeleted);
			return taskExecution;
		}

		[CodeGenVersion("6.2.20.0")]
		[Cached]
		public IImplTaskExecution TaskExecution
		{
			get
			{
				return this.taskExecutionCache.Get(() => this.LoadTaskExecution());
			}
			set
			{
				if ((value == null || ((object) value != ((object) this.TaskExecution)))) {
					IImplTaskExecution previous = this.TaskExecution;
					SubscribeToObjectDeleted(value, this, OnTaskExecutionDeleted);
					this.taskExecutionCache.Uncache();
					if (value != null && ((value as IDomainObjectImpl).IsGood && (value as TaskExecutionSeabedImpl).GetRootPart() != null)) {
						this.PutColumn(this.GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "XrfROIEntityToTskExeInvlvdEntity", (value as TaskExecutionSeabedImpl).GetRootPart().GetInt("ID"));
					} else {
						this.PutColumn(this.GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "XrfROIEntityToTskExeInvlvdEntity", null);
					}
					if ((object) (previous as TaskExecutionSeabedImpl) != null) {
						(previous as TaskExecutionSeabedImpl).UncacheInvolvedEntities(false);
						(previous as TaskExecutionSeabedImpl).RaiseCollectionChanged("InvolvedEntities");
					}
					if ((object) (value as TaskExecutionSeabedImpl) != null) {
						(value as TaskExecutionSeabedImpl).UncacheInvolvedEntities(false);
						(value as TaskExecutionSeabedImpl).RaiseCollectionChanged("InvolvedEntities");
					}
					this.taskExecutionCache.Update(value);
				}
			}
		}

		private void HandleTaskExecutionDeleted(object deletedObject, EventArgs args)
		{
			IDictionaryObjectEx part = (IDictionaryObjectEx) deletedObject;
			if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted) {
				this.UncacheTaskExecution(true);
			}
		}

		[CodeGenVersion("6.2.20.0")]
		internal void UncacheTaskExecution(bool deleted)
		{
			this.taskExecutionCache.Uncache();
		}

		[CodeGenVersion("6.2.20.0")]
		bool System.IEquatable<IImplInvolvedEntity>.Equals(IImplInvolvedEntity other) => Equals(other);

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("UpdateDate")]
		[UnitMeasurement("NA")]
		public System.DateTime UpdateDate
		{
			get
			{
				return this.GetDate(GetRootPart(), "UpdateDate");
			}
			set
			{
				this.PutDate(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "UpdateDate", value, false);
			}
		}

		[CodeGenVersion("4.4.0.0")]
		[PropertyMapping("UpdateUser")]
		[UnitMeasurement("NA")]
		public string UpdateUser
		{
			get
			{
				return this.GetString(GetRootPart(), "UpdateUser");
			}
			set
			{
				this.PutString(GetRootPart(EntityCreateOption.CreateOrPromoteLocal), "UpdateUser", value, false, 64);
			}
		}

		#endregion

		#region Explicit roles

		#endregion

		#region Collection Roles
		#endregion

		#region XrfRoles
		#endregion

		#region Internal

		#region Constants

		#endregion Constants

		#region Fields

		#endregion Fields

		#region Methods

		///<inheritdoc />
		[CodeGenVersion("6.2.20.0")]
		[MethodInfoProperty(IsCodeGenerated = true, GenerationMethod = GenerationMethod.DomainStaticPattern)]
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (partToAttributePropertyPairsMap == null) {
				partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
				Dictionary<string, IList<string>> attributeMap = new Dictionary<string, IList<string>>(10);
				attributeMap.Add("ID", new string[] {"ID"});
				attributeMap.Add("InsertUser", new string[] {"InsertUser"});
				attributeMap.Add("InsertDate", new string[] {"InsertDate"});
				attributeMap.Add("UpdateUser", new string[] {"UpdateUser"});
				attributeMap.Add("UpdateDate", new string[] {"UpdateDate"});
				attributeMap.Add("EntityType", new string[] {"EntityType"});
				attributeMap.Add("EntityId", new string[] {"EntityId"});
				attributeMap.Add("EntityData", new string[] {"EntityData"});
				attributeMap.Add("objid", new string[] {"Result"});
				attributeMap.Add("XrfROIEntityToTskExeInvlvdEntity", new string[] {"TaskExecution"});
				partToAttributePropertyPairsMap.Add(string.Empty, attributeMap);
			}
			return partToAttributePropertyPairsMap;
		}

		[CodeGenVersion("4.4.0.0")]
		protected override void OnUncache()
		{
			base.OnUncache();
			this.UncacheResult(false);
			this.UncacheTaskExecution(false);
		}

		///<inheritdoc />
		[CodeGenVersion("6.2.20.0")]
		[MethodInfoProperty(IsCodeGenerated = true, GenerationMethod = GenerationMethod.DomainDynamicPattern)]
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource)
		{
			InvolvedEntitySeabedImpl implVersionInvolvedEntity = implVersion as InvolvedEntitySeabedImpl;
			if (implVersionInvolvedEntity == null) {
				return null;
			}
			ChasingTechnique rule;
			if (this.Result != null) {
				rule = implVersion.GetCloningRule("Result", cloningContext);
				if (rule == ChasingTechnique.Retrieve_And_Clone) {
					ResultSeabedImpl resultToClone = this.Result as ResultSeabedImpl;
					implVersionInvolvedEntity.Result = visitor.Execute(resultToClone, destinationDataSource) as IImplResult;
				}
				if (rule == ChasingTechnique.Retrieve_And_Resolve) {
					ResultSeabedImpl resultToResolve = this.Result as ResultSeabedImpl;
					visitor.Resolve(resultToResolve, destinationDataSource, (obj) => { implVersionInvolvedEntity.Result = obj as ResultSeabedImpl; });
				}
				if (rule == ChasingTechnique.Void) {
					implVersionInvolvedEntity.Result = null;
				}
			}

			if (this.TaskExecution != null) {
				rule = implVersion.GetCloningRule("TaskExecution", cloningContext);
				if (rule == ChasingTechnique.Retrieve_And_Clone) {
					TaskExecutionSeabedImpl taskExecutionToClone = this.TaskExecution as TaskExecutionSeabedImpl;
					implVersionInvolvedEntity.TaskExecution = visitor.Execute(taskExecutionToClone, destinationDataSource) as IImplTaskExecution;
				}
				if (rule == ChasingTechnique.Retrieve_And_Resolve) {
					TaskExecutionSeabedImpl taskExecutionToResolve = this.TaskExecution as TaskExecutionSeabedImpl;
					visitor.Resolve(taskExecutionToResolve, destinationDataSource, (obj) => { implVersionInvolvedEntity.TaskExecution = obj as TaskExecutionSeabedImpl; });
				}
				if (rule == ChasingTechnique.Void) {
					implVersionInvolvedEntity.TaskExecution = null;
				}
			}
			return implVersionInvolvedEntity;
		}

		///<inheritdoc />
		[CodeGenVersion("6.2.20.0")]
		[MethodInfoProperty(IsCodeGenerated = true, GenerationMethod = GenerationMethod.DomainDynamicPattern)]
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			InvolvedEntitySeabedImpl newVersion = null;
			IDomainObject facade = ((InvolvedEntityAccessor) (Accessor.Host.Admin.GetFacadeAccessor(this))).Create(destinationDataSource, new object[0], true);
			newVersion = ((InvolvedEntitySeabedImpl) (Accessor.Host.Admin.ToImpl<IImplInvolvedEntity>(facade)));
			if (this.GetRootPart() != null) {
				IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.CreateOrPromoteLocal);
				newRootPart.Set("objid", versionInfo);
				newRootPart.Set("InsertUser", this.GetRootPart().Get("InsertUser"));
				newRootPart.Set("InsertDate", this.GetRootPart().Get("InsertDate"));
				newRootPart.Set("UpdateDate", this.GetRootPart().Get("UpdateDate"));
				newRootPart.Set("UpdateUser", this.GetRootPart().Get("UpdateUser"));
				newRootPart.Set("XrfROIEntityToTskExeInvlvdEntity", this.GetRootPart().Get("XrfROIEntityToTskExeInvlvdEntity"));
				newRootPart.Set("EntityType", this.GetRootPart().Get("EntityType"));
				newRootPart.Set("EntityId", this.GetRootPart().Get("EntityId"));
				newRootPart.Set("EntityData", this.GetRootPart().Get("EntityData"));
			}
			return newVersion;
		}

		#endregion Methods

		#endregion Internal
	}
}
