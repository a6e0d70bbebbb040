namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using Velroren.Production.Engineering.Model.Infrastructure;
	
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

	//*****************************************************************************************
	//* WARNING!! GENERATED CLASS.  DO NOT EDIT.
	//*****************************************************************************************
	[ExcludeFromCodeCoverage]
	public abstract class  PumpSeabedImpl 	:  EquipmentSeabedImpl, IImplPump, IImplEquipment, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplEquipment>, IEquatable<IImplPump>
	{
	
	private static IDictionary<string, IDictionary<string, IList<string>>> x_pairsMap;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_queryPlanCache_Pump;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_queryPlanCache_Network;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel x_queryPlanModel;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_queryPlanCache_BaseCatalogPumpData;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_queryPlanCache_WellString;
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_queryPlanCache_EquipmentLocation;
	private CacheReference<IImplBaseCatalogPumpData> __cache_CatalogData = new CacheReference<IImplBaseCatalogPumpData>();
	
	internal PumpSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) 
		: base(cacheApiInstance, accessor, dataSource, initValuePairs) 
	{
	}
	
	internal PumpSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) 
		: base(cacheApiInstance, accessor, dataSource, rootPart) 
	{
	}
	
	
	[Cached]
	public IImplBaseCatalogPumpData  CatalogData
	{
		get
		{
			return __cache_CatalogData.Get(x_getCatalogData);
		}
		set
		{
			if (value == null || !ReferenceEquals(value, this.CatalogData))
			{
				var wasOld_CatalogData = this.CatalogData;
				this.SubscribeToObjectDeleted(value, this, x_HandleObjectDeleted_CatalogData);
				__cache_CatalogData.Uncache();
				
				if( value != null && (value as IDomainObjectImpl).IsGood && (value as BaseCatalogPumpDataSeabedImpl).GetRootPart(EntityCreateOption.DoNotCreate) != null )
				{
					PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_CatalogDataID_attribute_161",  (value as BaseCatalogPumpDataSeabedImpl).GetRootPart(EntityCreateOption.DoNotCreate).GetInt("_IMPL_ID_attribute_139"));
				}
				else
				{
					PutColumn(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_CatalogDataID_attribute_161",null);
				}
				
				__cache_CatalogData.Update(value);
			
			}
		}
	}
	
	[@UnitMeasurementAttribute(@"Efficiency")]
	public double Efficiency
	{
		get
		{
			return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_Efficiency_attribute_111");
		}
		set 
		{
			PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_Efficiency_attribute_111", value, false);
		}
	}
	
	public override Type InterfaceType
	{
		get
		{
			return typeof(IImplPump);
		}
	}
	
	[@UnitMeasurementAttribute(@"Power")]
	public double Power
	{
		get
		{
			return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_Power_attribute_143");
		}
		set 
		{
			PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_Power_attribute_143", value, false);
		}
	}
	
	[@UnitMeasurementAttribute(@"Pressure")]
	public double Pressure
	{
		get
		{
			return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_Pressure_attribute_112");
		}
		set 
		{
			PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_Pressure_attribute_112", value, false);
		}
	}
	
	[@UnitMeasurementAttribute(@"Differential_Pressure")]
	public double PressureDifferential
	{
		get
		{
			return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_PressDiff_attribute_119");
		}
		set 
		{
			PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_PressDiff_attribute_119", value, false);
		}
	}
	
	public double PressureRatio
	{
		get
		{
			return GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_PressRatio_attribute_120");
		}
		set 
		{
			PutDouble(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_PressRatio_attribute_120", value, false);
		}
	}
	
	public override IDataModelType RootModelType
	{
		get
		{
			return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
		}
	}
	
	public bool UseCurves
	{
		get
		{
			int tempInt = GetInt(GetRootPart(EntityCreateOption.DoNotCreate), @"_IMPL_UseCurves_attribute_127");
			bool tempBool = false;
			if( tempInt != 0 )
			{
				tempBool = true;
			}
			return tempBool;
		}
		set 
		{
			int tempInt = 0;
			if (value == true)
			{
				tempInt = 1;
			}
			PutInt(GetRootPart(EntityCreateOption.CreateIfMissing), @"_IMPL_UseCurves_attribute_127", tempInt, false);
		}
	}

	private static void x_HandleObjectDeleted_CatalogData(object sender, ObjectDeletedDispatchedEventArgs args)
	{
			((PumpSeabedImpl)args.TargetObject).x_CacheInvalidateUponDeletionOfTheAssociatedCatalogData(args.DeletedObject, null);
	}

	// The following methods are to provide query plan cache mechanism. It should NEVER be modified.
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_GetCatalogDataQuery_BaseCatalogPumpData(
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
	{
		if (x_queryPlanCache_BaseCatalogPumpData != null && model == x_queryPlanModel)
		{
			return x_queryPlanCache_BaseCatalogPumpData;
		}

		IEntityDefinition entity = model.GetEntity(@"BaseCatalogPumpData");
		ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"tbl_root_9a641e4b455a673f");
 		IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"),tableReference)});
		
 		x_queryPlanCache_BaseCatalogPumpData = queryFactory.CreateSelectQuery(	
				expression,																				
				tableReference,                                                         
				queryFactory.CreateBinaryConditional(                                                                     
						queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"0", 0)),                        
						  LogicalOperator.AND,                                           
						  queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"Mime_type_141"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData", 0))                        
						),
				null);		// order by

			x_queryPlanModel = model;
			return x_queryPlanCache_BaseCatalogPumpData;
	}
	// The following methods are to provide query plan cache mechanism. It should NEVER be modified.
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_GetCatalogDataQuery_WellString(
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
	{
		if (x_queryPlanCache_WellString != null && model == x_queryPlanModel)
		{
			return x_queryPlanCache_WellString;
		}

		IEntityDefinition entity = model.GetEntity(@"WellString");
		ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"tbl_root_m8hom3zyg59fn");
 		IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"),tableReference)});
		
 		x_queryPlanCache_WellString = queryFactory.CreateSelectQuery(	
				expression,																				
				tableReference,                                                         
				queryFactory.CreateBinaryConditional(                                                                     
						queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"0", 0)),                        
						  LogicalOperator.AND,                                           
						  queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"Mime_type_141"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData", 0))                        
						),
				null);		// order by

			x_queryPlanModel = model;
			return x_queryPlanCache_WellString;
	}
	// The following methods are to provide query plan cache mechanism. It should NEVER be modified.
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_GetCatalogDataQuery_EquipmentLocation(
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
	{
		if (x_queryPlanCache_EquipmentLocation != null && model == x_queryPlanModel)
		{
			return x_queryPlanCache_EquipmentLocation;
		}

		IEntityDefinition entity = model.GetEntity(@"EquipmentLocation");
		ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"tbl_root_shm87qh9tcf28");
 		IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"),tableReference)});
		
 		x_queryPlanCache_EquipmentLocation = queryFactory.CreateSelectQuery(	
				expression,																				
				tableReference,                                                         
				queryFactory.CreateBinaryConditional(                                                                     
						queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"0", 0)),                        
						  LogicalOperator.AND,                                           
						  queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"Mime_type_141"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData", 0))                        
						),
				null);		// order by

			x_queryPlanModel = model;
			return x_queryPlanCache_EquipmentLocation;
	}
	// The following methods are to provide query plan cache mechanism. It should NEVER be modified.
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_GetCatalogDataQuery_Pump(
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
	{
		if (x_queryPlanCache_Pump != null && model == x_queryPlanModel)
		{
			return x_queryPlanCache_Pump;
		}

		IEntityDefinition entity = model.GetEntity(@"Pump");
		ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"tbl_root_3iv80tovu9bpa");
 		IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"),tableReference)});
		
 		x_queryPlanCache_Pump = queryFactory.CreateSelectQuery(	
				expression,																				
				tableReference,                                                         
				queryFactory.CreateBinaryConditional(                                                                     
						queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"0", 0)),                        
						  LogicalOperator.AND,                                           
						  queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"Mime_type_141"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData", 0))                        
						),
				null);		// order by

			x_queryPlanModel = model;
			return x_queryPlanCache_Pump;
	}
	// The following methods are to provide query plan cache mechanism. It should NEVER be modified.
	private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery x_GetCatalogDataQuery_Network(
		Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory)
	{
		if (x_queryPlanCache_Network != null && model == x_queryPlanModel)
		{
			return x_queryPlanCache_Network;
		}

		IEntityDefinition entity = model.GetEntity(@"Network");
		ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, @"tbl_root_6x04m0lx8o3ud");
 		IAttributeExpression expression = queryFactory.CreateAttributeExpression(false, false, new IOperand[]{queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"),tableReference)});
		
 		x_queryPlanCache_Network = queryFactory.CreateSelectQuery(	
				expression,																				
				tableReference,                                                         
				queryFactory.CreateBinaryConditional(                                                                     
						queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"_IMPL_ID_attribute_139"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, @"0", 0)),                        
						  LogicalOperator.AND,                                           
						  queryFactory.CreateBinaryPredicate(                                          
				                     queryFactory.CreateAttributeOperand(entity.GetAttribute(@"Mime_type_141"), tableReference),        
				                     PredicateOperator.EQUAL_TO,                          
				                     queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData", 0))                        
						),
				null);		// order by

			x_queryPlanModel = model;
			return x_queryPlanCache_Network;
	}
	#pragma warning disable 612
	#region Member Functions
	internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> dependentObjects)
	{
		if(! ((PumpSeabedImplAccessor)GetImplAccessor<IImplPump>(DataSource)).CanDelete(this)){return false;}

		return base.CanDelete(dependentObjects);
	}

	private void x_CacheInvalidateUponDeletionOfTheAssociatedCatalogData(object o, System.EventArgs e)
	{
			IDictionaryObjectEx m = (IDictionaryObjectEx)o;
			if ((m.State & ManagedDataState.Deleted) == ManagedDataState.Deleted)
			{
				ClearCatalogData(true);
			}
			
	}
	
	internal override bool Delete()
	{
		DomainObjectCollection<AbstractDOGObject> dependentObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
		if(! CanDelete(dependentObjects))
		{
			return false;
		}
		
		return base.Delete(dependentObjects);
	}
	
	#endregion Member Functions
	#pragma warning restore 612

	bool IEquatable<IImplPump>.Equals(IImplPump other)
		{
			return this.Equals(other as object);
		}
	IImplBaseCatalogPumpData x_getCatalogData()
	{
		IImplBaseCatalogPumpData _IMPL_CatalogData = null;
		object _IMPL_CatalogDataID_attribute_161 = DBNull.Value;
		IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
			if (rootPart != null)
			{
				_IMPL_CatalogDataID_attribute_161 = rootPart.Get(@"_IMPL_CatalogDataID_attribute_161");
			}

		if( _IMPL_CatalogDataID_attribute_161 != DBNull.Value )
		{

		ISelectQuery query = null;
		query = x_GetCatalogDataQuery_BaseCatalogPumpData(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
		if( _IMPL_CatalogData == null )
			_IMPL_CatalogData = QueryEntity<IImplBaseCatalogPumpData>((ISimpleTableReference)query.TableReference, query,
				new IValueOperand[]{ StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_IMPL_CatalogDataID_attribute_161, QueryDataTypes.INTEGER, @"0")),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"BaseCatalogPumpData", QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData"))});

		query = x_GetCatalogDataQuery_WellString(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
		if( _IMPL_CatalogData == null )
			_IMPL_CatalogData = QueryEntity<IImplBaseCatalogPumpData>((ISimpleTableReference)query.TableReference, query,
				new IValueOperand[]{ StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_IMPL_CatalogDataID_attribute_161, QueryDataTypes.INTEGER, @"0")),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"WellString", QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData"))});

		query = x_GetCatalogDataQuery_EquipmentLocation(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
		if( _IMPL_CatalogData == null )
			_IMPL_CatalogData = QueryEntity<IImplBaseCatalogPumpData>((ISimpleTableReference)query.TableReference, query,
				new IValueOperand[]{ StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_IMPL_CatalogDataID_attribute_161, QueryDataTypes.INTEGER, @"0")),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"EquipmentLocation", QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData"))});

		query = x_GetCatalogDataQuery_Pump(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
		if( _IMPL_CatalogData == null )
			_IMPL_CatalogData = QueryEntity<IImplBaseCatalogPumpData>((ISimpleTableReference)query.TableReference, query,
				new IValueOperand[]{ StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_IMPL_CatalogDataID_attribute_161, QueryDataTypes.INTEGER, @"0")),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"Pump", QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData"))});

		query = x_GetCatalogDataQuery_Network(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
		if( _IMPL_CatalogData == null )
			_IMPL_CatalogData = QueryEntity<IImplBaseCatalogPumpData>((ISimpleTableReference)query.TableReference, query,
				new IValueOperand[]{ StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(_IMPL_CatalogDataID_attribute_161, QueryDataTypes.INTEGER, @"0")),
					StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(@"Network", QueryDataTypes.VARCHAR, @"Velroren.Production.Engineering.Model.StandardDomain.BaseCatalogPumpData"))});

		}

		SubscribeToObjectDeleted(_IMPL_CatalogData, this, x_HandleObjectDeleted_CatalogData);
		return _IMPL_CatalogData;
	
	}
	
	


    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
	{
		if (x_pairsMap == null) {
			//Instantiate and populate the pairs map
			x_pairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
			Dictionary<string, IList<string>> x_map = new Dictionary<string, IList<string>>(17);
		
			x_map.Add(@"_IMPL_Efficiency_attribute_111", new string[] { @"_IMPL_Efficiency_attribute_111" });
			x_map.Add(@"_IMPL_Power_attribute_143", new string[] { @"_IMPL_Power_attribute_143" });
			x_map.Add(@"_IMPL_Pressure_attribute_112", new string[] { @"_IMPL_Pressure_attribute_112" });
			x_map.Add(@"_IMPL_PressDiff_attribute_119", new string[] { @"_IMPL_PressDiff_attribute_119" });
			x_map.Add(@"_IMPL_PressRatio_attribute_120", new string[] { @"_IMPL_PressRatio_attribute_120" });
			x_map.Add(@"_IMPL_UseCurves_attribute_127", new string[] { @"_IMPL_UseCurves_attribute_127" });
			x_map.Add(@"_IMPL_BoostPerformanceCurveData_attribute_162", new string[] { @"_IMPL_BoostPerformanceCurveData_attribute_162" });
			x_map.Add(@"_IMPL_PerformanceAndTechnicalCurveData_attribute_163", new string[] { @"_IMPL_PerformanceAndTechnicalCurveData_attribute_163" });
			x_map.Add(@"_IMPL_ID_attribute_139", new string[] { @"_IMPL_ID_attribute_139" });
			x_map.Add(@"_IMPL_VaporTemplateID_flow_18487", new string[] { @"VaporTemplate" });
			x_map.Add(@"_IMPL_AnalysisTemplateID_flow_18473", new string[] { @"AnalysisTemplate" });
			x_map.Add(@"_IMPL_StrWELLID_basis_17826", new string[] { @"_IMPL_WELLID_basis_17827" });
			x_map.Add(@"_IMPL_EQUIPMENT_LOCATIONID_basis_17979", new string[] { @"_IMPL_EQUIPMENT_LOCATIONID_basis_17980" });
			x_map.Add(@"_IMPL_CatalogDataID_attribute_161", new string[] { @"CatalogData" });
			x_map.Add(@"_IMPL_WellStringID", new string[] { @"WellString" });
			x_map.Add(@"_IMPL_LocationID", new string[] { @"Location" });
			x_map.Add(@"_IMPL_NETWORKID_basis_18723", new string[] { @"Network" });
			x_pairsMap.Add(string.Empty, x_map);
		}
		return x_pairsMap;
	}
	protected override void OnUncache()
	{
		base.OnUncache();
		ClearCatalogData(false);
		
	}
	
	protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
	{
		
		return false;
	}

	internal void ClearCatalogData(bool notifyChange)
	{
		__cache_CatalogData.Uncache();
	}

public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
		{
			
			var implVersionPump = (PumpSeabedImpl) implVersion;
			if (implVersionPump == null) 
			return null;
			
			
			
			ChasingTechnique technique;
			
			if (this.CatalogData != null)
			{
				technique = implVersion.GetCloningRule(@"CatalogData", cloningContext);
				if (technique == ChasingTechnique.Cloning)
				{
					var instance = (BaseCatalogPumpDataSeabedImpl) this.CatalogData;
					implVersionPump.CatalogData = (IImplBaseCatalogPumpData) visitor.Execute(instance, destinationDataSource);
				}
				if (technique == ChasingTechnique.Resolving)
				{
					var instance = (BaseCatalogPumpDataSeabedImpl) this.CatalogData;
					visitor.Resolve(instance, destinationDataSource, (obj) =>
					{
						implVersionPump.CatalogData = (BaseCatalogPumpDataSeabedImpl) obj;
					});
				}
				if (technique == ChasingTechnique.None)
				{
					implVersionPump.CatalogData = null;
				}
			}
			if (this.WellString != null)
			{
				technique = implVersion.GetCloningRule(@"WellString", cloningContext);
				if (technique == ChasingTechnique.Cloning)
				{
					var instance = (WellStringSeabedImpl) this.WellString;
					implVersionPump.WellString = (IImplWellString) visitor.Execute(instance, destinationDataSource);
				}
				if (technique == ChasingTechnique.Resolving)
				{
					var instance = (WellStringSeabedImpl) this.WellString;
					visitor.Resolve(instance, destinationDataSource, (obj) =>
					{
						implVersionPump.WellString = (WellStringSeabedImpl) obj;
					});
				}
				if (technique == ChasingTechnique.None)
				{
					implVersionPump.WellString = null;
				}
			}
			if (this.Location != null)
			{
				technique = implVersion.GetCloningRule(@"Location", cloningContext);
				if (technique == ChasingTechnique.Cloning)
				{
					var instance = (EquipmentLocationSeabedImpl) this.Location;
					implVersionPump.Location = (IImplEquipmentLocation) visitor.Execute(instance, destinationDataSource);
				}
				if (technique == ChasingTechnique.Resolving)
				{
					var instance = (EquipmentLocationSeabedImpl) this.Location;
					visitor.Resolve(instance, destinationDataSource, (obj) =>
					{
						implVersionPump.Location = (EquipmentLocationSeabedImpl) obj;
					});
				}
				if (technique == ChasingTechnique.None)
				{
					implVersionPump.Location = null;
				}
			}
			if (this.Network != null)
			{
				technique = implVersion.GetCloningRule(@"Network", cloningContext);
				if (technique == ChasingTechnique.Cloning)
				{
					var instance = (NetworkSeabedImpl) this.Network;
					implVersionPump.Network = (IImplNetwork) visitor.Execute(instance, destinationDataSource);
				}
				if (technique == ChasingTechnique.Resolving)
				{
					var instance = (NetworkSeabedImpl) this.Network;
					visitor.Resolve(instance, destinationDataSource, (obj) =>
					{
						implVersionPump.Network = (NetworkSeabedImpl) obj;
					});
				}
				if (technique == ChasingTechnique.None)
				{
					implVersionPump.Network = null;
				}
			}
			
			
			
			return implVersionPump;
		}

		

public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			PumpSeabedImpl instance = null;
			
			PumpAccessor accessor = ((PumpAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this));
			
			IDomainObject domainObject = accessor.Create(destinationDataSource, new object[]{}, true);
			
			instance = (PumpSeabedImpl) this.Accessor.Host.Admin.ToImpl<IImplPump>(domainObject);
			if( GetRootPart(EntityCreateOption.DoNotCreate) != null )
			{
				IDictionaryObjectEx rootPart = instance.GetRootPart(EntityCreateOption.CreateIfMissing);
				
				rootPart.Set(@"_IMPL_VersionInfo_attribute_42", versionInfo);
				
				
				rootPart.Set(@"_IMPL_Efficiency_attribute_111", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_Efficiency_attribute_111"));
				
				
				
				rootPart.Set(@"_IMPL_Power_attribute_143", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_Power_attribute_143"));
				
				
				
				rootPart.Set(@"_IMPL_Pressure_attribute_112", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_Pressure_attribute_112"));
				
				
				
				rootPart.Set(@"_IMPL_PressDiff_attribute_119", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_PressDiff_attribute_119"));
				
				
				
				rootPart.Set(@"_IMPL_PressRatio_attribute_120", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_PressRatio_attribute_120"));
				
				
				
				rootPart.Set(@"_IMPL_UseCurves_attribute_127", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_UseCurves_attribute_127"));
				
				
				
				rootPart.Set(@"_IMPL_BoostPerformanceCurveData_attribute_162", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_BoostPerformanceCurveData_attribute_162"));
				
				
				rootPart.Set(@"_IMPL_PerformanceAndTechnicalCurveData_attribute_163", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_PerformanceAndTechnicalCurveData_attribute_163"));
				
				
				rootPart.Set(@"_IMPL_RunOut_attribute_164", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_RunOut_attribute_164"));
				
				rootPart.Set(@"_IMPL_CatalogDataID_attribute_161", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_CatalogDataID_attribute_161"));
				
				
				
				rootPart.Set(@"_IMPL_AnalysisTemplateID_flow_18473", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_AnalysisTemplateID_flow_18473"));
				
				
				rootPart.Set(@"_IMPL_VaporTemplateID_flow_18487", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_VaporTemplateID_flow_18487"));
				
				
				rootPart.Set(@"_IMPL_NETWORKID_basis_18724", GetRootPart(EntityCreateOption.DoNotCreate).Get(@"_IMPL_NETWORKID_basis_18724"));
				
				
				
			}
			return instance;
		}
	
}
}
