namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using JetBrains.Annotations;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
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

		internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
			var localObjectsToDelete = objectsToDelete;

			if (!((ModelSeabedImplAccessor)GetImplAccessor<IImplModel>(DataSource)).ModelSeabedImpl_FlowrateUsedByActual(this))
			{
				return false;
			}

			var currentTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

			if (this.Options != null)
			{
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
			if (eridf_srnllx2beh4nb.TrueForAll( /*Delegate*/ LoadFluidBinaryCoefficientsCore,
																	   (impl) => (((FluidBinaryCoefficientSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				eridf_srnllx2beh4nb.ForEach( /*Delegate*/ LoadFluidBinaryCoefficientsCore,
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
			if (y3ny67i143c5g94y8npei0e.TrueForAll( /*Delegate*/ LoadFluidComponentsCore,
																(impl) => (((FluidComponentSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				y3ny67i143c5g94y8npei0e.ForEach( /*Delegate*/ LoadFluidComponentsCore,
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
			if (g4qbm83p.TrueForAll( /*Delegate*/ LoadFluidsCore,
														(impl) => (((FluidSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				g4qbm83p.ForEach( /*Delegate*/ LoadFluidsCore,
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
			if (txb5llyecu55udqirog2_iswq.TrueForAll( /*Delegate*/ LoadSeawaterGeothermalSurveyCore,
																	   (impl) => (((SeawaterGeothermalSurveySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				txb5llyecu55udqirog2_iswq.ForEach( /*Delegate*/ LoadSeawaterGeothermalSurveyCore,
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
			if (gw294m76xj_lkqj__.TrueForAll( /*Delegate*/ LoadModelPropertiesCore,
																 (impl) => (((ModelPropertySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				gw294m76xj_lkqj__.ForEach( /*Delegate*/ LoadModelPropertiesCore,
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
			if (t6pzhdqpj4.TrueForAll( /*Delegate*/ LoadNetworksCore,
															  (impl) => (((NetworkSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				t6pzhdqpj4.ForEach( /*Delegate*/ LoadNetworksCore,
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
			if (gjzzix7djnn5.TrueForAll( /*Delegate*/ LoadOperationsCore,
																(impl) => (((OperationSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				gjzzix7djnn5.ForEach( /*Delegate*/ LoadOperationsCore,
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
			if (rjvh6b6xs7rb6lw.TrueForAll( /*Delegate*/ LoadWellHeadsCore,
															   (impl) => (((WellHeadSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				rjvh6b6xs7rb6lw.ForEach( /*Delegate*/ LoadWellHeadsCore,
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
			if (o1_a4d8dk7slzhqey_qz.TrueForAll( /*Delegate*/ LoadGISLayerPropertiesCore,
																(impl) => (((GISLayerPropertySeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				o1_a4d8dk7slzhqey_qz.ForEach( /*Delegate*/ LoadGISLayerPropertiesCore,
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
			if (uz8ifvr2ewogz3.TrueForAll( /*Delegate*/ LoadGISBookmarksCore,
															  (impl) => (((GISBookmarkSeabedImpl)impl).CanDelete(localObjectsToDelete))))
			{
				uz8ifvr2ewogz3.ForEach( /*Delegate*/ LoadGISBookmarksCore,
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
			return base.CanDelete(localObjectsToDelete);
		}

		#endregion CanDelete

		#region HandleChildrenAndDependencies

		private void HandleFluidBinaryCoefficientsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterFluidBinaryCoefficientsUpdated(true);
		}

		private void HandleFluidComponentsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterFluidComponentsUpdated(true);
		}

		private void HandleFluidsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterFluidsUpdated(true);
		}

		private void HandleSeawaterGeothermalSurveyState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterSeawaterGeothermalSurveyUpdated(true);
		}

		private void HandleModelPropertiesState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterModelPropertiesUpdated(true);
		}

		private void HandleNetworksState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterNetworksUpdated(true);
		}

		private void HandleOperationsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterOperationsUpdated(true);
		}

		private void HandleWellHeadsState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterWellHeadsUpdated(true);
		}

		private void HandleGISLayerPropertiesState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterGISLayerPropertiesUpdated(true);
		}

		private void HandleGISBookmarksState(object sender, EventArgs e)
		{
			var dataSource = (IDictionaryObjectEx)sender;
			if ((dataSource.State & StateValidityValues.StateUpdated) == StateValidityValues.StateUpdated) this.SeaBedAfterGISBookmarksUpdated(true);
		}

		#endregion HandleChildrenAndDependencies

		#region ComponentModel property Delete

		internal override bool Delete()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
			if (!CanDelete(objectsToDelete)) { return false; }
			return base.Delete(objectsToDelete);
		}

		#endregion ComponentModel property Delete

		#region IEquatable

		bool IEquatable<IImplModel>.Equals(IImplModel other) { return this.Equals((object)other); }

		#endregion IEquatable

		#region Lazy Load properties

		//FluidBinaryCoefficients
		private DomainObjectCollection<IImplFluidBinaryCoefficient> LoadFluidBinaryCoefficientsCore()
		{
			DomainObjectCollection<IImplFluidBinaryCoefficient> results = null; var OI = this.GetRootPart(EntityCreateOption.DontCreate); object foreignKeyVal = DBNull.Value; if (OI != null) { foreignKeyVal = OI.GetInt("ModelUID"); }
			if (foreignKeyVal == DBNull.Value) { results = null; }
			else
			{ var sq = SelectQueryModelFluidBinaryCoefficient(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); var addToContext = !OI.IsNew; results = QueryEntities<IImplFluidBinaryCoefficient>(sq.TableReference, sq, addToContext, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadFluidBinaryCoefficientsCore"))); results.CacheState = CollectionCacheState.ForeignKeyOnly; }
			this.SubscribeToObjectDeleted(results, this, HandleDeleteCascadeFluidBinaryCoefficients);
			return results;
		}

		//RiskIndexLimits

		//DeWaardCorrosionModel
		private IImplDeWaardCorrosionModel LoadDeWaardCorrosionModel()
		{
			IImplDeWaardCorrosionModel result = null; object foreignKeyVal = DBNull.Value; var OI = this.GetRootPart(EntityCreateOption.DontCreate); if (OI != null) { foreignKeyVal = ((IDictionaryObject)OI).Get("DeWaardCorrosionModelUID"); }
			if (foreignKeyVal != DBNull.Value) { ISelectQuery sq = null; sq = SelectQueryModelDeWaardCorrosionModel(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); result = result ?? this.QueryEntity<IImplDeWaardCorrosionModel>(sq.TableReference, sq, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadDeWaardCorrosionModel"))); }
			this.SubscribeToObjectDeleted(result, this, HandleDeleteCascadeDeWaardCorrosionModel);
			return result;
		}

		//FlowCorrelation
		private IImplFlowCorrelation LoadFlowCorrelation()
		{
			IImplFlowCorrelation result = null; object foreignKeyVal = DBNull.Value; var OI = this.GetRootPart(EntityCreateOption.DontCreate); if (OI != null) { foreignKeyVal = ((IDictionaryObject)OI).Get("FlowCorrelationUID"); }
			if (foreignKeyVal != DBNull.Value) { ISelectQuery sq = null; sq = SelectQueryModelFlowCorrelation(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory); result = result ?? this.QueryEntity<IImplFlowCorrelation>(sq.TableReference, sq, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyVal, QueryDataTypes.INTEGER, "ModelSeabedImpl.LoadFlowCorrelation"))); }
			this.SubscribeToObjectDeleted(result, this, HandleDeleteCascadeFlowCorrelation);
			return result;
		}

		#endregion Lazy Load properties
	}
}
