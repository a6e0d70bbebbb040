/*
 * Represents a binary coefficient between two fluid components of a model, stored as one
 * FLUIDBINARYCOEF row. Its COEFFICIENT column holds the value, and the SRC_RECORD_ID1,
 * SRC_RECORD_ID2 and SRC_RECORD_ID_M columns hold the F_RECORD_ID of the two components and of the
 * model. Reference getters resolve those ids lazily through select queries cached in static
 * fields, then keep the result per instance. Setters write the new id, subscribe to the target's
 * deletion, and make the old and new targets drop their cached coefficient collections. Deletion
 * handlers and OnUncache clear the per-instance caches so the next read queries again.
 * MakeNewVersion copies the scalar columns into a new object, and ExecuteOnDomainObjectFields sets
 * a copy's references according to per-column cloning rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	[ExcludeFromCodeCoverage]
	public class FluidBinaryCoefficientSeabedImpl: ModelItemSeabedImpl, IImplFluidBinaryCoefficient, IEquatable<IImplFluidBinaryCoefficient>
	{
	/// <summary>
	/// Model passed to the most recent query build. Both GetModelQuery and GetComponentQuery
	/// compare against it and overwrite it, so either cached query is reused only while the same
	/// model reference keeps arriving.
	/// </summary>
	private static IModel _lastModelForQuery;
	/// <summary>
	/// Column mapping built once on first use and shared by all instances of the class.
	/// </summary>
	private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap__;
	/// <summary>
	/// Cached select query built by GetModelQuery, shared by all instances; it is rebuilt whenever
	/// a different model reference is passed in.
	/// </summary>
	private static ISelectQuery _queryModel;
	/// <summary>
	/// Cached select query built by GetComponentQuery. Like the model query, it is shared by all
	/// instances and rebuilt for a new model reference.
	/// </summary>
	private static ISelectQuery _queryComponent;
		
		/// <summary>
		/// Per-instance caches of resolved references. Each is filled lazily by its getter,
		/// replaced by its setter, and emptied by the Invalidate methods.
		/// </summary>
		private readonly CacheReference<IImplFluidComponent> _component2Impl = new CacheReference<IImplFluidComponent>();
		private readonly CacheReference<IImplModel> _modelImpl = new CacheReference<IImplModel>();
		private readonly CacheReference<IImplFluidComponent> _component1Impl = new CacheReference<IImplFluidComponent>();

		/// <summary>
		/// Wraps an existing root part; the base class takes over all initialisation.
		/// </summary>
		internal FluidBinaryCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart): base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}

		/// <summary>
		/// Builds the object from initial value pairs, which the base class applies.
		/// </summary>
		internal FluidBinaryCoefficientSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs): base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}

		[Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurement("Dimensionless")]
		public double Coefficient
		{
			get
			{
				// Reading uses DoNotCreate, so a read on an object without a root part does not
				// create one.
				return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate) ,"COEFFICIENT");
			}
			set
			{
				// Writing uses AutoCreate, so the first assignment creates the root part if it is
				// missing.
				PutDouble(GetRootPart(EntityCreateOption.AutoCreate) ,"COEFFICIENT", value, false);
			}
		}

		[Cached]
		public IImplFluidComponent Component1
		{
			get
			{
				// The lambda runs only when the cache is empty; later reads return the stored
				// reference until Uncache is called.
				return _component1Impl.Get(()=>{

					IImplFluidComponent targetObj= null;
					object targetRecId= DBNull.Value;
					IDictionaryObjectEx rootPart= GetRootPart(EntityCreateOption.DoNotCreate);
					// When there is no root part, the id stays DBNull and the result is null.
					if(rootPart != null){ targetRecId= rootPart.Get("SRC_RECORD_ID1");}

					if(targetRecId != DBNull.Value){
						//Find query 
						ISelectQuery templateQuery= null;
						templateQuery = GetComponentQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
					
						// Runs the shared component query with the stored id bound as an INTEGER
						// value for F_RECORD_ID.
						if(targetObj == null ){ targetObj = QueryEntity<IImplFluidComponent>((ISimpleTableReference) templateQuery.TableReference, templateQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(targetRecId, QueryDataTypes.INTEGER, "F_RECORD_ID")));}
					}
					// Subscription happens on every load, including when no target was found, so a
					// later deletion of the target clears this cache through
					// DispatchComponent1Deleted.
					SubscribeToObjectDeleted(targetObj, this, DispatchComponent1Deleted);
					return targetObj;
				});
			}
			set
			{
				// Assigning the same instance again does nothing. Assigning null always goes
				// through, even when the reference is already null.
				if (value == null || !ReferenceEquals(value, Component1))
				{
					// Reading Component1 here may run the lazy load, so the previous target is
					// known before the cache is cleared.
					var oldReferenceValue = Component1;
					SubscribeToObjectDeleted(value, this, DispatchComponent1Deleted);
					_component1Impl.Uncache();

					// An id is written only for a live component that already has a root part. Any
					// other value, including null, clears the column, and the next read then
					// resolves to null.
					if(value != null && value.IsGood && ((FluidComponentSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate) != null){ 
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID1", ((FluidComponentSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("F_RECORD_ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID1", null);
					}

					// Old and new targets both drop and re-announce their first and second
					// coefficient collections, whichever slot this property fills, so their lists
					// pick up the change on next access.
					if (oldReferenceValue != null)
					{
						((FluidComponentSeabedImpl) oldReferenceValue).UncacheBinaryCoefficients1(false);
						((FluidComponentSeabedImpl) oldReferenceValue).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					if (value != null)
					{
						((FluidComponentSeabedImpl) value).UncacheBinaryCoefficients1(false);
						((FluidComponentSeabedImpl) value).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					if (oldReferenceValue != null)
					{
						((FluidComponentSeabedImpl) oldReferenceValue).UncacheBinaryCoefficients2(false);
						((FluidComponentSeabedImpl) oldReferenceValue).RaiseCollectionChanged("FluidBinaryCoefficient1");
					}
					if (value != null)
					{
						((FluidComponentSeabedImpl) value).UncacheBinaryCoefficients2(false);
						((FluidComponentSeabedImpl) value).RaiseCollectionChanged("FluidBinaryCoefficient1");
					}
					// The cache is filled directly with the assigned value, so the next read
					// returns it without running a query.
					_component1Impl.Update(value);
				}
			}
		}

		[Cached]
		public IImplFluidComponent Component2
		{
			get
			{
				// Same lazy lookup as Component1, but it reads the SRC_RECORD_ID2 column.
				return _component2Impl.Get(()=>{

					IImplFluidComponent targetObj= null;
					object targetRecId= DBNull.Value;
					IDictionaryObjectEx rootPart= GetRootPart(EntityCreateOption.DoNotCreate);
					// A missing root part leaves the id as DBNull, giving a null component.
					if(rootPart != null){ targetRecId= rootPart.Get("SRC_RECORD_ID2");}

					if(targetRecId != DBNull.Value){
						//Find query 
						ISelectQuery templateQuery= null;
						templateQuery = GetComponentQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
					
						// Resolves the component row whose F_RECORD_ID equals the stored id,
						// through the shared component query.
						if(targetObj == null ){ targetObj = QueryEntity<IImplFluidComponent>((ISimpleTableReference) templateQuery.TableReference, templateQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(targetRecId, QueryDataTypes.INTEGER, "F_RECORD_ID")));}
					}
					// Registers DispatchComponent2Deleted so deleting the target empties this
					// cache.
					SubscribeToObjectDeleted(targetObj, this, DispatchComponent2Deleted);
					return targetObj;
				});
			}
			set
			{
				// Re-assigning the same instance is a no-op; null always proceeds.
				if (value == null || !ReferenceEquals(value, Component2))
				{
					// The getter may query here; this captures the previous target before it is
					// uncached.
					var oldReferenceValue = Component2;
					SubscribeToObjectDeleted(value, this, DispatchComponent2Deleted);
					_component2Impl.Uncache();

					// Stores the new component's F_RECORD_ID, or null when the value is null, not
					// good, or has no root part.
					if(value != null && value.IsGood && ((FluidComponentSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate) != null){ 
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID2", ((FluidComponentSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("F_RECORD_ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID2", null);
					}

					// Both coefficient collections of both the old and the new component are
					// uncached and announced, mirroring the Component1 setter.
					if (oldReferenceValue != null)
					{
						((FluidComponentSeabedImpl) oldReferenceValue).UncacheBinaryCoefficients1(false);
						((FluidComponentSeabedImpl) oldReferenceValue).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					if (value != null)
					{
						((FluidComponentSeabedImpl) value).UncacheBinaryCoefficients1(false);
						((FluidComponentSeabedImpl) value).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					if (oldReferenceValue != null)
					{
						((FluidComponentSeabedImpl) oldReferenceValue).UncacheBinaryCoefficients2(false);
						((FluidComponentSeabedImpl) oldReferenceValue).RaiseCollectionChanged("FluidBinaryCoefficient1");
					}
					if (value != null)
					{
						((FluidComponentSeabedImpl) value).UncacheBinaryCoefficients2(false);
						((FluidComponentSeabedImpl) value).RaiseCollectionChanged("FluidBinaryCoefficient1");
					}
					// Puts the assigned instance straight into the cache.
					_component2Impl.Update(value);
				}
			}
		}

		public override Type InterfaceType
		{
			get
			{
				// Reports the interface that the accessor layer uses to look up this
				// implementation.
				return typeof(IImplFluidBinaryCoefficient);
			}
		}

		[Cached]
		public IImplModel Model
		{
			get
			{
				// Lazily resolves the owning model from SRC_RECORD_ID_M through GetModelQuery.
				return _modelImpl.Get(()=>{

					IImplModel targetObj= null;
					object targetRecId= DBNull.Value;
					IDictionaryObjectEx rootPart= GetRootPart(EntityCreateOption.DoNotCreate);
					// With no root part, the id remains DBNull and no query runs.
					if(rootPart != null){ targetRecId= rootPart.Get("SRC_RECORD_ID_M");}

					if(targetRecId != DBNull.Value){
						//Find query 
						ISelectQuery templateQuery= null;
						templateQuery = GetModelQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
					
						// Looks up the model row whose F_RECORD_ID matches the stored id.
						if(targetObj == null ){ targetObj = QueryEntity<IImplModel>((ISimpleTableReference) templateQuery.TableReference, templateQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(targetRecId, QueryDataTypes.INTEGER, "F_RECORD_ID")));}
					}
					// Registers for the model's deletion so HandleModelDeleted can clear this
					// cache.
					SubscribeToObjectDeleted(targetObj, this, DispatchModelDeleted);
					return targetObj;
				});
			}
			set
			{
				// Same rule as the component setters: an identical instance is ignored, and null
				// always goes through.
				if (value == null || !ReferenceEquals(value, Model))
				{
					var oldReferenceValue = Model;
					SubscribeToObjectDeleted(value, this, DispatchModelDeleted);
					_modelImpl.Uncache();

					// Writes the model's F_RECORD_ID only when the model is good and already has a
					// root part; otherwise the column is set to null.
					if(value != null && value.IsGood && ((ModelSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate) != null){ 
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID_M", ((ModelSeabedImpl) value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("F_RECORD_ID"));
					}
					else
					{
						PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "SRC_RECORD_ID_M", null);
					}

					// Old and new models drop their cached coefficient list and raise
					// collection-changed for FluidBinaryCoefficient.
					if (oldReferenceValue != null)
					{
						((ModelSeabedImpl) oldReferenceValue).UncacheFluidBinaryCoefficients(false);
						((ModelSeabedImpl) oldReferenceValue).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					if (value != null)
					{
						((ModelSeabedImpl) value).UncacheFluidBinaryCoefficients(false);
						((ModelSeabedImpl) value).RaiseCollectionChanged("FluidBinaryCoefficient");
					}
					// Stores the assigned model in the cache so the next read skips the query.
					_modelImpl.Update(value);
				}
			}
		}

		public override IDataModelType RootModelType
		{
			get
			{
				// Names the storage type of the root row; a new instance is returned on each read.
				return new StringDataModelType("FLUIDBINARYCOEF");
			}			
		}

		/// <summary>
		/// Static relay for deletion notifications: it casts the subscribing object back to this
		/// class and calls its instance handler.
		/// </summary>
		private static void DispatchComponent1Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((FluidBinaryCoefficientSeabedImpl)e.TargetObject).HandleComponent1Deleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Static relay that routes a model deletion to the subscribing instance's
		/// HandleModelDeleted.
		/// </summary>
		private static void DispatchModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((FluidBinaryCoefficientSeabedImpl)e.TargetObject).HandleModelDeleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Returns the cached query when it exists and the model is the same reference as at the
		/// last build; otherwise it builds a new one.
		/// </summary>
		private static ISelectQuery GetModelQuery(IModel model, IStructuredQueryFactory factory)
		{
			if(_queryModel != null && ReferenceEquals(model, _lastModelForQuery))
			{
				return _queryModel;
			}

			// Selects the FLUCOF entity columns listed below from one table reference, filtered by
			// F_RECORD_ID equal to parameter 0.
			IEntityDefinition entityDef = model.GetEntity("FLUCOF");
			ISimpleTableReference tableRef= factory.CreateSimpleTableReference(entityDef, "FLUIDBINAR");
			IAttributeExpression attrExp= factory.CreateAttributeExpression(false, false,factory.CreateAttributeOperand(entityDef.GetAttribute("CM_DESIGN_BINARY_COEF"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("EQU_TO"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("F_DRAW_TYPE"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("FLUIDBINAR"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("FLUIDBINAR_DEST"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("FLUIDBINAR_DEST_NONDRAW"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("FLUIDBINAR_NONDRAW"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("GQ_TO_FLUDPROFL"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("GT_TO_FCOMPONENT"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("GT_TO_MODEL"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("GT_TO_MODEL_SRC"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("PROP_ABB_K"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("PROP_UNIT_ID"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("F_RECORD_ID"), tableRef));
			// The INTEGER parameter at position 0 is the slot that the getters fill with the
			// stored record id.
			_queryModel=  factory.CreateSelectQuery(attrExp, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("F_RECORD_ID"), tableRef), 
				PredicateOperator.EQUAL_TO, 
				factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "F_RECORD_ID", 0)), null);
			// Recording the model here also affects whether GetComponentQuery can reuse its cached
			// query.
			_lastModelForQuery = model;
			return _queryModel;
		}
		/// <summary>
		/// Builds or reuses the query used by both component getters, following the same reuse rule
		/// as GetModelQuery.
		/// </summary>
		private static ISelectQuery GetComponentQuery(IModel model, IStructuredQueryFactory factory)
		{
			if(_queryComponent != null && ReferenceEquals(model, _lastModelForQuery))
			{
				return _queryComponent;
			}

			// This query reads the MODEL entity, selecting SRC_RECORD_ID_M and F_RECORD_ID with
			// the same F_RECORD_ID parameter filter.
			IEntityDefinition entityDef = model.GetEntity("MODEL");
			ISimpleTableReference tableRef= factory.CreateSimpleTableReference(entityDef, "MODELSEA");
			IAttributeExpression attrExp= factory.CreateAttributeExpression(false, false,factory.CreateAttributeOperand(entityDef.GetAttribute("SRC_RECORD_ID_M"), tableRef), factory.CreateAttributeOperand(entityDef.GetAttribute("F_RECORD_ID"), tableRef));
			_queryComponent=  factory.CreateSelectQuery(attrExp, tableRef, factory.CreateBinaryPredicate(factory.CreateAttributeOperand(entityDef.GetAttribute("F_RECORD_ID"), tableRef), 
				PredicateOperator.EQUAL_TO, 
				factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "F_RECORD_ID", 0)), null);
			// Shares the last-model field with GetModelQuery, so alternating between two models
			// rebuilds both queries.
			_lastModelForQuery = model;
			return _queryComponent;
		}

		/// <summary>
		/// The accessor's removal hook can veto deletion before the base checks run.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> affectedFacades)
		{
			// Gets the accessor registered for this interface on the current data source; it is
			// cast to the concrete accessor to reach DoOnImplRemoving.
			var adminHost = GetImplAccessor<IImplFluidBinaryCoefficient>(DataSource);
			if (!((FluidBinaryCoefficientSeabedImplAccessor)adminHost).DoOnImplRemoving(this))
			{
				return false;
			}
			return base.CanDelete(affectedFacades);
		}

		/// <summary>
		/// Event handler for the ObjectDeleted event of Component1
		/// </summary>
		private void HandleComponent1Deleted(object sender, EventArgs e)
		{
			// The sender is the deleted component's entity, as passed by
			// DispatchComponent1Deleted.
			var entity = (IDictionaryObjectEx) sender;

			// Reacts only when the deleted entity has the InDatabase flag set; otherwise the
			// cached reference is kept.
			if ((entity.State & DictionaryEntryState.InDatabase) == DictionaryEntryState.InDatabase)
			{
				// Clearing the cache makes the next Component1 read query again, and that query
				// resolves to null if the row is gone.
				InvalidateComponent1(true);
			}
		}
		/// <summary>
		/// Event handler for the ObjectDeleted event of Component2
		/// </summary>
		private void HandleComponent2Deleted(object sender, EventArgs e)
		{
			// Entity of the deleted second component, passed through DispatchComponent2Deleted.
			var entity = (IDictionaryObjectEx) sender;

			// Only entities flagged InDatabase trigger invalidation.
			if ((entity.State & DictionaryEntryState.InDatabase) == DictionaryEntryState.InDatabase)
			{
				InvalidateComponent2(true);
			}
		}

		/// <summary>
		/// Static relay for the second component's deletion, registered by the Component2 getter
		/// and setter.
		/// </summary>
		private static void DispatchComponent2Deleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((FluidBinaryCoefficientSeabedImpl)e.TargetObject).HandleComponent2Deleted(e.DeletedObject, null);
		}

		/// <summary>
		/// Event handler for the ObjectDeleted event of Model
		/// </summary>
		private void HandleModelDeleted(object sender, EventArgs e)
		{
			// Entity of the deleted model, passed by DispatchModelDeleted.
			var entity = (IDictionaryObjectEx) sender;

			// Invalidates the model reference only when the deleted entity carries the InDatabase
			// flag.
			if ((entity.State & DictionaryEntryState.InDatabase) == DictionaryEntryState.InDatabase)
			{
				InvalidateModel(true);
			}
		}

		/// <summary>
		/// Deletes this instance.
		/// </summary>
		/// <returns>true if the instance was successfully deleted.</returns>
		internal override bool Delete()
		{

			// CanDelete fills this collection with affected objects, and the same collection is
			// then handed to Delete, so the order matters.
			var affectedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

			if (!CanDelete(affectedObjects))
			{
				return false;
			}
			return  Delete(affectedObjects);
        }
		    /// <summary>
		    /// Typed equality forwards to the inherited Equals.
		    /// </summary>
		    bool IEquatable<IImplFluidBinaryCoefficient>.Equals(IImplFluidBinaryCoefficient other)
        {
            return Equals(other);
        }

		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			// Built once and then shared. Each storage column maps to one attribute name; the
			// three reference ids map to GT_TO_MODEL, PROP_UNIT_ID and PROP_ABB_K, the same names
			// used as cloning-rule keys in ExecuteOnDomainObjectFields.
			if (_partToAttributePropertyPairsMap__ == null)
			{
				_partToAttributePropertyPairsMap__ = new Dictionary<string, IDictionary<string, IList<string>>>();
				var rootPart= new Dictionary<string, IList<string>>(9);
				rootPart.Add("COEFFICIENT", new[] { "COEFFICIENT" });
				rootPart.Add("F_RECORD_ID", new[] { "F_RECORD_ID" });
				rootPart.Add("GQ_TO_FLUDPROFL", new[] { "GQ_TO_FLUDPROFL" });
				rootPart.Add("GT_TO_FCOMPONENT", new[] { "GT_TO_FCOMPONENT" });
				rootPart.Add("PROP_ABB_K", new[] { "PROP_ABB_K" });
				rootPart.Add("PROP_UNIT_ID", new[] { "PROP_UNIT_ID" });
				rootPart.Add("SRC_RECORD_ID_M", new[] { "GT_TO_MODEL" });
				rootPart.Add("SRC_RECORD_ID1", new[] { "PROP_UNIT_ID" });
				rootPart.Add("SRC_RECORD_ID2", new[] { "PROP_ABB_K" });
				// The root part is the only part entry, holding all nine column mappings.
				_partToAttributePropertyPairsMap__.Add("", rootPart);
			}

			return _partToAttributePropertyPairsMap__;
		}

		protected override void OnUncache()
		{
			// Base uncaching runs first; then the three reference caches are emptied so later
			// reads query the data source again.
			base.OnUncache();
			InvalidateModel(false);
			InvalidateComponent1(false);
			InvalidateComponent2(false);
		}

		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
		// This type has no named sub-parts, so every name is rejected.
		return false;
		}

		/// <summary>
		/// Empties the Component1 cache; the flag argument does not change what this method does.
		/// </summary>
		internal void InvalidateComponent1(bool raiseCollectionChanged)
		{
			_component1Impl.Uncache();
		}

		/// <summary>
		/// Empties the Component2 cache so the next read runs the query again.
		/// </summary>
		internal void InvalidateComponent2(bool raiseCollectionChanged)
		{
			_component2Impl.Uncache();
		}

		/// <summary>
		/// Empties the model cache; the next Model read resolves the row again.
		/// </summary>
		internal void InvalidateModel(bool raiseCollectionChanged)
		{
			_modelImpl.Uncache();
		}

		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
				// The target must be this class. A null target returns null, and a target of
				// another type makes the cast throw.
				FluidBinaryCoefficientSeabedImpl  implVersionFluidBinaryCoefficient = (FluidBinaryCoefficientSeabedImpl)implVersion;

				if(null== implVersionFluidBinaryCoefficient)
				{
					return null;
				}

				// Each non-null reference is handled by the cloning rule for its column.
				// ChaseAndClone clones the target into the destination, ResolveAndUse assigns the
				// resolved counterpart through a callback, and DoNotResolveAndDoNotUse clears it.
				// Any other rule leaves the copy's reference as it was.
				if(Model != null)
				{
					// GT_TO_MODEL is the attribute mapped to SRC_RECORD_ID_M, so the model
					// reference follows that column's rule.
					ChasingTechnique chasingTechnique = implVersion.GetCloningRule("GT_TO_MODEL", cloningContext);
					if(chasingTechnique == ChasingTechnique.ChaseAndClone)
					{
						var implVersionModel = (ModelSeabedImpl)Model;
						implVersionFluidBinaryCoefficient.Model= (IImplModel) visitor.Execute(implVersionModel, destinationDataSource);
					}

					if(chasingTechnique == ChasingTechnique.ResolveAndUse)
					{
						var implVersionModel=  (ModelSeabedImpl)Model;
						// The assignment happens in the callback, at whatever point the visitor
						// resolves the object.
						visitor.Resolve(implVersionModel, destinationDataSource, delegate(IVersionableImpl obj){implVersionFluidBinaryCoefficient.Model=(ModelSeabedImpl)obj;});
					}

					if(chasingTechnique == ChasingTechnique.DoNotResolveAndDoNotUse)
					{
						implVersionFluidBinaryCoefficient.Model= null;
					}
				}


				if(Component1 != null)
				{
					// Component1 is governed by PROP_UNIT_ID, the attribute mapped to
					// SRC_RECORD_ID1.
					ChasingTechnique chasingTechnique = implVersion.GetCloningRule("PROP_UNIT_ID", cloningContext);
					if(chasingTechnique == ChasingTechnique.ChaseAndClone)
					{
						var implVersionComponent1 = (FluidComponentSeabedImpl)Component1;
						implVersionFluidBinaryCoefficient.Component1= (IImplFluidComponent) visitor.Execute(implVersionComponent1, destinationDataSource);
					}

					if(chasingTechnique == ChasingTechnique.ResolveAndUse)
					{
						var implVersionComponent1=  (FluidComponentSeabedImpl)Component1;
						visitor.Resolve(implVersionComponent1, destinationDataSource, delegate(IVersionableImpl obj){implVersionFluidBinaryCoefficient.Component1=(FluidComponentSeabedImpl)obj;});
					}

					if(chasingTechnique == ChasingTechnique.DoNotResolveAndDoNotUse)
					{
						implVersionFluidBinaryCoefficient.Component1= null;
					}
				}


				if(Component2 != null)
				{
					// Component2 is governed by PROP_ABB_K, the attribute mapped to
					// SRC_RECORD_ID2.
					ChasingTechnique chasingTechnique = implVersion.GetCloningRule("PROP_ABB_K", cloningContext);
					if(chasingTechnique == ChasingTechnique.ChaseAndClone)
					{
						var implVersionComponent2 = (FluidComponentSeabedImpl)Component2;
						implVersionFluidBinaryCoefficient.Component2= (IImplFluidComponent) visitor.Execute(implVersionComponent2, destinationDataSource);
					}

					if(chasingTechnique == ChasingTechnique.ResolveAndUse)
					{
						var implVersionComponent2=  (FluidComponentSeabedImpl)Component2;
						visitor.Resolve(implVersionComponent2, destinationDataSource, delegate(IVersionableImpl obj){implVersionFluidBinaryCoefficient.Component2=(FluidComponentSeabedImpl)obj;});
					}

					if(chasingTechnique == ChasingTechnique.DoNotResolveAndDoNotUse)
					{
						implVersionFluidBinaryCoefficient.Component2= null;
					}
				}

			// Returns the same target object that was passed in, now with its references set.
			return implVersionFluidBinaryCoefficient;
		}

		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			FluidBinaryCoefficientSeabedImpl implVersionFluidBinaryCoefficient= null;
			// Creates a new facade in the destination data source with no initial values, then
			// converts it to its implementation object.
			var fluidBinaryCoefficient = ((FluidBinaryCoefficientAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			implVersionFluidBinaryCoefficient= (FluidBinaryCoefficientSeabedImpl)Accessor.Host.Admin.ToImpl<IImplFluidBinaryCoefficient>(fluidBinaryCoefficient);

			// Columns are copied only when this object has a root part; otherwise the new version
			// stays empty apart from what creation set.
			if(GetRootPart(EntityCreateOption.DoNotCreate) != null)
			{
				var rootPart= implVersionFluidBinaryCoefficient.GetRootPart(EntityCreateOption.AutoCreate);
				// The new row gets the supplied version info together with the scalar columns. The
				// SRC_RECORD_ID columns for model and components are not among those copied here.
				rootPart.Set("F_VERSION", versionInfo);
				rootPart.Set("COEFFICIENT", GetRootPart(EntityCreateOption.DoNotCreate).Get("COEFFICIENT"));
				rootPart.Set("F_DRAW_TYPE", GetRootPart(EntityCreateOption.DoNotCreate).Get("F_DRAW_TYPE"));
				rootPart.Set("GQ_TO_FLUDPROFL", GetRootPart(EntityCreateOption.DoNotCreate).Get("GQ_TO_FLUDPROFL"));
				rootPart.Set("GT_TO_FCOMPONENT", GetRootPart(EntityCreateOption.DoNotCreate).Get("GT_TO_FCOMPONENT"));
				rootPart.Set("PROP_ABB_K", GetRootPart(EntityCreateOption.DoNotCreate).Get("PROP_ABB_K"));
				rootPart.Set("PROP_UNIT_ID", GetRootPart(EntityCreateOption.DoNotCreate).Get("PROP_UNIT_ID"));
			}

			// Returns the new version object, even when no columns were copied.
			return implVersionFluidBinaryCoefficient;
		}
	}
}
