/*
 * Connects UnitSet entity implementations to an OdtDataSource and builds the storage queries for
 * them. Instances come only from Create, whose constructor hooks a removal handler that asks the
 * facade's accessor whether deletion may go ahead. New implementations are built from init values
 * or a root data part; a part-built implementation is registered in ImplCache and then given a
 * facade. Property names map to attributes on the root part. The nested QueryProcessor turns a
 * UnitSetAccessor.QueryCriteria into conditions, parameter bindings and orderings for Name,
 * Description and ReferenceBaseName before deferring to the ModelItem processor.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    using JetBrains.Annotations;

	/// <summary>
	/// <b>UnitSetSeabedImplAccessor</b> is the implementation accessor for IImplUnitSet mapped to the Seabed data store.
	/// </summary>
	[System.ComponentModel.Description("<b>UnitSetSeabedImplAccessor</b> is the implementation accessor for IImplUnitSet mapped to the Seabed data store.")]
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	public class UnitSetSeabedImplAccessor : ImplAccessor<IImplUnitSet>, IAbstractEntityImplAccessor<IImplModelItem>
	{
        #region Data members

		/// <summary>
		/// One static StringDataModelType keyed "UnitSet" is shared by every accessor instance and
		/// is returned through DataModelType.
		/// </summary>
		private static StringDataModelType s_DataModelType = new StringDataModelType("UnitSet");

        #endregion

		#region Constructors

			/// <summary>
			/// Private, so instances are made only through Create. Each instance subscribes its own
			/// removal handler during construction.
			/// </summary>
			private UnitSetSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
            {
                // Subscribing here ties the facade deletion check to every removal this instance
                // raises. The handler can cancel the removal but cannot change which impl is
                // removed.
                ImplRemoving += OnImplRemovingHandler;
            }

            #endregion

		protected override StringDataModelType DataModelType { get { return s_DataModelType; } }

		/// <summary>
		/// Returns the base OnImplRemoving result to callers in this assembly, so they can test
		/// whether removal would be allowed without calling DeleteImpl.
		/// </summary>
		internal bool CanRemoveImpl(IImplUnitSet impl) { return OnImplRemoving(impl); }

		/// <summary>
		/// The only way to build this accessor from outside, since the constructor is private. It
		/// passes the three arguments straight to the base.
		/// </summary>
		internal static UnitSetSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new UnitSetSeabedImplAccessor(dataSource, host, associationService);
		}

		#region IAbstractEntityImplAccessor<IImplModelItem>
	
			/// <summary>
			/// Explicit interface bridge: the typed GetImpl result is returned as the
			/// IImplModelItem the abstract entity interface expects.
			/// </summary>
			IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId) { return GetImpl(durableId); }

			
            /// <summary>
            /// Six properties (Name, Description, ReferenceBaseName, ETL_THIS_PK,
            /// SIMDIGITSENTITLID, USERDELETED) map to an attribute of the same name with a null
            /// part name and return true. For example, "Description" yields partName null and
            /// attributeNames { "Description" }. Any other name, such as "Mappings", falls through
            /// to the base mapping.
            /// </summary>
            protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            //The the following properties have no part name mapping: Name.
            if (propertyName == @"Name")
            {
                partName = null;
                attributeNames = new string[] { @"Name" };
                return true;
            }
            //The the following properties have no part name mapping: Description.
            if (propertyName == @"Description")
            {
                partName = null;
                attributeNames = new string[] { @"Description" };
                return true;
            }
            //The the following properties have no part name mapping: ReferenceBaseName.
            if (propertyName == @"ReferenceBaseName")
            {
                partName = null;
                attributeNames = new string[] { @"ReferenceBaseName" };
                return true;
            }
            //The the following properties have no part name mapping: ETL_THIS_PK.
            if (propertyName == @"ETL_THIS_PK")
            {
                partName = null;
                attributeNames = new string[] { @"ETL_THIS_PK" };
                return true;
            }
            //The the following properties have no part name mapping: SIMDIGITSENTITLID.
            if (propertyName == @"SIMDIGITSENTITLID")
            {
                partName = null;
                attributeNames = new string[] { @"SIMDIGITSENTITLID" };
                return true;
            }
            //The the following properties have no part name mapping: USERDELETED.
            if (propertyName == @"USERDELETED")
            {
                partName = null;
                attributeNames = new string[] { @"USERDELETED" };
                return true;
            }
            // Reached only when the name matched none of the six checks above; the base fills both
            // out values and decides the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        
        /// <summary>
        /// Looks up the UnitSet entity and resolves its "Root" table reference through the
        /// callback. It then returns an empty array and adds nothing to the conditions, joins,
        /// parameter bindings or otherAttributes lists, whatever part is named.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
            IEntityDefinition curEntity = metaModel.GetEntity(@"UnitSet");
			ISimpleTableReference curTableReference = getSimpleTableReference(@"Root", curEntity);
			
			// Entity type 'UnitSet' has no data condition and join conditions when accessing part
			return new string[]{};
		}

		/// <summary>
		/// Explicit interface bridge that forwards the existence check to the base HasImpl.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId) { return HasImpl(durableId); }
		#endregion

            /// <summary>
            /// Runs on each removal this accessor raises. It converts the impl to its UnitSet
            /// facade and fetches the facade's accessor. The cast to
            /// Accessor&lt;UnitSet,IImplUnitSet&gt; throws InvalidCastException if the host returns
            /// another accessor type.
            /// </summary>
            private void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplUnitSet> e)
            {
			    UnitSet facade = Host.Admin.ToFacade<UnitSet>(e.Impl);
                Accessor<UnitSet,IImplUnitSet> accessor = (Accessor<UnitSet,IImplUnitSet>) Host.Admin.GetFacadeAccessor(e.Impl); 
                // The following if is the whole body of this one, so OnFacadeDeleting runs only
                // when a facade exists. A null facade leaves the removal uncancelled.
                if (facade != null)
                if (!accessor.OnFacadeDeleting(facade))
                {
                    // Cancels only when the accessor's OnFacadeDeleting returned false for this
                    // facade.
                    e.SetCancelled();
                }
            }

		/// <summary>
		/// Builds an impl from init value pairs, sharing this accessor's cache and data source.
		/// Unlike the root-part overload, this method neither registers it in ImplCache nor creates
		/// a facade.
		/// </summary>
		protected override IImplUnitSet MakeNewImpl(object[] initValuePairs)
        {
            return new UnitSetSeabedImpl(this.Cache, this, DataSource, initValuePairs);
        }
		/// <summary>
		/// Builds an impl around an existing root part. The cast to DataObject throws
		/// InvalidCastException for any other IDictionaryObjectEx.
		/// </summary>
		protected override IImplUnitSet MakeNewImpl(IDictionaryObjectEx rootPart)
        {
		IImplUnitSet impl;
            impl = (IImplUnitSet)new UnitSetSeabedImpl(this.Cache, this, this.DataSource, (DataObject)rootPart);
			
			// Registration comes before the facade call below, so the impl is already in ImplCache
			// when its facade is created.
			ImplCache.Register(impl);
			
			// Force the creation of the facade for the benefit of the constraints, triggers, etc.
			Host.Admin.ToFacade<UnitSet>(impl);
			
            return impl;
        }

		/// <summary>
		/// Explicit interface bridge to the root-part overload, so it keeps both the cache
		/// registration and the facade creation.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx part) { return MakeNewImpl(part); }
			
		

		
		/// <summary>
		/// Each call returns a new nested QueryProcessor bound to the given metamodel.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

        /// <summary>
        /// Short-circuit chain. If IsGood is false it returns false without touching storage. If
        /// the impl's own Delete returns false, base.DeleteImpl is skipped. The cast throws
        /// InvalidCastException for an impl that is not a UnitSetSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplUnitSet impl)
        {
            return impl.IsGood 
				&& ((UnitSetSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
        }

		/// <summary>
		/// Query processor for UnitSet that extends the ModelItem processor. It adds the UnitSet
		/// root entity, its single concrete subtype and the criteria handling for UnitSet's own
		/// string properties.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>
			/// One shared array with the single subtype name "UnitSet". GetConcreteSubtypeNames
			/// returns this same instance on every call.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[]{
				@"UnitSet"
			};
			
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}
		
			protected override string RootEntityTypeName { get { return @"UnitSet"; } }
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}
			
				/// <summary>
				/// Builds the Description condition from three cases. IS_NULL or IS_NOT_NULL gives
				/// a unary predicate with no parameter binding. BETWEEN or NOT_BETWEEN gives null.
				/// Any other operator gives a binary predicate and appends exactly one parameter
				/// binding.
				/// </summary>
				protected IConditional GetDescription(UnitSetAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional conditional = null;
					ISimpleTableReference tableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					if (criteria.Description.Operator == PredicateOperator.IS_NULL
						|| criteria.Description.Operator == PredicateOperator.IS_NOT_NULL)
					{
						conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Description"), tableReference), criteria.Description.Operator);
						return conditional;
					}
					else if (criteria.Description.Operator != PredicateOperator.BETWEEN
						&& criteria.Description.Operator != PredicateOperator.NOT_BETWEEN)
					{
						if(criteria.Description.IsCaseInsensitive)
						{
							// The parameter index is parameterBindings.Count, read before the
							// binding is added below. So with two bindings already present, this
							// predicate uses index 2 and its value lands at position 2. UPPER on
							// the column pairs with the uppercased values for a case-insensitive
							// match.
							conditional = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateScalarFunctionOperand(
									ScalarFunctionType.UPPER, 
									new IAttributeOperand[] { (IAttributeOperand)StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Description"), tableReference) }),
								criteria.Description.Operator, 
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_DescriptionOP1"));
							
							// A non-null set of values takes precedence over
							// SingletonConstraintValue; either way a single binding is added.
							if(criteria.Description.SetConstraintValues != null)
							{
								// The values are copied into a new array before uppercasing, so
								// the criteria's own set is left unchanged. For example, { "si",
								// "Imperial" } is bound as { "SI", "IMPERIAL" }.
								string [] theValues = new string[criteria.Description.SetConstraintValues.Count];
								criteria.Description.SetConstraintValues.CopyTo(theValues, 0);
								for (int i = 0; i < theValues.Length; i++)
								{
									theValues[i] = theValues[i].ToUpper();
								}
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theValues)));
							}
							else
							{
								// string.ToUpper uses the current culture, and a null singleton
								// value throws NullReferenceException here.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Description"), tableReference), criteria.Description.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_DescriptionOP1"));
							if (criteria.Description.SetConstraintValues != null)
							{
								// The direct (string[]) cast throws InvalidCastException unless
								// the set object really is a string array. No copy is made before
								// binding it.
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.Description.SetConstraintValues)));
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Description.SingletonConstraintValue)));
							}
						}
						return conditional;
	       	
					 }
					// Reached only for BETWEEN and NOT_BETWEEN, so null is returned and
					// AddIfNonNull in MakeQueryFromCriteria adds no condition.
					return conditional;
				}
				
				
				/// <summary>
				/// Resolves the UnitSet Root reference and returns null. A Mappings operator
				/// therefore adds no condition and no parameter binding.
				/// </summary>
				protected IConditional GetMappings(UnitSetAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
					IEntityDefinition entity = Model.GetEntity(@"UnitSet");
					ISimpleTableReference rejoinedTableReference = GetSimpleTableReference(@"Root", entity);
					
					IModel curMetaModel = Model;
					
					return null;
					}
				/// <summary>
				/// Same three-way pattern as GetDescription, applied to the Name attribute with the
				/// parameter named UnitSet_NameOP1. Any binding it adds takes the next index in
				/// parameterBindings.
				/// </summary>
				protected IConditional GetName(UnitSetAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional conditional = null;
					ISimpleTableReference tableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					if (criteria.Name.Operator == PredicateOperator.IS_NULL
						|| criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
					{
						conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Name"), tableReference), criteria.Name.Operator);
						return conditional;
					}
					else if (criteria.Name.Operator != PredicateOperator.BETWEEN
						&& criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
					{
						if(criteria.Name.IsCaseInsensitive)
						{
							conditional = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateScalarFunctionOperand(
									ScalarFunctionType.UPPER, 
									new IAttributeOperand[] { (IAttributeOperand)StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Name"), tableReference) }),
								criteria.Name.Operator, 
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_NameOP1"));
							
							if(criteria.Name.SetConstraintValues != null)
							{
								string [] theValues = new string[criteria.Name.SetConstraintValues.Count];
								criteria.Name.SetConstraintValues.CopyTo(theValues, 0);
								for (int i = 0; i < theValues.Length; i++)
								{
									theValues[i] = theValues[i].ToUpper();
								}
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theValues)));
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"Name"), tableReference), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_NameOP1"));
							if (criteria.Name.SetConstraintValues != null)
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.Name.SetConstraintValues)));
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
							}
						}
						return conditional;
	       	
					 }
					return conditional;
				}
				
				
				/// <summary>
				/// Same three-way pattern as GetDescription, applied to ReferenceBaseName with
				/// parameter UnitSet_ReferenceBaseNameOP1. BETWEEN and NOT_BETWEEN also yield null
				/// here.
				/// </summary>
				protected IConditional GetReferenceBaseName(UnitSetAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
				{
					IConditional conditional = null;
					ISimpleTableReference tableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					if (criteria.ReferenceBaseName.Operator == PredicateOperator.IS_NULL
						|| criteria.ReferenceBaseName.Operator == PredicateOperator.IS_NOT_NULL)
					{
						conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"ReferenceBaseName"), tableReference), criteria.ReferenceBaseName.Operator);
						return conditional;
					}
					else if (criteria.ReferenceBaseName.Operator != PredicateOperator.BETWEEN
						&& criteria.ReferenceBaseName.Operator != PredicateOperator.NOT_BETWEEN)
					{
						if(criteria.ReferenceBaseName.IsCaseInsensitive)
						{
							conditional = StarfishQueryFactory.CreateBinaryPredicate(
								StarfishQueryFactory.CreateScalarFunctionOperand(
									ScalarFunctionType.UPPER, 
									new IAttributeOperand[] { (IAttributeOperand)StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"ReferenceBaseName"), tableReference) }),
								criteria.ReferenceBaseName.Operator, 
								StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_ReferenceBaseNameOP1"));
							
							if(criteria.ReferenceBaseName.SetConstraintValues != null)
							{
								string [] theValues = new string[criteria.ReferenceBaseName.SetConstraintValues.Count];
								criteria.ReferenceBaseName.SetConstraintValues.CopyTo(theValues, 0);
								for (int i = 0; i < theValues.Length; i++)
								{
									theValues[i] = theValues[i].ToUpper();
								}
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(theValues)));
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReferenceBaseName.SingletonConstraintValue.ToUpper())));
							}
						}
						else
						{
							conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"ReferenceBaseName"), tableReference), criteria.ReferenceBaseName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"UnitSet_ReferenceBaseNameOP1"));
							if (criteria.ReferenceBaseName.SetConstraintValues != null)
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string [])criteria.ReferenceBaseName.SetConstraintValues)));
							}
							else
							{
								parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ReferenceBaseName.SingletonConstraintValue)));
							}
						}
						return conditional;
	       	
					 }
					return conditional;
				}
				
				
                /// <summary>
                /// The key is the single ETL_THIS_PK attribute, read through the Root table
                /// reference of UnitSet.
                /// </summary>
                public override IOperand[] GetPrimaryKeyAttributes()
				{
					IEntityDefinition curEntity = Model.GetEntity(@"UnitSet");
					return new IOperand[]
					{
						StarfishQueryFactory.CreateAttributeOperand(curEntity.GetAttribute(@"ETL_THIS_PK"), GetSimpleTableReference(@"Root", curEntity)),
					};
				}
		
            /// <summary>
            /// Handles criteria in a fixed order: Name, Description, ReferenceBaseName, Mappings,
            /// then the base. That order sets the parameter indices. For example, a case-sensitive
            /// Name equal to "A" takes index 0, and Description IS_NULL then adds a condition but
            /// no binding. Ordering is registered whenever a criterion object exists, even with no
            /// operator.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

				// Throws InvalidCastException for criteria of any other type.
				var criteria = (UnitSetAccessor.QueryCriteria) xcriteria;
                bool validQuery = true;
				if (criteria.Name != null)
				{
				if (criteria.Name.Operator != null)
					{
						AddIfNonNull(conditions, GetName(criteria, parameterBindings));
					}
					
					var tempTableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tempTableReference.QueryEntity.GetAttribute(@"Name"), tempTableReference), criteria.Name.Ordering, criteria.Name.OrderRank);
				}
				
				if (criteria.Description != null)
				{
				if (criteria.Description.Operator != null)
					{
						AddIfNonNull(conditions, GetDescription(criteria, parameterBindings));
					}
					
					var tempTableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tempTableReference.QueryEntity.GetAttribute(@"Description"), tempTableReference), criteria.Description.Ordering, criteria.Description.OrderRank);
				}
				
				if (criteria.ReferenceBaseName != null)
				{
				if (criteria.ReferenceBaseName.Operator != null)
					{
						AddIfNonNull(conditions, GetReferenceBaseName(criteria, parameterBindings));
					}
					
					var tempTableReference = GetSimpleTableReference(@"Root", Model.GetEntity(@"UnitSet"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tempTableReference.QueryEntity.GetAttribute(@"ReferenceBaseName"), tempTableReference), criteria.ReferenceBaseName.Ordering, criteria.ReferenceBaseName.OrderRank);
				}
				
				if (criteria.Mappings != null)
				{
				if (criteria.Mappings.Operator != null)
					{
						AddIfNonNull(conditions, GetMappings(criteria, parameterBindings));
					}
					// Reached even when the Mappings operator was null. Any ordering other than
					// None throws NotImplementedException, and the base processing and table
					// reference setup below do not run.
					if(criteria.Mappings.Ordering != Ordering.None)
					{
						throw new NotImplementedException(); //Ordering based on root part attribute is no yet supported.
					}
				}

                // The returned validity is the base result alone; the per-property handling above
                // never changes it.
                validQuery = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Runs after the base call and overwrites any existing "Root" entry with a freshly
                // created UnitSet reference.
                TableReferences[@"Root"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"UnitSet"), @"Root");
				IEntityDefinition reachClause2075Type = Model.GetEntity(@"UnitSet");
				ISimpleTableReference reachClause2075 = GetSimpleTableReference(@"Root", reachClause2075Type);
				return validQuery;
            }
			
		}
	}
}
