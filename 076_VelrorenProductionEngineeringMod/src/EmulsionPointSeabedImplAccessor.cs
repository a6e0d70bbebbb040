/*
 * Maps emulsion point domain objects onto rows of a single emulsion point table in the Seabed data
 * store, and turns emulsion point query criteria into conditions and parameter bindings for that
 * table. The accessor creates, registers, deletes and resolves implementation objects, while its
 * nested QueryProcessor builds predicates for watercut, viscosity ratio and emulsion collection.
 * Removal goes through a handler that gives the facade's own accessor a chance to cancel it. The
 * query helpers share one rule: each new parameter operand takes the current count of
 * parameterBindings as its index, and the matching value is appended right after, so placeholders
 * and bindings stay in step.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System; using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    [global::System.ComponentModel.Description("<b>EmulsionPointSeabedImplAccessor</b> is the implementation accessor for IImplEmulsionPoint mapped to the Seabed data store.")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class EmulsionPointSeabedImplAccessor
    : ImplAccessor<IImplEmulsionPoint>,
      IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Class Data Members

        /// <summary>
        /// One data model type shared by all instances, built from the emulsion point entity type
        /// name and returned by DataModelType.
        /// </summary>
        private static StringDataModelType DataModelType__ = new StringDataModelType(EmulsionPointNames.ErdmsEntityType);

        #endregion

        /// <summary>
        /// The constructor is private so instances come only from Create; it hooks OnImplRemoving
        /// to ImplRemoving so that every removal routed through this accessor consults the facade
        /// first.
        /// </summary>
        private EmulsionPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base(dataSource, host, associationService)
        {
        	this.ImplRemoving += OnImplRemoving;
        }

        protected override StringDataModelType DataModelType
        {
            get { return DataModelType__; }
        }
        
        /// <summary>
        /// Passes removedImpl to the base class's single-argument OnImplRemoving and returns its
        /// result; this is not the private event handler below, which has a different signature.
        /// </summary>
        internal bool OnOwnServiceRemoving(IImplEmulsionPoint removedImpl)
        {
        	return OnImplRemoving(removedImpl);
        }

        /// <summary>
        /// Constructor method for a EmulsionPointSeabedImplAccessor
        /// </summary>
        /// <returns></returns>
        internal static EmulsionPointSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new EmulsionPointSeabedImplAccessor(dataSource, host, associationService);
        }


        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Explicit interface member that only forwards to this accessor's own GetImpl, so callers
        /// that hold the non-generic model item interface get the same lookup.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId oid)
        {
            return this.GetImpl(oid);
        }

        #endregion

		/// <summary>
		/// Resolves a property name to a part name and the store attributes behind it; for example
		/// WatercutPDM gives a null part, the single attribute WatercutPDM and true. Every property
		/// listed here is stored directly on the root entity, hence the null part, and any other
		/// name is left to the base class.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (EmulsionPointNames.WatercutPDM == propertyName) {
				partName = null;
				// one-to-one relationship, no parts
				attributeNames = new string[] { EmulsionPointNames.WatercutPDM };
				return true;
			}
			if (EmulsionPointNames.ViscosityRatioPDM == propertyName) {
				partName = null;
				// one-to-one relationship, no parts
				attributeNames = new string[] { EmulsionPointNames.ViscosityRatioPDM };
				return true;
			}
			if (IImplObject.ERDMSIdPDM == propertyName) {
				partName = null;
				// one-to-one relationship, no parts
				attributeNames = new string[] { IImplObject.ERDMSIdPDM };
				return true;
			}
            // The model state and the four backing identity and type properties follow the same
            // one-to-one rule as the domain properties above.
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.ModelStateProperty == propertyName)
            {
				partName = null;    // one-to-one relationship, no parts
				attributeNames = new string[] { Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.ModelStateProperty };
				return true;
			}
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingEntityId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingEntityId };
                return true;
            }
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingParentEntityId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingParentEntityId };
                return true;
            }
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingRootEntityId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingRootEntityId };
                return true;
            }
            if (Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingTypeName == propertyName)
                { partName = null; attributeNames = new string[] { Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.BackingTypeName }; return true; }
			// Names not matched above, including inherited model item properties, are resolved by
			// the base accessor.
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}


		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
			IEntityDefinition entity = metaModel.GetEntity(EmulsionPointNames.ErdmsEntityType);
			ISimpleTableReference table= getSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName ,entity);
			if (!string.IsNullOrEmpty(partName))
			{
				return new string[] {};
			}
			return new string[] {};
		}

		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Explicit interface member that forwards to HasImpl for the given durable id.
		/// </summary>
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId oid)
		{
			return HasImpl(oid);
		}
		#endregion

		/// <summary>
		/// Handler for ImplRemoving: it turns the implementation being removed into its
		/// EmulsionPoint facade and asks that facade's accessor whether deletion may go ahead. When
		/// there is no facade it returns at once and the removal is not cancelled.
		/// </summary>
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplEmulsionPoint> rrarg)
		{
			EmulsionPoint facade = Host.Admin.ToFacade<EmulsionPoint>(rrarg.Impl);
			
			// Acquire the managed implementation of the accessor...
			Accessor<EmulsionPoint, IImplEmulsionPoint> accessor = (Accessor<EmulsionPoint, IImplEmulsionPoint>)Host.Admin.GetFacadeAccessor(rrarg.Impl);
			
			if (ReferenceEquals(facade, null))
				return;

			// Inform the progammer a the facade is about to be removed...
			if (!accessor.OnFacadeDeleting(facade))
			{
				// Programmer has elected to cancel the removal...
				rrarg.SetCancelled();		// PRQA S 3660
				return;
			}
		}

		/// <summary>
		/// Builds a new implementation from initial value pairs, bound to this accessor's cache and
		/// data source; unlike the root part overload below it does not register the result or
		/// create a facade itself.
		/// </summary>
		protected override IImplEmulsionPoint MakeNewImpl(object[] initValuePairs)
		{
			return new EmulsionPointSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part in a new implementation, registers it in ImplCache and
		/// creates its facade, so a later lookup by id finds the same object and the facade already
		/// exists when the caller gets the implementation.
		/// </summary>
		protected override IImplEmulsionPoint MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			IImplEmulsionPoint impl = new EmulsionPointSeabedImpl(Cache, this, DataSource, (Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject)rootPart);
			ImplCache.Register (impl);
			Host.Admin.ToFacade<EmulsionPoint> (impl);
			return impl;
		}

		#region IAbstractEntityImplAccessor<IImplModelItem> Members

		/// <summary>
		/// Explicit interface member that forwards to the root part overload, so it also registers
		/// the implementation and creates its facade.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		/// <summary>
		/// Every query against this accessor uses the nested QueryProcessor built on the given meta
		/// model.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Deletion runs in three steps joined by short-circuit AND: the implementation must be
		/// good, then the Seabed implementation deletes its own data, then the base accessor
		/// removes it. If a step returns false the later steps are skipped and false is returned.
		/// The cast means impl must be an EmulsionPointSeabedImpl.
		/// </summary>
		public override bool DeleteImpl(IImplEmulsionPoint impl)
		{
			return ((IDomainObjectImpl)impl).IsGood && ((EmulsionPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

        /// <summary>
        /// Query processor that builds conditions against the emulsion point table, adding the
        /// emulsion point's own properties to the conditions the model item query processor already
        /// supplies.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			#region Class Data Members

			/// <summary>
			/// The emulsion point entity type is the only concrete subtype this processor reports,
			/// so queries never widen to other entity types.
			/// </summary>
			private static string[] ms_ConcreteSubtypeNames = new string[] { EmulsionPointNames.ErdmsEntityType };
			
			#endregion
			
			public QueryProcessor(IModel metaModel)
			:base(metaModel)
			{}

			protected override string RootEntityTypeName
			{
				get 
				{
					return EmulsionPointNames.ErdmsEntityType;
				}	
			}

			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}


			/// <summary>
			/// Builds the condition on the emulsion collection column. IS_NULL and IS_NOT_NULL need
			/// no parameter. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN bind integer ERDMS ids, each
			/// read from the root part of an EmulsionCollectionSeabedImpl. Any other operator
			/// returns null, and MakeQueryFromCriteria then aborts the whole query.
			/// </summary>
			protected IConditional GetEmulsionCollection(EmulsionPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// This method constructs a query based on the value of the property 0Use_-QmzC3HUEeCHoJwJoQPgw.
				IEntityDefinition entity = this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType);ISimpleTableReference tableReference = GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName,entity);
				IModel model = this.Model;

				if (criteria.EmulsionCollection.Operator == PredicateOperator.IS_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference), PredicateOperator.IS_NULL);
				}
		     	if (criteria.EmulsionCollection.Operator == PredicateOperator.IS_NOT_NULL)
				{
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference), PredicateOperator.IS_NOT_NULL);
				}
		     	if (criteria.EmulsionCollection.Operator == PredicateOperator.EQUAL_TO)
				{
					// The parameter index is parameterBindings.Count taken before the Add below;
					// with two bindings already present the placeholder gets index 2 and the
					// collection id becomes element 2.
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference),
											  PredicateOperator.EQUAL_TO,
						                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "EmulsionCollection", 0));
					// The criteria hold an emulsion collection object, not an id, so it is
					// converted to its Seabed implementation and the integer ERDMS id is read from
					// its root part in read mode.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM))));
					return predicate;
				}
		     	if (criteria.EmulsionCollection.Operator == PredicateOperator.NOT_EQUAL_TO)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference),
											  PredicateOperator.NOT_EQUAL_TO,
						                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "EmulsionCollection", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM))));
					return predicate;
				}
		     	if (criteria.EmulsionCollection.Operator == PredicateOperator.IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference),
											  PredicateOperator.IN,
						                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "EmulsionCollection", 0));
					// A set of collections is bound as one int array under a single placeholder,
					// for example three collections give one binding holding three ids. Without a
					// set, the single constraint value is bound alone.
					if (criteria.EmulsionCollection.SetConstraintValues != null) {
						int[] vals = new int[criteria.EmulsionCollection.SetConstraintValues.Count];
						for (int i=0; i< criteria.EmulsionCollection.SetConstraintValues.Count; i++) {
							vals[i] = ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM))));
					}
					return predicate;
				}

		     	// NOT_IN builds its value the same way as IN; only the operator differs.
		     	if (criteria.EmulsionCollection.Operator == PredicateOperator.NOT_IN)
				{
					IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EmulsionPointNames.EmulsionCollectionPDM), tableReference),
											  PredicateOperator.NOT_IN,
						                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "EmulsionCollection", 0));
					if (criteria.EmulsionCollection.SetConstraintValues != null) {
						int[] vals = new int[criteria.EmulsionCollection.SetConstraintValues.Count];
						for (int i=0; i< criteria.EmulsionCollection.SetConstraintValues.Count; i++) {
							vals[i] = ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM);
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(vals)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionCollection.SingletonConstraintValue).GetRootPart(EntityCreateOption.Read).GetInt(IImplObject.ERDMSIdPDM))));
					}
					return predicate;
				}
		     return null;
			}
			/// <summary>
			/// Builds the viscosity ratio condition. IS_NULL and IS_NOT_NULL become a plain
			/// predicate with the operator passed straight through.
			/// </summary>
			protected IConditional GetViscosityRatio(EmulsionPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// This method constructs a query based on the value of the property 0Use_-QmzC3HUEeCHoJwJoQPgs.
				IConditional result = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName, this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType));
				if (criteria.ViscosityRatio.Operator == PredicateOperator.IS_NULL || criteria.ViscosityRatio.Operator == PredicateOperator.IS_NOT_NULL) {
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(EmulsionPointNames.ViscosityRatioPDM), tableReference), criteria.ViscosityRatio.Operator);
					return result;
				}

				// For the other comparison operators one DOUBLE placeholder is added at index
				// parameterBindings.Count. A set of values is bound as an array and otherwise the
				// single value is bound, so one binding is always appended for the one
				// placeholder.
				if (criteria.ViscosityRatio.Operator != PredicateOperator.BETWEEN && criteria.ViscosityRatio.Operator != PredicateOperator.NOT_BETWEEN) {
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(EmulsionPointNames.ViscosityRatioPDM), tableReference), criteria.ViscosityRatio.Operator,
											  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "ViscosityRatio"));
					if (criteria.ViscosityRatio.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViscosityRatio.SetConstraintValues.ToArray())));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ViscosityRatio.SingletonConstraintValue)));
					}
					return result;
				}

				return result;
			}

			/// <summary>
			/// Builds the watercut condition in the same way as the viscosity ratio condition,
			/// against the watercut column with a DOUBLE parameter.
			/// </summary>
			protected IConditional GetWatercut(EmulsionPointAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				// This method constructs a query based on the value of the property 0Use_-QmzC3HUEeCHoJwJoQPgr.
				IConditional result = null;
				ISimpleTableReference tableReference = GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName, this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType));
				if (criteria.Watercut.Operator == PredicateOperator.IS_NULL || criteria.Watercut.Operator == PredicateOperator.IS_NOT_NULL) {
					result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(EmulsionPointNames.WatercutPDM), tableReference), criteria.Watercut.Operator);
					return result;
				}

				if (criteria.Watercut.Operator != PredicateOperator.BETWEEN && criteria.Watercut.Operator != PredicateOperator.NOT_BETWEEN) {
					result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(EmulsionPointNames.WatercutPDM), tableReference), criteria.Watercut.Operator,
											  StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Watercut"));
					if (criteria.Watercut.SetConstraintValues != null) {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Watercut.SetConstraintValues.ToArray())));
					} else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Watercut.SingletonConstraintValue)));
					}
					return result;
				}

				return result;
			}




			/// <summary>
			/// The primary key is the single ERDMS id column of the emulsion point table.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition entity = Model.GetEntity(EmulsionPointNames.ErdmsEntityType);
				return new IOperand[] { 
					StarfishQueryFactory.CreateAttributeOperand(
						entity.GetAttribute(Velroren.Production.Engineering.Model.Infrastructure.Data.Constants.ERDMSId),
						GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName, entity))
								  };
			}
			
			/// <summary>
			/// Casts the generic criteria to emulsion point criteria, so other criteria types fail
			/// the cast. Watercut, viscosity ratio and emulsion collection are handled in that
			/// fixed order and before the base call. Because each placeholder index comes from
			/// parameterBindings.Count, changing the order would change the indices, not break
			/// them.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
				EmulsionPointAccessor.QueryCriteria criteria = (EmulsionPointAccessor.QueryCriteria)xcriteria;bool b0;

				// A watercut entry with no operator still adds ordering, so it can sort results
				// without filtering them.
				if (criteria.Watercut != null) {
					// This query property has been set!
					if (criteria.Watercut.Operator != null) {
						AddIfNonNull(conditions, GetWatercut(criteria, parameterBindings));
					}
					
					// Add the ordering predicate
					ISimpleTableReference orderTableReference = GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName, this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType));
					// The ordering is registered only if Ordering is not none, and OrderRank
					// places it among the other ordering columns.
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableReference.QueryEntity.GetAttribute(EmulsionPointNames.WatercutPDM), orderTableReference), criteria.Watercut.Ordering, criteria.Watercut.OrderRank);
				}
				// Viscosity ratio follows the same rule as watercut: an optional filter plus
				// ordering whenever the entry is present.
				if (criteria.ViscosityRatio != null) {
					// This query property has been set!
					if (criteria.ViscosityRatio.Operator != null) {
						AddIfNonNull(conditions, GetViscosityRatio(criteria, parameterBindings));
					}
					
					// Add the ordering predicate
					ISimpleTableReference orderTableReference = GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName, this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderTableReference.QueryEntity.GetAttribute(EmulsionPointNames.ViscosityRatioPDM), orderTableReference), criteria.ViscosityRatio.Ordering, criteria.ViscosityRatio.OrderRank);
				}
				// For the emulsion collection a null condition means the operator was not handled.
				// The method then returns false at once, leaving out the base class's conditions
				// and the table reference registration below.
				if (criteria.EmulsionCollection != null) {
					// This query property has been set!
					IConditional tc = GetEmulsionCollection(criteria, parameterBindings);
					if (tc != null) {
						AddIfNonNull(conditions, tc);
					} else {
						return false;
					}
				}
				// The base processor adds the inherited model item conditions to the same lists,
				// so their parameter indices follow the ones added above.
				b0 = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);// PRQA S 3415, 3224
				// After the base call the emulsion point table reference is stored again under its
				// table name, replacing any entry the base put there, so later query building uses
				// a reference to the emulsion point entity.
				this.TableReferences[IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType), IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName);
				
				IEntityDefinition entity=this.Model.GetEntity(EmulsionPointNames.ErdmsEntityType);
				var tableReference= GetSimpleTableReference(IAbstractEntityImplAccessor.ErdmsEmulsionPointTableName,entity);

				// The result is the base processor's outcome whenever the emulsion collection step
				// did not abort first.
				return b0;// PRQA S 3415, 3224
			} 	
			
    	}
    }
}
