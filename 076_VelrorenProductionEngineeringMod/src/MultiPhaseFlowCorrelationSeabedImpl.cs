/*
 * Keeps an item's data in one root data part, whose columns back its text, number and stream
 * properties and two integer link columns that point at calibration operations. Each link is read
 * lazily through a CacheReference. On a cache miss, its factory reads the link column and looks
 * the target up with two cached select queries, trying the second entity only when the first finds
 * nothing. Setters rewrite the column, notify both the old and the new target, then refill the
 * cache. Deletion events and OnUncache clear the caches so the next read queries again, and the
 * clone and version overrides carry data into another data source.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Property getters fetch the root part with NoCreation, so reading never creates it; setters
	/// use CreateIfMissing, so the first assignment does.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class MultiPhaseFlowCorrelationSeabedImpl: ModelItemSeabedImpl, IImplMultiPhaseFlowCorrelation, System.IEquatable<IImplModelItem>, System.IEquatable<IImplMultiPhaseFlowCorrelation>
	{
		/// <summary>
		/// Static map built on the first call to GetPartToAttributePropertyPairsMap and then shared
		/// by every instance.
		/// </summary>
		private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> fieldMapping0;
		/// <summary>
		/// The model the cached queries were last built for; both query builders write it, so it
		/// holds the model of whichever build ran most recently.
		/// </summary>
		private static IModel ReverseReferenceFactoryQueryModel;
		/// <summary>
		/// Query built by ReverseReferenceFactoryQuery for the first target entity; it is reused
		/// while the model matches ReverseReferenceFactoryQueryModel.
		/// </summary>
		private static ISelectQuery CachedReverseReferenceQuery;
		/// <summary>
		/// Query built by ReverseReferenceFactoryQuery1 for the second target entity, used only
		/// when the first query finds nothing.
		/// </summary>
		private static ISelectQuery CachedReverseReferenceQuery1;
		/// <summary>
		/// Holds the H link. The H setter and the factory fill it; the setter,
		/// OutdateModelDependentCaches and OnUncache clear it.
		/// </summary>
		private CacheReference<IImplModelCalibrationOperation> HModelCalibrationOperationCache = new CacheReference<IImplModelCalibrationOperation>();
		/// <summary>
		/// Holds the V link. The V setter and the factory fill it; the setter,
		/// OutdateMigratedDependentCaches and OnUncache clear it.
		/// </summary>
		private CacheReference<IImplModelCalibrationOperation> VModelCalibrationOperationCache = new CacheReference<IImplModelCalibrationOperation>();

		/// <summary>
		/// Wraps an existing root part and does nothing beyond the base constructor.
		/// </summary>
		internal MultiPhaseFlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart): base(cacheApiInstance, accessor, dataSource, rootPart)
		{
		}
		/// <summary>
		/// Builds the item from initial value pairs and does nothing beyond the base constructor.
		/// </summary>
		internal MultiPhaseFlowCorrelationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs): base(cacheApiInstance, accessor, dataSource, initValuePairs)
		{
		}
		public System.IO.Stream BlobData
		{
			get
			{
				// Read-only: no setter writes this column, so its value arrives only from storage
				// or from the column copy in MakeNewVersion.
				return base.GetStream(base.GetRootPart(EntityCreateOption.NoCreation), JetBrains.Annotations.dh17u8.mf5ztghr("", 53038));
			}
		}
		public string Correlation
		{
			get
			{
				return base.GetString(base.GetRootPart(EntityCreateOption.NoCreation), JetBrains.Annotations.dh17u8.mf5ztghr("", 2715));
			}
			set
			{
				// The setter and the getter use the same column key, so a value written here is
				// what the getter later returns.
				base.PutString(base.GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 2715), value, false, 255);
			}
		}
		public string CorrelationSource
		{
			get
			{
				return base.GetString(base.GetRootPart(EntityCreateOption.NoCreation), JetBrains.Annotations.dh17u8.mf5ztghr("", 59222));
			}
			set
			{
				base.PutString(base.GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 59222), value, false, 255);
			}
		}
		public double FrictionFactor
		{
			get
			{
				return base.GetDouble(base.GetRootPart(EntityCreateOption.NoCreation), JetBrains.Annotations.dh17u8.mf5ztghr("", 43959));
			}
			set
			{
				// The double is stored straight into the root part, with no range check in this
				// class.
				base.PutDouble(base.GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 43959), value, false);
			}
		}
		[CachedAttribute]
		public IImplModelCalibrationOperation HModelCalibrationOperation
		{
			get
			{
				// The first read after the cache is cleared runs
				// HModelCalibrationOperationFactory. Later reads return the cached object until
				// something clears it.
				return HModelCalibrationOperationCache.Get(HModelCalibrationOperationFactory);
			}
			set
			{
				// Null always passes this test, while a non-null value passes only when it is a
				// different instance from the current link, so assigning the same object again
				// does nothing. The comparison reads the getter, which may run the lookup queries.
				if (value == null || !object.ReferenceEquals(value, HModelCalibrationOperation))
				{
					// The old target is captured before the cache is cleared and the column
					// rewritten, because it must receive the notifications below.
					IImplModelCalibrationOperation hModelCalibrationOperationOld = HModelCalibrationOperation;
					// Registers this item for the new target's deletion, so a later deletion
					// clears the H cache through _OnHModelCalibrationOperationDeleted.
					SubscribeToObjectDeleted(value, this, _OnHModelCalibrationOperationDeleted);
					HModelCalibrationOperationCache.Uncache();
					// The target's integer id column is stored only when the target is non-null,
					// IsGood and has a root part. Otherwise the column is set to null, so a target
					// whose IsGood is false leaves a null column while the cache below still holds
					// that object.
					if (value != null && value.IsGood && ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreation) != null)
					{
						this.PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 41532), ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreation).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						this.PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 41532), null);
					}
					// Notifications run in two passes. First both targets clear their own
					// model-dependent caches and raise one collection change; then both raise
					// referenced-object-changed and a second collection change. Listeners of the
					// second pass therefore see caches already cleared on both the old and the new
					// side.
					if (hModelCalibrationOperationOld != null)
					{
						((ModelCalibrationOperationSeabedImpl)hModelCalibrationOperationOld).OutdateModelDependentCaches(false);
						((AbstractDOGObject)hModelCalibrationOperationOld).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 18609));
					}
					if (value != null)
					{
						((ModelCalibrationOperationSeabedImpl)value).OutdateModelDependentCaches(false);
						((AbstractDOGObject)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 18609));
					}
					if (hModelCalibrationOperationOld != null)
					{
						((ModelCalibrationOperationSeabedImpl)hModelCalibrationOperationOld).RaiseReferencedObjectChanged(false);
						((AbstractDOGObject)hModelCalibrationOperationOld).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 42028));
					}
					if (value != null)
					{
						((ModelCalibrationOperationSeabedImpl)value).RaiseReferencedObjectChanged(false);
						((AbstractDOGObject)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 42028));
					}
					// The cache is filled last, so the next get returns the assigned object
					// without running a query.
					HModelCalibrationOperationCache.Update(value);
				}
			}
		}
		public double HoldupFactor
		{
			get
			{
				// Same root-part double pattern as FrictionFactor, under its own column key.
				return base.GetDouble(base.GetRootPart(EntityCreateOption.NoCreation), JetBrains.Annotations.dh17u8.mf5ztghr("", 37003));
			}
			set
			{
				base.PutDouble(base.GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 37003), value, false);
			}
		}
		public override Type InterfaceType
		{
			get
			{
				return typeof(IImplMultiPhaseFlowCorrelation);
			}
		}
		public override IDataModelType RootModelType
		{
			get
			{
				// A new StringDataModelType is built on every read, so the getter returns a fresh
				// instance each time.
				return new StringDataModelType(JetBrains.Annotations.dh17u8.mf5ztghr("", 24144));
			}
		}
		[CachedAttribute]
		public IImplModelCalibrationOperation VModelCalibrationOperation
		{
			get
			{
				// Same lazy lookup as the H link, but through VModelCalibrationOperationFactory
				// and the V column.
				return VModelCalibrationOperationCache.Get(VModelCalibrationOperationFactory);
			}
			set
			{
				// Mirrors the H setter step for step, differing only in the column it writes and
				// the deletion handler it registers.
				if (value == null || !object.ReferenceEquals(value, VModelCalibrationOperation))
				{
					IImplModelCalibrationOperation vModelCalibrationOperationOld = VModelCalibrationOperation;
					SubscribeToObjectDeleted(value, this, _OnVModelCalibrationOperationDeleted);
					VModelCalibrationOperationCache.Uncache();
					if (value != null && value.IsGood && ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreation) != null)
					{
						this.PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 38383), ((ModelCalibrationOperationSeabedImpl)value).GetRootPart(EntityCreateOption.NoCreation).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
					}
					else
					{
						this.PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), JetBrains.Annotations.dh17u8.mf5ztghr("", 38383), null);
					}
					if (vModelCalibrationOperationOld != null)
					{
						((ModelCalibrationOperationSeabedImpl)vModelCalibrationOperationOld).OutdateModelDependentCaches(false);
						((AbstractDOGObject)vModelCalibrationOperationOld).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 18609));
					}
					if (value != null)
					{
						((ModelCalibrationOperationSeabedImpl)value).OutdateModelDependentCaches(false);
						((AbstractDOGObject)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 18609));
					}
					if (vModelCalibrationOperationOld != null)
					{
						((ModelCalibrationOperationSeabedImpl)vModelCalibrationOperationOld).RaiseReferencedObjectChanged(false);
						((AbstractDOGObject)vModelCalibrationOperationOld).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 42028));
					}
					if (value != null)
					{
						((ModelCalibrationOperationSeabedImpl)value).RaiseReferencedObjectChanged(false);
						((AbstractDOGObject)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 42028));
					}
					VModelCalibrationOperationCache.Update(value);
				}
			}
		}
		/// <summary>
		/// Static handler given to SubscribeToObjectDeleted. It casts TargetObject back to this
		/// class and passes DeletedObject on as the sender, which the instance handler then casts
		/// to IDictionaryObjectEx.
		/// </summary>
		private static void _OnHModelCalibrationOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MultiPhaseFlowCorrelationSeabedImpl)e.TargetObject).OnHModelCalibrationOperationDeleted(e.DeletedObject, null);
		}
		/// <summary>
		/// Static counterpart for the V link; it routes to OnVModelCalibrationOperationDeleted in
		/// the same way.
		/// </summary>
		private static void _OnVModelCalibrationOperationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((MultiPhaseFlowCorrelationSeabedImpl)e.TargetObject).OnVModelCalibrationOperationDeleted(e.DeletedObject, null);
		}
		/// <summary>
		/// Builds a query that selects ten attributes of the first target entity WHERE the id
		/// attribute equals parameter 0 (integer) AND another attribute equals parameter 1
		/// (varchar). The id attribute is the one the setters read from a target's root part, and
		/// it is both selected and filtered on.
		/// </summary>
		static ISelectQuery ReverseReferenceFactoryQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			// Returns the cached query only when one exists and the model passed is the same
			// instance as the one last recorded; otherwise it builds the query again.
			if (CachedReverseReferenceQuery != null && object.ReferenceEquals(model, ReverseReferenceFactoryQueryModel))
			{
				return CachedReverseReferenceQuery;
			}
			IEntityDefinition entityDefinition = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 40388));
			ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, JetBrains.Annotations.dh17u8.mf5ztghr("", 50633));
			// The ten selected attributes are the same list in both query builders; only the
			// entity and the table alias differ.
			IAttributeExpression attrs = queryFactory.CreateAttributeExpression(false, false, 
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 17357)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 21054)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 64344)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 36009)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15456)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6137)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 24745)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), tableRef)
			);
			// Parameter indexes 0 and 1 must match the order of the value operands the factories
			// pass to QueryEntity: the stored id first, then the entity name string.
			CachedReverseReferenceQuery = queryFactory.CreateSelectQuery(
					attrs, 
					tableRef, 
					queryFactory.CreateBinaryConditional(
						queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(
								0, 
								QueryDataTypes.INTEGER,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
								0)),
						LogicalOperator.AND,
						queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2802)), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(
								1, 
								QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914), 
								0))
						),
					null); 
			// The model is recorded only after the query is stored, so the cache check above
			// cannot see a model without a query.
			ReverseReferenceFactoryQueryModel = model;
			return CachedReverseReferenceQuery;
		}
		/// <summary>
		/// Same query shape as ReverseReferenceFactoryQuery, built over the second target entity.
		/// </summary>
		static ISelectQuery ReverseReferenceFactoryQuery1(IModel model, IStructuredQueryFactory queryFactory)
		{
			if (CachedReverseReferenceQuery1 != null && object.ReferenceEquals(model, ReverseReferenceFactoryQueryModel))
			{
				return CachedReverseReferenceQuery1;
			}
			IEntityDefinition entityDefinition = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 19140));
			ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(entityDefinition, JetBrains.Annotations.dh17u8.mf5ztghr("", 39934));
			IAttributeExpression attrs = queryFactory.CreateAttributeExpression(false, false, 
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 17357)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 21054)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("ȴȓțȑȒȊȻȑȈȔșȮȘȓȎȔȉȔȋȔȉȄȢȴș", 637)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 64344)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 31204)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 36009)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15456)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6137)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 24745)), tableRef),
				queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), tableRef)
			);
			CachedReverseReferenceQuery1 = queryFactory.CreateSelectQuery(
					attrs, 
					tableRef, 
					queryFactory.CreateBinaryConditional(
						queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(
								0, 
								QueryDataTypes.INTEGER,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
								0)),
						LogicalOperator.AND,
						queryFactory.CreateBinaryPredicate(
							queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2802)), tableRef),
							PredicateOperator.EQUAL_TO,
							queryFactory.CreateParameterOperand(
								1, 
								QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914), 
								0))
						),
					null); 
			ReverseReferenceFactoryQueryModel = model;
			return CachedReverseReferenceQuery1;
		}
		/// <summary>
		/// The accessor's OnImplRemoving can veto deletion. When it returns false, the base check
		/// is skipped and false is returned.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletedCollection)
		{
			if (!((MultiPhaseFlowCorrelationSeabedImplAccessor)this.GetImplAccessor<IImplMultiPhaseFlowCorrelation>(this.DataSource)).OnImplRemoving(this))
			{
				return false;
			}
			return base.CanDelete(deletedCollection);
		}
		internal override bool Delete()
		{
			// A fresh collection is made for each delete. CanDelete fills it, and the same
			// collection goes to base.Delete, so both steps act on the same set of objects.
			DomainObjectCollection<AbstractDOGObject> deletedCollection = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(deletedCollection))
			{
				return false;
			}
			return base.Delete(deletedCollection);
		}
		/// <summary>
		/// Typed equality defers to the object Equals override, so both forms give the same answer.
		/// </summary>
		bool System.IEquatable<IImplMultiPhaseFlowCorrelation>.Equals(IImplMultiPhaseFlowCorrelation obj)
		{
			return this.Equals((object)obj);
		}
		/// <summary>
		/// Resolves the H link from the H column. If the root part is missing, or the column holds
		/// DBNull, no query runs and null is returned.
		/// </summary>
		private IImplModelCalibrationOperation HModelCalibrationOperationFactory()
		{
			IImplModelCalibrationOperation ret = null;
			object parentObjectIdObj = System.DBNull.Value;
			IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.NoCreation);
			if (rootPart != null)
			{
				parentObjectIdObj = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 41532));
			}
			// Example: if the column holds 42, the first query runs with id 42 and the first
			// entity's name. If it returns null, the second query runs with id 42 and the second
			// entity's name. If both return null, null is returned and the getter caches it.
			if (parentObjectIdObj != System.DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = ReverseReferenceFactoryQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				// ret is still null at this point, so the first query always runs once a link id
				// is present.
				if (ret == null)
				{
					ret =
						this.QueryEntity<IImplModelCalibrationOperation>(
							(ISimpleTableReference)selectQuery.TableReference,
							selectQuery,
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(parentObjectIdObj, QueryDataTypes.INTEGER, 
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))),
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40388), QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914)))
							);
				}
				// Fetching the second query also updates ReverseReferenceFactoryQueryModel, even
				// when the first query already found the target.
				selectQuery = ReverseReferenceFactoryQuery1(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (ret == null)
				{
					ret =
						this.QueryEntity<IImplModelCalibrationOperation>(
							(ISimpleTableReference)selectQuery.TableReference,
							selectQuery,
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(parentObjectIdObj, QueryDataTypes.INTEGER, 
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))),
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
								JetBrains.Annotations.dh17u8.mf5ztghr("", 19140), QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914)))
							);
				}
			}
			// Registers for deletion of whatever object was found, so its removal clears the H
			// cache. This call also runs when nothing was found.
			SubscribeToObjectDeleted(ret, this, _OnHModelCalibrationOperationDeleted);
			return ret;
		}
		/// <summary>
		/// Tells the base class which property names belong to each root-part column; the value is
		/// built once and shared across instances.
		/// </summary>
		protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
		{
			if (fieldMapping0 == null)
			{
				fieldMapping0 = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>>();
				// The capacity of 12 matches the twelve Add calls below.
				System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>> s = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<string>>(12);
				// The first six entries map a column to the property of the same name.
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 59222), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 59222)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 2715), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 2715)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 43959), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 43959)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 37003), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 37003)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 53038), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 53038)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 50336), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 64642), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 25802)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 47889), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 37841)
				});
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 19869), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 62186)
				});
				// The V link column maps to property key 57511, the same key
				// ExecuteOnDomainObjectFields uses to read the V cloning rule.
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 38383), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 57511)
				});
				// The H link column maps to property key 29997, which is likewise the H
				// cloning-rule key in ExecuteOnDomainObjectFields.
				s.Add(JetBrains.Annotations.dh17u8.mf5ztghr("", 41532), new string[] {
						JetBrains.Annotations.dh17u8.mf5ztghr("", 29997)
				});
				// A single entry, keyed by string.Empty, holds all twelve column mappings of the
				// root part.
				fieldMapping0.Add(string.Empty, s);
			}
			return fieldMapping0;
		}
		/// <summary>
		/// Identical to HModelCalibrationOperationFactory except for the column it reads and the
		/// deletion handler it registers.
		/// </summary>
		private IImplModelCalibrationOperation VModelCalibrationOperationFactory()
		{
			IImplModelCalibrationOperation ret = null;
			object parentObjectIdObj = System.DBNull.Value;
			IDictionaryObjectEx rootPart = this.GetRootPart(EntityCreateOption.NoCreation);
			if (rootPart != null)
			{
				parentObjectIdObj = rootPart.Get(JetBrains.Annotations.dh17u8.mf5ztghr("", 38383));
			}
			if (parentObjectIdObj != System.DBNull.Value)
			{
				ISelectQuery selectQuery = null;
				selectQuery = ReverseReferenceFactoryQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (ret == null)
				{
					ret =
						this.QueryEntity<IImplModelCalibrationOperation>(
							(ISimpleTableReference)selectQuery.TableReference,
							selectQuery,
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(parentObjectIdObj, QueryDataTypes.INTEGER, 
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))),
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40388), QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914)))
							);
				}
				selectQuery = ReverseReferenceFactoryQuery1(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
				if (ret == null)
				{
					ret =
						this.QueryEntity<IImplModelCalibrationOperation>(
							(ISimpleTableReference)selectQuery.TableReference,
							selectQuery,
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(parentObjectIdObj, QueryDataTypes.INTEGER, 
								JetBrains.Annotations.dh17u8.mf5ztghr("", 40227))),
							AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
								JetBrains.Annotations.dh17u8.mf5ztghr("", 19140), QueryDataTypes.VARCHAR,
								JetBrains.Annotations.dh17u8.mf5ztghr("", 61914)))
							);
				}
			}
			SubscribeToObjectDeleted(ret, this, _OnVModelCalibrationOperationDeleted);
			return ret;
		}
		private void OnHModelCalibrationOperationDeleted(object sender, EventArgs e)
		{
			// The sender is the DeletedObject forwarded by the static handler; the cast throws
			// InvalidCastException if that object is not an IDictionaryObjectEx.
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)sender;
			// Only a part whose state includes the Deleted flag clears the cache; other
			// notifications leave the cached link as it is.
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				// Clears the H cache, so the next get runs the factory and picks up whatever the
				// column now holds.
				OutdateModelDependentCaches(true);
			}
		}
		protected override void OnUncache()
		{
			// Base uncaching runs first, then both link caches are cleared, so no cached target
			// outlives a full uncache.
			base.OnUncache();
			this.OutdateMigratedDependentCaches(false);
			this.OutdateModelDependentCaches(false);
		}
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
		{
			// This item has no named parts besides the root, so the method reports false for every
			// name.
			return false;
		}
		/// <summary>
		/// Clears only the H link cache. Called on H target deletion and from OnUncache; the
		/// setters call the same-named method on ModelCalibrationOperationSeabedImpl targets, not
		/// on this class.
		/// </summary>
		internal void OutdateModelDependentCaches(bool isModelItemOutDated)
		{
			HModelCalibrationOperationCache.Uncache();
		}
		/// <summary>
		/// Clears only the V link cache; called on V target deletion and from OnUncache.
		/// </summary>
		internal void OutdateMigratedDependentCaches(bool isModelItemOutDated)
		{
			VModelCalibrationOperationCache.Uncache();
		}
		private void OnVModelCalibrationOperationDeleted(object sender, EventArgs e)
		{
			IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)sender;
			if ((deletedPart.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
			{
				// Clears the V cache only, leaving the H link cached.
				OutdateMigratedDependentCaches(true);
			}
		}
		/// <summary>
		/// Copies both links onto the clone passed in implVersion, following a per-property cloning
		/// rule. The V link is handled first, then the H link, and each getter read here may run
		/// lookup queries.
		/// </summary>
		public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			// A null implVersion returns null; any object of another type makes the cast throw.
			MultiPhaseFlowCorrelationSeabedImpl implVersionMultiPhaseFlowCorrelation = (MultiPhaseFlowCorrelationSeabedImpl)implVersion;
			if (implVersionMultiPhaseFlowCorrelation == null)
			{
				return null;
			}
			ChasingTechnique chasingTechnique;
			if (VModelCalibrationOperation != null)
			{
				// Chase copies the target through the visitor and links the copy. Resolve leaves
				// the assignment to the callback. Nullify clears the link. Any other rule leaves
				// the clone's link unchanged.
				chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("", 57511), cloningContext);
				if (chasingTechnique == ChasingTechnique.Chase)
				{
					implVersionMultiPhaseFlowCorrelation.VModelCalibrationOperation = (IImplModelCalibrationOperation)visitor.Execute((ModelCalibrationOperationSeabedImpl)VModelCalibrationOperation, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.Resolve)
				{
					// The assignment happens inside the callback, at whatever point the visitor
					// invokes it.
					visitor.Resolve((ModelCalibrationOperationSeabedImpl)VModelCalibrationOperation, destinationDataSource, obj =>
					{
						implVersionMultiPhaseFlowCorrelation.VModelCalibrationOperation = (IImplModelCalibrationOperation)obj;
					});
				}
				if (chasingTechnique == ChasingTechnique.Nullify)
				{
					implVersionMultiPhaseFlowCorrelation.VModelCalibrationOperation = null;
				}
			}
			if (HModelCalibrationOperation != null)
			{
				// Same rule handling as for V, read under the H property key.
				chasingTechnique = implVersion.GetCloningRule(JetBrains.Annotations.dh17u8.mf5ztghr("", 29997), cloningContext);
				if (chasingTechnique == ChasingTechnique.Chase)
				{
					implVersionMultiPhaseFlowCorrelation.HModelCalibrationOperation = (IImplModelCalibrationOperation)visitor.Execute((ModelCalibrationOperationSeabedImpl)HModelCalibrationOperation, destinationDataSource);
				}
				if (chasingTechnique == ChasingTechnique.Resolve)
				{
					visitor.Resolve((ModelCalibrationOperationSeabedImpl)HModelCalibrationOperation, destinationDataSource, obj =>
					{
						implVersionMultiPhaseFlowCorrelation.HModelCalibrationOperation = (IImplModelCalibrationOperation)obj;
					});
				}
				if (chasingTechnique == ChasingTechnique.Nullify)
				{
					implVersionMultiPhaseFlowCorrelation.HModelCalibrationOperation = null;
				}
			}
			return implVersionMultiPhaseFlowCorrelation;
		}
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			// Creates an empty item in the destination data source through the facade accessor,
			// then takes its impl to fill in.
			IDomainObject newDomainObject = ((MultiPhaseFlowCorrelationAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			MultiPhaseFlowCorrelationSeabedImpl newVersion = (MultiPhaseFlowCorrelationSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplMultiPhaseFlowCorrelation>(newDomainObject);
			IDictionaryObjectEx sourceRootPart = this.GetRootPart(EntityCreateOption.NoCreation);
			// If the source has no root part, the new item is returned with neither version info
			// nor copied columns.
			if (sourceRootPart != null)
			{
				IDictionaryObjectEx targetRootPart = newVersion.GetRootPart(EntityCreateOption.CreateIfMissing);
				// versionInfo is written into its own column before the data columns are copied.
				targetRootPart.Set(JetBrains.Annotations.dh17u8.mf5ztghr("", 12496), versionInfo);
				// Ten columns are copied. The H and V link columns are not among them, so this
				// method carries no links to the new version.
				string[] copiedColumns = new string[] {
					JetBrains.Annotations.dh17u8.mf5ztghr("", 53038),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 2715),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 59222),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 43959),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 37003),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 27119),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 45048),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 64642),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 50336),
					JetBrains.Annotations.dh17u8.mf5ztghr("", 35631)
				};
				foreach (string column in copiedColumns)
				{
					// Values are copied raw through Set, not through property setters, so no
					// notifications, subscriptions or cache changes take place.
					targetRootPart.Set(column, sourceRootPart.Get(column));
				}
			}
			return newVersion;
		}
	}
}
