/*
 * Works out whether a model and everything it owns can be deleted, collects those objects, locks
 * them in the current transaction and then deletes them. It also drops cached child collections
 * when their data source reports an update, and loads related entities on first use through a key
 * on the model's root record. Delete creates an empty collection and passes it to CanDelete.
 * CanDelete fills that collection as it asks each child group in turn, and base.Delete then
 * receives the filled collection. The state handlers and loaders are passed as delegates, so they
 * run only when the caches or events call them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using JetBrains.Annotations;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.StandardDomain;
	using System;
	using System.Diagnostics.CodeAnalysis;

	public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
	{
		#region CanDelete

		/// <summary>
		/// Returns false as soon as any check refuses, and otherwise ends in the base check. Each
		/// child's CanDelete gets the same collection, so descendants a child adds end up beside
		/// the model's own children. Locks and additions made for earlier groups are not removed
		/// when a later group refuses.
		/// </summary>
		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			var localObjectsToDelete = objectsToDelete;

			// The custom removal hook is consulted first, so a veto here returns before any object
			// is locked or added.
			if (!((ModelSeabedImplAccessor)GetImplAccessor<IImplModel>(DataSource)).CustomImplRemoving(this))
			{
				return false;
			}

			// The current transaction is fetched once and reused for every lock taken below, so
			// all locks belong to the same transaction.
			var currentTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			// Options may be null, and then this step is skipped. When present, it must agree to
			// deletion or the whole model is refused.
			if (this.Options != null)
			{
				// The options collection checks itself first and may add its own dependents to the
				// shared collection. Only after that is the collection locked and added.
				var canDel = ((OptionCollectionSeabedImpl)this.Options).CanDelete(localObjectsToDelete);
				if (canDel)
				{
					currentTransaction.Lock(Accessor.Host.Admin.ToFacade(this.Options));
					localObjectsToDelete.Add((AbstractDOGObject)this.Options);
				}
				else
				{
					return false;
				}
			}
			// Each child group follows a two-pass pattern. TrueForAll asks every cached item,
			// using the loader passed as the first argument. Only when all of them agree does
			// ForEach lock each item and add it, so a group is never half added.
			if (compositionalBIPsCache.TrueForAll( /*Delegate*/ LoadFluidBinaryCoefficientsCore,
																	   (impl) => (((FluidBinaryCoefficientSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				compositionalBIPsCache.ForEach( /*Delegate*/ LoadFluidBinaryCoefficientsCore,
															 (obj) =>
															 {
																 currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
																 localObjectsToDelete.Add((AbstractDOGObject)obj);
															 });
			}
			else
			{
				return false;
			}
			// Fluid components are checked after the binary coefficients and before the fluids.
			// Any refusal from here on returns false, and the groups already added stay in the
			// collection.
			if (fluidComponentsCache.TrueForAll( /*Delegate*/ IImplModel_FluidComponents,
																(impl) => (((FluidComponentSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				fluidComponentsCache.ForEach( /*Delegate*/ IImplModel_FluidComponents,
														(obj) =>
														{
															currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
															localObjectsToDelete.Add((AbstractDOGObject)obj);
														});
			}
			else
			{
				return false;
			}
			if (fluidsCache.TrueForAll( /*Delegate*/ IImplModel_Fluids,
														(impl) => (((FluidSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				fluidsCache.ForEach( /*Delegate*/ IImplModel_Fluids,
												(obj) =>
												{
													currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
													localObjectsToDelete.Add((AbstractDOGObject)obj);
												});
			}
			else
			{
				return false;
			}
			if (seawaterGeothermalSurveysCache.TrueForAll( /*Delegate*/ LoadSeawaterGeothermalSurveys,
																	   (impl) => (((SeawaterGeothermalSurveySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				seawaterGeothermalSurveysCache.ForEach( /*Delegate*/ LoadSeawaterGeothermalSurveys,
															 (obj) =>
															 {
																 currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
																 localObjectsToDelete.Add((AbstractDOGObject)obj);
															 });
			}
			else
			{
				return false;
			}
			if (modelPropertiesCache.TrueForAll( /*Delegate*/ GetInnerModelProperties,
																 (impl) => (((ModelPropertySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				modelPropertiesCache.ForEach( /*Delegate*/ GetInnerModelProperties,
														  (obj) =>
														  {
															  currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
															  localObjectsToDelete.Add((AbstractDOGObject)obj);
														  });
			}
			else
			{
				return false;
			}
			if (networksCache.TrueForAll( /*Delegate*/ GetInnerModelPropNetworks,
															  (impl) => (((NetworkSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				networksCache.ForEach( /*Delegate*/ GetInnerModelPropNetworks,
													(obj) =>
													{
														currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
														localObjectsToDelete.Add((AbstractDOGObject)obj);
													});
			}
			else
			{
				return false;
			}
			// The operations cache is passed the Seabeds delegate as its loader, where the other
			// groups use their own Load or IImplModel members.
			if (operationsCache.TrueForAll( /*Delegate*/ Seabeds,
																(impl) => (((OperationSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				operationsCache.ForEach( /*Delegate*/ Seabeds,
														(obj) =>
														{
															currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
															localObjectsToDelete.Add((AbstractDOGObject)obj);
														});
			}
			else
			{
				return false;
			}
			if (wellHeadsCache.TrueForAll( /*Delegate*/ LoadWellHeads,
															   (impl) => (((WellHeadSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				wellHeadsCache.ForEach( /*Delegate*/ LoadWellHeads,
													 (obj) =>
													 {
														 currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
														 localObjectsToDelete.Add((AbstractDOGObject)obj);
													 });
			}
			else
			{
				return false;
			}
			if (gisLayerPropertiesCache.TrueForAll( /*Delegate*/ IImplModel_GISLayerProperties,
																(impl) => (((GISLayerPropertySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				gisLayerPropertiesCache.ForEach( /*Delegate*/ IImplModel_GISLayerProperties,
														(obj) =>
														{
															currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
															localObjectsToDelete.Add((AbstractDOGObject)obj);
														});
			}
			else
			{
				return false;
			}
			if (gisBookmarksCache.TrueForAll( /*Delegate*/ IImplModel_GISBookmarks,
															  (impl) => (((GISBookmarkSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				gisBookmarksCache.ForEach( /*Delegate*/ IImplModel_GISBookmarks,
													(obj) =>
													{
														currentTransaction.Lock(Accessor.Host.Admin.ToFacade(obj));
														localObjectsToDelete.Add((AbstractDOGObject)obj);
													});
			}
			else
			{
				return false;
			}
			// The base check runs last, after every child group has been added, so it sees the
			// complete collection.
			return base.CanDelete(localObjectsToDelete);
		}

		#endregion CanDelete

		#region HandleChildrenAndDependencies

		/// <summary>
		/// Checks the sender's State with a bitwise mask, so a state that has StateUpdated set
		/// along with other flags still matches. When the bit is clear, the cache is kept. Passing
		/// true to the uncache call applies to every handler in this region.
		/// </summary>
		private void HandleFluidBinaryCoefficientsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheFluidBinaryCoefficients(true);
		}

		private void HandleFluidComponentsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheFluidComponents(true);
		}

		private void HandleFluidsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheFluids(true);
		}

		private void HandleSeawaterGeothermalSurveyState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheSeawaterGeothermalSurveys(true);
		}

		private void HandleModelPropertiesState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheModelProperties(true);
		}

		private void HandleNetworksState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheNetworks(true);
		}

		private void HandleOperationsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheOperations(true);
		}

		private void HandleWellHeadsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheWellHeads(true);
		}

		private void HandleGISLayerPropertiesState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheGisLayerProperties(true);
		}

		/// <summary>
		/// Follows the same pattern as the handlers above, but for GIS bookmarks. The sender must
		/// implement IDictionaryObjectEx, or the cast throws.
		/// </summary>
		private void HandleGISBookmarksState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.UncacheGisBookmarks(true);
		}

		#endregion HandleChildrenAndDependencies

		#region ComponentModel property Delete

		/// <summary>
		/// A fresh collection is built on each call. If CanDelete refuses, nothing is deleted, but
		/// any locks it already took are not released here.
		/// </summary>
		internal override bool Delete()
		{
			// The collection starts empty and is filled only by CanDelete. Its contents are
			// exactly what base.Delete will remove.
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete)) { return false; }
			return base.Delete(objectsToDelete);
		}

		#endregion ComponentModel property Delete

		#region IEquatable

		/// <summary>
		/// Sends the interface comparison through the object Equals override, so both ways of
		/// comparing give the same result.
		/// </summary>
		bool IEquatable<IImplModel>.Equals(IImplModel other) { return this.Equals((object)other); }

		#endregion IEquatable

		#region Lazy Load properties

		//FluidBinaryCoefficients
		private DomainObjectCollection<IImplFluidBinaryCoefficient> LoadFluidBinaryCoefficientsCore()
		{
			// The root part is read without being created. When no root part exists, the key stays
			// DBNull, the method skips the query and returns null. Otherwise the key is read as an
			// integer from ModelUID.
			DomainObjectCollection<IImplFluidBinaryCoefficient> results = null; var OI = this.GetRootPart(EntityCreateOption.DontCreate); object foreignKeyVal = DBNull.Value; if (OI != null) { foreignKeyVal = OI.GetInt("ModelUID"); }
			// When a key exists, the query filters on it as an INTEGER value. Results join the
			// context only if the root record is not new. The returned collection is marked
			// ForeignKeyOnly in its cache state.
			if (foreignKeyVal == DBNull.Value) { results = null; }
			else
			{ var sq = SelectQueryModelFluidBinaryCoefficient(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); var addToContext = !OI.IsNew; results = QueryEntities<IImplFluidBinaryCoefficient>((ISimpleTableReference)sq.TableReference, sq, addToContext, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadFluidBinaryCoefficientsCore"))); results.CacheState = CollectionCacheState.ForeignKeyOnly; }
			// The deletion subscription is made on both paths, including when results is null.
			this.SubscribeToObjectDeleted(results, this, DispatchFluidBinaryCoefficientsDeleted);
			return results;
		}

		//RiskIndexLimits

		//DeWaardCorrosionModel
		private IImplDeWaardCorrosionModel LoadDeWaardCorrosionModel()
		{
			// This loader reads DeWaardCorrosionModelUID with the generic Get and passes the key
			// to the query as an object rather than casting it. No root part, or a DBNull key,
			// leaves the result null.
			IImplDeWaardCorrosionModel result = null; object foreignKeyVal = DBNull.Value; var OI = this.GetRootPart(EntityCreateOption.DontCreate); if (OI != null) { foreignKeyVal = ((IDictionaryObject)OI).Get("DeWaardCorrosionModelUID"); }
			// When a key is present, a single entity is queried by that key, with the query tagged
			// by this method's name.
			if (foreignKeyVal != DBNull.Value) { ISelectQuery sq = null; sq = SelectQueryModelDeWaardCorrosionModel(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); result = result ?? this.QueryEntity<IImplDeWaardCorrosionModel>((ISimpleTableReference)sq.TableReference, sq, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadDeWaardCorrosionModel"))); }
			// The deleted-object subscription is made whether or not an entity was found.
			this.SubscribeToObjectDeleted(result, this, DispatchDeWaardCorrosionModelDeleted);
			return result;
		}

		//FlowCorrelation
		private IImplFlowCorrelation LoadFlowCorrelation()
		{
			// Follows the same single-entity pattern as the DeWaard loader, keyed on
			// FlowCorrelationUID. A missing root part or a DBNull key returns null.
			IImplFlowCorrelation result = null; object foreignKeyVal = DBNull.Value; var OI = this.GetRootPart(EntityCreateOption.DontCreate); if (OI != null) { foreignKeyVal = ((IDictionaryObject)OI).Get("FlowCorrelationUID"); }
			if (foreignKeyVal != DBNull.Value) { ISelectQuery sq = null; sq = SelectQueryModelFlowCorrelation(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); result = result ?? this.QueryEntity<IImplFlowCorrelation>((ISimpleTableReference)sq.TableReference, sq, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadFlowCorrelation"))); }
			// Subscribes so that deletion of the loaded correlation is sent to
			// DispatchFlowCorrelationDeleted. As above, this runs even when the result is null.
			this.SubscribeToObjectDeleted(result, this, DispatchFlowCorrelationDeleted);
			return result;
		}

		#endregion Lazy Load properties
	}
}
