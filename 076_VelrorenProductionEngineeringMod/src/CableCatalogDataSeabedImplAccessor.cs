/*
 * Connects CableCatalogData domain objects to the Seabed data store: it builds implementation
 * objects, maps property names to stored attribute names, routes deletion through the facade
 * accessor, and turns query criteria into conditions. The constructor subscribes to ImplRemoving,
 * so every removal first asks the facade accessor whether the facade may be deleted and cancels if
 * not. DeleteImpl then deletes the store record before the base bookkeeping. The nested
 * QueryProcessor turns Name, VDrop and MaxAmps criteria into predicates whose parameter index is
 * the current count of parameterBindings, so each predicate's value must be appended right after
 * it is built.
 */
#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using Velroren.Production.Engineering.Model.Infrastructure;
	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	
	
	
	
	
	[System.ComponentModel.Description(@"<b>CableCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplCableCatalogData mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
	public class CableCatalogDataSeabedImplAccessor : ImplAccessor<IImplCableCatalogData>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>
		/// Static, so one instance is shared by all accessors; DataModelType returns it to the base
		/// class as the CableCatalogData model type.
		/// </summary>
		private static StringDataModelType sm_dataModelType = new StringDataModelType(@"CableCatalogData");
		
		
		/// <summary>
		/// Private, so instances come only from Create; the base class receives the data source,
		/// host and association service.
		/// </summary>
		private CableCatalogDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : 
				base(dataSource, host, associationService)
		{
			// Subscribing here means the deletion veto in the handler runs for every impl this
			// accessor removes.
			base.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplCableCatalogData>>(CableCatalogDataSeabedImplAccessor_OnImplDeleting);
		}
		
		protected override StringDataModelType DataModelType
		{
			get
			{
				return sm_dataModelType;
			}
		}
		
		/// <summary>
		/// Lets other classes in the assembly start the base removal, which raises ImplRemoving and
		/// so the veto handler below.
		/// </summary>
		internal bool OnDomainObjectRemoving(IImplCableCatalogData impl)
		{
			return base.OnImplRemoving(impl);
		}
		
		internal static CableCatalogDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new CableCatalogDataSeabedImplAccessor(dataSource, host, associationService);
		}
		
		/// <summary>
		/// Explicit interface member that forwards to the typed GetImpl and hands the result back
		/// as IImplModelItem.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}
		
		/// <summary>
		/// A true result with a null part name means the attribute is on the root CableCatalogData
		/// entity; any property not listed falls through to the base accessor.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (("Name" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"Name"};
				return true;
			}
			if (("VDrop" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"VDrop"};
				return true;
			}
			if (("MaxAmps" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"MaxAmps"};
				return true;
			}
			if (("Id" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"Id"};
				return true;
			}
			// From here on the property name and the stored attribute name differ, and the
			// attribute name in the array is the one returned for the store.
			if (("ModelName" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"ForceMajeureInfo"};
				return true;
			}
			if (("ItemSource" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"ApprovalDate"};
				return true;
			}
			if (("LoadStateFull" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"ArrivalDate"};
				return true;
			}
			if (("ChildCachingStrategy" == propertyName))
			{
				partName = null;
				attributeNames = new string[]{"CableGradeIdx"};
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}
		
		/// <summary>
		/// Returns an empty array, so this entity adds no part conditions of its own.
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity("CableCatalogData");
			ISimpleTableReference tableReference = getSimpleTableReference.Invoke("CableCatalogData", entity);
			return new string[0];
		}
		
		/// <summary>
		/// Explicit interface member that forwards to the typed HasImpl.
		/// </summary>
		bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}
		
		/// <summary>
		/// The accessor is looked up and cast before the facade null check; a null facade means no
		/// veto, while a facade whose accessor returns false from OnFacadeDeleting cancels the
		/// removal.
		/// </summary>
		private void CableCatalogDataSeabedImplAccessor_OnImplDeleting(object sender, ImplDeletingEventArgs<IImplCableCatalogData> e)
		{
			CableCatalogData facade = Host.Admin.ToFacade<CableCatalogData>(e.Impl);
			Accessor<CableCatalogData, IImplCableCatalogData> accessor = ((Accessor<CableCatalogData, IImplCableCatalogData>)(Host.Admin.GetFacadeAccessor(((IDomainObjectImpl)(e.Impl)))));
			if (((facade != null) 
						&& (accessor.OnFacadeDeleting(facade) == false)))
			{
				e.SetCancelled();
			}
		}
		
		/// <summary>
		/// Builds an impl from initial value pairs; unlike the root-part overload it does not
		/// register the impl in ImplCache or create its facade here.
		/// </summary>
		protected override IImplCableCatalogData MakeNewImpl(object[] initValuePairs)
		{
			return new CableCatalogDataSeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
		}
		
		/// <summary>
		/// Wraps an existing root data object, registers the impl in ImplCache, then calls ToFacade
		/// so a facade is tied to it; that result is discarded and only the impl is returned.
		/// </summary>
		protected override IImplCableCatalogData MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplCableCatalogData newImpl = new CableCatalogDataSeabedImpl(base.Cache, this, this.DataSource, ((DataObject)(rootPart)));
			base.ImplCache.Register(newImpl);
			Host.Admin.ToFacade<CableCatalogData>(newImpl);
			return newImpl;
		}
		
		/// <summary>
		/// Explicit interface member forwarding to the typed MakeNewImpl.
		/// </summary>
		IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		
		/// <summary>
		/// Each call makes a new QueryProcessor bound to the given meta model.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}
		
		/// <summary>
		/// Short-circuits in order: an impl whose IsGood is false returns false with nothing
		/// touched, and the base DeleteImpl runs only if the store Delete succeeds. The cast
		/// requires impl to be a CableCatalogDataSeabedImpl, or an InvalidCastException is thrown.
		/// </summary>
		public override bool DeleteImpl(IImplCableCatalogData impl)
		{
			return ((impl.IsGood 
						&& (((CableCatalogDataSeabedImpl)(impl)).Delete() 
						&& base.DeleteImpl(impl))));
		}
		
		/// <summary>
		/// Extends the ModelItem query processor with the CableCatalogData filters and limits the
		/// root and subtypes to CableCatalogData.
		/// </summary>
		[ExcludeFromCodeCoverage()]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// The only concrete subtype is CableCatalogData itself, so queries cover no other
			/// entity types.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]{
					"CableCatalogData"};
			
			public QueryProcessor(IModel metaModel) : 
					base(metaModel)
			{
			}
			
			protected override string RootEntityTypeName
			{
				get
				{
					return "CableCatalogData";
				}
			}
			
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			
			/// <summary>
			/// IS_NULL and IS_NOT_NULL become unary predicates with no parameter binding; BETWEEN
			/// and NOT_BETWEEN build nothing and the method returns null.
			/// </summary>
			protected IConditional GetMaxAmps(CableCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional whereClause = null;
				ISimpleTableReference myTable = GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
				if (((criteria.MaxAmps.Operator == PredicateOperator.IS_NULL) 
							|| (criteria.MaxAmps.Operator == PredicateOperator.IS_NOT_NULL)))
				{
					whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("MaxAmps"), myTable), criteria.MaxAmps.Operator);
					return whereClause;
				}
				if (((criteria.MaxAmps.Operator != PredicateOperator.BETWEEN) 
							&& (criteria.MaxAmps.Operator != PredicateOperator.NOT_BETWEEN)))
				{
					// The parameter index is taken before the value is added: with two bindings
					// already present the predicate refers to parameter 2, and the value appended
					// next lands at index 2.
					whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("MaxAmps"), myTable), criteria.MaxAmps.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FldCableCatalogData_MaxAmps"));
					// A set of values, as for set operators, is bound as one double array;
					// otherwise the single constraint value is bound.
					if ((criteria.MaxAmps.SetConstraintValues != null))
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])(criteria.MaxAmps.SetConstraintValues)))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxAmps.SingletonConstraintValue)));
					}
					return whereClause;
				}
				return whereClause;
			}
			
			/// <summary>
			/// Same structure as GetMaxAmps for the NVARCHAR Name column, with an added
			/// case-insensitive form.
			/// </summary>
			protected IConditional GetName(CableCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional whereClause = null;
				ISimpleTableReference myTable = GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
				if (((criteria.Name.Operator == PredicateOperator.IS_NULL) 
							|| (criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)))
				{
					whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("Name"), myTable), criteria.Name.Operator);
					return whereClause;
				}
				if (((criteria.Name.Operator == PredicateOperator.BETWEEN) 
							|| (criteria.Name.Operator == PredicateOperator.NOT_BETWEEN)))
				{
				}
				else
				{
					// Case-insensitive matching applies UPPER to the column and upper-cases every
					// bound value, so a criterion "cu-95" is compared as "CU-95" against
					// UPPER(Name).
					if ((criteria.Name.IsCaseInsensitive == true))
					{
						whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, new IAttributeOperand[] {
											StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("Name"), myTable)}), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "FldCableCatalogData_Name"));
						if ((criteria.Name.SetConstraintValues != null))
						{
							// Values are copied into a new array before upper-casing, so the
							// strings held by the criteria stay as given.
							string[] setConstraintValues = new string[criteria.Name.SetConstraintValues.Count];
							criteria.Name.SetConstraintValues.CopyTo(setConstraintValues, 0);
							for (int i = 0; (i < setConstraintValues.Length); i = (i + 1))
							{
								setConstraintValues[i] = setConstraintValues[i].ToUpper();
							}

							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
						}
						else
						{
							// SingletonConstraintValue must be non-null here, since ToUpper is
							// called on it directly.
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
						}
					}
					else
					{
						whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("Name"), myTable), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "FldCableCatalogData_Name"));
						if ((criteria.Name.SetConstraintValues != null))
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((string[])(criteria.Name.SetConstraintValues)))));
						}
						else
						{
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
						}
					}
					return whereClause;
				}
				return whereClause;
			}
			
			/// <summary>
			/// Same structure as GetMaxAmps, applied to the VDrop double column under its own
			/// parameter name.
			/// </summary>
			protected IConditional GetVDrop(CableCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional whereClause = null;
				ISimpleTableReference myTable = GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
				if (((criteria.VDrop.Operator == PredicateOperator.IS_NULL) 
							|| (criteria.VDrop.Operator == PredicateOperator.IS_NOT_NULL)))
				{
					whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("VDrop"), myTable), criteria.VDrop.Operator);
					return whereClause;
				}
				if (((criteria.VDrop.Operator != PredicateOperator.BETWEEN) 
							&& (criteria.VDrop.Operator != PredicateOperator.NOT_BETWEEN)))
				{
					whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(myTable.QueryEntity.GetAttribute("VDrop"), myTable), criteria.VDrop.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FldCableCatalogData_VDrop"));
					if ((criteria.VDrop.SetConstraintValues != null))
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((double[])(criteria.VDrop.SetConstraintValues)))));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.VDrop.SingletonConstraintValue)));
					}
					return whereClause;
				}
				return whereClause;
			}
			
			/// <summary>
			/// The primary key is the single Id attribute of the CableCatalogData table reference.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition myMetaEntity = this.Model.GetEntity("CableCatalogData");
				return new IOperand[] {
						StarfishQueryFactory.CreateAttributeOperand(myMetaEntity.GetAttribute("Id"), base.GetSimpleTableReference("CableCatalogData", myMetaEntity))};
			}
			
			/// <summary>
			/// Handles Name, VDrop and MaxAmps in that order, which sets the order of their
			/// parameter bindings. A criterion with no operator adds no condition but can still add
			/// an ordering, with its Ordering and OrderRank. The base class then adds its own
			/// conditions, and its result is what this method returns.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory qf = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				CableCatalogDataAccessor.QueryCriteria criteria = ((CableCatalogDataAccessor.QueryCriteria)(xcriteria));
				bool isCountOnly = true;
				if ((criteria.Name != null))
				{
					if ((criteria.Name.Operator != null))
					{
						this.AddIfNonNull(conditions, this.GetName(criteria, parameterBindings));
					}
					ISimpleTableReference tbl = this.GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tbl.QueryEntity.GetAttribute("Name"), tbl), criteria.Name.Ordering, criteria.Name.OrderRank);
				}
				if ((criteria.VDrop != null))
				{
					if ((criteria.VDrop.Operator != null))
					{
						this.AddIfNonNull(conditions, this.GetVDrop(criteria, parameterBindings));
					}
					ISimpleTableReference tbl = this.GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tbl.QueryEntity.GetAttribute("VDrop"), tbl), criteria.VDrop.Ordering, criteria.VDrop.OrderRank);
				}
				if ((criteria.MaxAmps != null))
				{
					if ((criteria.MaxAmps.Operator != null))
					{
						this.AddIfNonNull(conditions, this.GetMaxAmps(criteria, parameterBindings));
					}
					ISimpleTableReference tbl = this.GetSimpleTableReference("CableCatalogData", Model.GetEntity("CableCatalogData"));
					this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tbl.QueryEntity.GetAttribute("MaxAmps"), tbl), criteria.MaxAmps.Ordering, criteria.MaxAmps.OrderRank);
				}
				isCountOnly = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// After the base call the CableCatalogData entry in TableReferences is replaced
				// with a fresh simple table reference under that alias.
				base.TableReferences["CableCatalogData"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("CableCatalogData"), "CableCatalogData");
				IEntityDefinition myMetaEntity = this.Model.GetEntity("CableCatalogData");
				ISimpleTableReference myTable = GetSimpleTableReference("CableCatalogData", myMetaEntity);
				return isCountOnly;
			}
		}
	}
}
