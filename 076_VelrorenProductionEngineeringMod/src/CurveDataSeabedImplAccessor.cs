/*
 * Maps curve data records onto a single "WeilCurveData" entity in the Seabed store. The accessor
 * creates and deletes CurveDataSeabedImpl objects, maps facade property names to stored columns,
 * and supplies a nested query processor that turns CurveDataAccessor.QueryCriteria into
 * predicates, parameter bindings and orderings. Outside the class, instances come from the
 * internal Create factory, because the constructor is private. The constructor hooks ImplRemoving
 * so the CurveData facade accessor can cancel a removal. Each query condition method numbers its
 * parameter operand with the current binding count and then appends its value, so the order of
 * calls in MakeQueryFromCriteria fixes the parameter numbering.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    ///<summary>
    /// <para><b>CurveDataSeabedImplAccessor</b> is the implementation accessor for IImplCurveData mapped to the Seabed data store.</para>
    ///</summary>
    [Description("<b>CurveDataSeabedImplAccessor</b> is the implementation accessor for IImplCurveData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CurveDataSeabedImplAccessor : ImplAccessor<IImplCurveData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region private

        #region private constructors

        /// <summary>
        /// Private so that construction goes through Create; the base constructor receives the data
        /// source, host and association service unchanged.
        /// </summary>
        private CurveDataSeabedImplAccessor(OdtDataSource dataSource,IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService):base(dataSource,host,associationService)
		{
			// Subscribing here ties the veto check to the accessor's whole lifetime, so every impl
			// removal raised by the base class passes through the facade accessor's
			// OnFacadeDeleting before it proceeds.
			ImplRemoving += OnImplRemoving;
		}
		///<summary>
		/// Returns data model specific type.Primarily needed for Type safe string data cache
		///</summary>	
        protected override StringDataModelType DataModelType { get { return dataModelType; } }

		#endregion private constructors


		#region private methods

		/// <summary>
		/// Exposes the single-argument OnImplRemoving overload to other internal code; it does
		/// nothing beyond returning that overload's result.
		/// </summary>
		internal bool OnImplRemovingWrapper(IImplCurveData impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>
		/// The only factory for this accessor; it forwards its three arguments straight to the
		/// private constructor and returns the new instance.
		/// </summary>
		internal static CurveDataSeabedImplAccessor Create(OdtDataSource dataSource,IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new CurveDataSeabedImplAccessor(dataSource, host, associationService);
		}

        /// <summary>
        /// Runs when an impl is about to be removed. It looks up the CurveData facade and the
        /// facade accessor for the impl through Host.Admin. When a facade exists and the accessor's
        /// OnFacadeDeleting returns false, it marks the event cancelled. When no facade exists,
        /// nothing is cancelled and removal continues.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplCurveData> e)
        {
            // The impl is cast to IDomainObjectImpl because Host.Admin works with that interface
            // rather than with IImplCurveData.
            var facade = this.Host.Admin.ToFacade<CurveData>((IDomainObjectImpl)e.Impl);
            // The returned accessor is cast to the concrete Accessor<CurveData, IImplCurveData>,
            // so the host must hand back an accessor of exactly that generic type or the cast
            // throws InvalidCastException.
            var facadeAccessor = (Accessor<CurveData, IImplCurveData>)this.Host.Admin.GetFacadeAccessor((IDomainObjectImpl)e.Impl);
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
            {
                // Cancelling the event args is the only way this handler blocks the deletion; it
                // does not throw or return a value.
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Shared by all instances and returned by DataModelType; its key is the same entity name
        /// that the query code looks up in the meta model.
        /// </summary>
        private static readonly StringDataModelType dataModelType = new StringDataModelType("WeilCurveData");

        #endregion private methods

        #endregion private

        #region internal

        #region internal erroneous overrides

        /// <summary>
        /// Explicit interface member that exposes the typed GetImpl through the IImplModelItem
        /// view. The IImplCurveData result is returned as IImplModelItem without further work.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Explicit interface member that forwards the existence check for a DurableId to the
        /// inherited HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Resolves to the protected IDictionaryObjectEx overload below, so callers through the
        /// interface get the same registration in ImplCache and facade creation as direct callers.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return this.MakeNewImpl(rootPart);
        }
        #endregion internal erroneous overrides

        #region overrides dealing with impl lifecycle

        /// <summary>
        /// Builds an impl from initial values, passing the accessor's Cache, itself as owner and
        /// its DataSource. Unlike the root-part overload, it does not register with ImplCache or
        /// call Host.Admin here.
        /// </summary>
        protected override IImplCurveData MakeNewImpl(object[] initValuePairs)
        {
            return new CurveDataSeabedImpl(Cache, this, this.DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing stored root part in a new impl. The order matters: the impl is
        /// registered in ImplCache before Host.Admin.ToFacade is called, so the host finds it in
        /// the cache when it builds the facade.
        /// </summary>
        protected override IImplCurveData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast requires rootPart to be a DataObject at runtime; any other
            // IDictionaryObjectEx makes it throw InvalidCastException.
            IImplCurveData impl = new CurveDataSeabedImpl(Cache, this, this.DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);
            // The returned facade is not kept; the call is made for what it does inside Host.Admin
            // for this impl.
            this.Host.Admin.ToFacade<CurveData>((IDomainObjectImpl)impl);
            return impl;
        }

        /// <summary>
        /// Supplies the nested QueryProcessor below, bound to the given meta model, as the
        /// accessor's query translator.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion runs as a short-circuit chain. An impl that is not IsGood is left untouched and
        /// false is returned. If CurveDataSeabedImpl.Delete returns false, the base DeleteImpl is
        /// never reached. The base step runs only after the store-level delete succeeded. The cast
        /// assumes every impl handled here is a CurveDataSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplCurveData impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((CurveDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion overrides dealing with impl lifecycle

        #region overrides dealing with attributes

        ///<summary>
        ///Returns the part name and the complete set of attributes that are affected if the input property/attribute is changed/accessed.
        ///Some part conditions may require additional attributes to declare a part modification (e.g. every attribute of the part/class instance key must be specified when updating/deleting a part). 
        ///The full attribute set should be returned when part is not null.
        ///The extended set part(s) for a class consists of always derivable parts (except the root part, if any) and computable parts such as element, IsMultiKeyRelationship, etc.
        ///</summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			// Every mapped property resolves to the root part (partName null) and to exactly one
			// column. For example, "Head" yields partName null and attributeNames ["HEAD"]. The
			// comparisons are ordinal and case-sensitive, so "method" must arrive in lower case
			// and "Method" falls through to the base.
			if("Id" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"DurableId"};
				return true;
			}
			if("CurveName" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"COLNAME"};
				return true;
			}
			if("method" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"ISAM"};
				return true;
			}
			if("Efficiency" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"EFF"};
				return true;
			}
			// The property name is matched exactly as written and maps to the single column
			// COLINDEX on the root part.
			if("uqpnoih1w90e44dx" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"COLINDEX"};
				return true;
			}
			if("CatalogName" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"CATTBLNAME"};
				return true;
			}
			// CatalogData maps to the TABLE_NO column, while the query criteria elsewhere filter
			// catalog links through the ESP_CATALOG_NO, GP_CATALOG_NO and PCP_CATALOG_NO columns.
			if("CatalogData" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"TABLE_NO"};
				return true;
			}
			if("Flowrate" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"FLOWRATE"};
				return true;
			}
			if("Head" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"HEAD"};
				return true;
			}
			if("Power" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"POWER"};
				return true;
			}
			if("Torque" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"TORQUE"};
				return true;
			}
			// Item maps to ITEM_NO, the same column that GetPrimaryKeyAttributes returns as the
			// primary key.
			if("Item" == propertyName)
			{
				partName = null;
				attributeNames = new string [] {"ITEM_NO"};
				return true;
			}
            // Any property not listed above, including Id spelled differently, is resolved by the
            // base accessor, which also sets both out parameters on that path.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

        #endregion overrides dealing with attributes

        #region overrides efficiency improvements

        ///<summary>
		/// Answers the simple table references to use to obtain information about the input part.  To do this, any additional simple table references
		/// necessary to support guideAttributeNames are made and conditions or parameter bindings are created to set the part instance of the joins.  For join
		/// tables any joins to other tables (in the schema/database) that are necessary to support guideAttributeNames must also be added to the joins data
		/// structure.  The guide attribute names indicate which attributes are to be returned in the result set and are used to troubleshot queries or optimize
		/// these concrete access strategies.
        /// <note type="note">If simple table references or join tables are added, the implementation class code must make sure to dispose of them later
		/// using QuereFactory.DisposeTableNoQueryAlias().
        /// </note>
        ///</summary>
		protected override string[] GetPartConditionsAndParameters(
			string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference,
			IDictionary<string,ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes)
        {
            // The entity lookup and the "main" table reference are obtained for every part name.
            // Neither branch below adds table references, joins, conditions or bindings, so the
            // method leaves all of its list arguments unchanged.
            var rootEntity = metaModel.GetEntity ("WeilCurveData");
            var table = getSimpleTableReference("main", rootEntity);
			if(string.IsNullOrEmpty(partName))
			{//root part
			}
			else
			{//other parts
			}

			// An empty array tells the caller there are no extra attribute names for any part.
			return new string[0];

		}
        #endregion override dealing with efficiency improvements


        #endregion internal

        #region INTERNAL QP
        /// <summary>
        /// Query processor for curve data. It inherits the generic model-item query handling and
        /// adds conditions for the curve's numeric columns and its three catalog link columns, all
        /// on the table reference named "main".
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Only hands the meta model to the base processor; all entity lookups later go through
            /// this.Model.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            /// <summary>
            /// Answers the type name of the root entity handled by this query processor.
            /// </summary>            
            protected override string RootEntityTypeName
            {
                // Must match the entity name used in every GetEntity call in this class, or
                // root-entity handling in the base would target a different entity than the
                // conditions.
                get { return "WeilCurveData"; }
            }
            /// <summary>
            /// Answers all/subset of concrete entities for a query criteria. The returned string list will be a union of all query concrete classes returned.
            /// The first element of the array is the most concrete subtype, all others super types  of the conrete class, until the root class is reached.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself rather than a copy, so its single entry
                // is the most concrete and the root type at once.
                return ms_ConcreteSubtypeNames;
            }
            #region "Attribute Condition Methods"

            /// <summary>
            /// Builds the EFF column filter. IS_NULL and IS_NOT_NULL give a unary predicate with no
            /// binding. Any other operator except BETWEEN and NOT_BETWEEN gives a binary predicate
            /// whose DOUBLE parameter operand is numbered with the current binding count, and the
            /// value is then appended so it lands at that index. BETWEEN and NOT_BETWEEN return
            /// null.
            /// </summary>
            protected IConditional GetEfficiency(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var simpleTableRef = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                // Null tests need no value, so parameterBindings is left unchanged on this path.
                if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL || criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableRef.QueryEntity.GetAttribute("EFF"), simpleTableRef),
                        criteria.Efficiency.Operator);
                    return condition;
                }
                else if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN && criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Example: with two bindings already present the operand gets index 2, and the
                    // Add below places this value at index 2, keeping operands and bindings
                    // aligned.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableRef.QueryEntity.GetAttribute("EFF"), simpleTableRef),
                                    criteria.Efficiency.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Std"));
                    // A set of values, as used by operators such as IN, is bound as one array. The
                    // cast requires the set to be a double[] at runtime.
                    if (criteria.Efficiency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Efficiency.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single constraint value is bound instead.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    }
                    return condition;
                }
                // Reached only for BETWEEN or NOT_BETWEEN, where condition is still null.
                // MakeQueryFromCriteria drops null results through AddIfNonNull.
                return condition;
            }

            /// <summary>
            /// Builds the ESP_CATALOG_NO filter from catalog objects rather than raw numbers. Each
            /// constraint value is turned into an ESPCatalogDataSeabedImpl, its root part is
            /// fetched with Create_If_Not_Found, and its integer "Id" becomes the INTEGER "Pk"
            /// parameter. Six operators are handled; any other returns null, which makes
            /// MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetESPCatalogData(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var flattenedentityforesp_catalog_no = this.Model.GetEntity("WeilCurveData");
                var tableForeignKeyref = this.GetSimpleTableReference("main", flattenedentityforesp_catalog_no);
                if (criteria.ESPCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    // The attribute comes straight from the entity, and the operand is bound to
                    // the "main" reference obtained above.
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NULL );
                }
                else if (criteria.ESPCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.ESPCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter operand is numbered with the binding count before the Add
                    // below, so the bound Id sits at the index the predicate refers to.
                    var cond_esp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    // Only the singleton value is used for equality; a set on the criterion is
                    // ignored on this path.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(
                        criteria.ESPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_esp_catalog_no;
                }
                else if (criteria.ESPCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var cond_esp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(
                        criteria.ESPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_esp_catalog_no;
                    
                }
                else if (criteria.ESPCatalogData.Operator == PredicateOperator.IN)
                {
                    // IN accepts either a set or a single catalog object; both paths add exactly
                    // one binding.
                    var cond_esp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.ESPCatalogData.SetConstraintValues != null)
                    {
                        // The Id array keeps the order of SetConstraintValues. For example, two
                        // catalogs with Ids 7 and 9 bind as [7, 9]. An empty set produces an empty
                        // array.
                        var constrainVal = new int[criteria.ESPCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.ESPCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<ESPCatalogDataSeabedImpl>(
                            criteria.ESPCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        // With no set supplied, IN is bound to a single Id, the same as EQUAL_TO
                        // would be.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(
                            criteria.ESPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_esp_catalog_no;
                }
                else if (criteria.ESPCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN, adding exactly one binding, either an Id array or a
                    // single Id.
                    var cond_esp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforesp_catalog_no.GetAttribute("ESP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.ESPCatalogData.SetConstraintValues != null)
                    {
                        var constrainVal = new int[criteria.ESPCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.ESPCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<ESPCatalogDataSeabedImpl>(
                            criteria.ESPCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(
                            criteria.ESPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_esp_catalog_no;
                }

                // Returning null here signals an unsupported operator, for example BETWEEN, and
                // MakeQueryFromCriteria then returns false.
                return null;
            }

            /// <summary>
            /// Same scheme as the efficiency filter, applied to the FLOWRATE column: unary
            /// predicate for null tests, one DOUBLE binding for other operators, and null for
            /// BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetFlowrate(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var simpleTableRef = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                if (criteria.Flowrate.Operator == PredicateOperator.IS_NULL || criteria.Flowrate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableRef.QueryEntity.GetAttribute("FLOWRATE"), simpleTableRef),
                        criteria.Flowrate.Operator);
                    return condition;
                }
                else if (criteria.Flowrate.Operator != PredicateOperator.BETWEEN && criteria.Flowrate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read before the binding is appended, which keeps the
                    // two aligned.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableRef.QueryEntity.GetAttribute("FLOWRATE"), simpleTableRef),
                                    criteria.Flowrate.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Std"));
                    // When a set is present it must be a double[] at runtime, or the cast throws.
                    if (criteria.Flowrate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Flowrate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Flowrate.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same conversion as the ESP filter, applied to GP_CATALOG_NO with
            /// GenericPumpCatalogDataSeabedImpl. Constraint objects are mapped to their root part's
            /// integer "Id", and unsupported operators return null so the whole query is reported
            /// as unsatisfiable.
            /// </summary>
            protected IConditional GetGenericPumpCatalogData(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var flattenedentityforgp_catalog_no = this.Model.GetEntity("WeilCurveData");
                var tableForeignKeyref = this.GetSimpleTableReference("main", flattenedentityforgp_catalog_no);
                if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NULL );
                }
                else if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    var cond_gp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    // Create_If_Not_Found means a catalog object without a stored root part still
                    // yields one before its "Id" is read.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GenericPumpCatalogDataSeabedImpl>(
                        criteria.GenericPumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_gp_catalog_no;
                }
                else if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var cond_gp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GenericPumpCatalogDataSeabedImpl>(
                        criteria.GenericPumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_gp_catalog_no;
                    
                }
                else if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.IN)
                {
                    // Exactly one binding is appended whether the set or the singleton path runs,
                    // so later parameter indices stay predictable.
                    var cond_gp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.GenericPumpCatalogData.SetConstraintValues != null)
                    {
                        // Ids are collected in set order into an int array that is bound as a
                        // single value.
                        var constrainVal = new int[criteria.GenericPumpCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.GenericPumpCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<GenericPumpCatalogDataSeabedImpl>(
                            criteria.GenericPumpCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GenericPumpCatalogDataSeabedImpl>(
                            criteria.GenericPumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_gp_catalog_no;
                }
                else if (criteria.GenericPumpCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN builds the same Id array as IN, differing only in the operator passed
                    // to the predicate.
                    var cond_gp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforgp_catalog_no.GetAttribute("GP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.GenericPumpCatalogData.SetConstraintValues != null)
                    {
                        var constrainVal = new int[criteria.GenericPumpCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.GenericPumpCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<GenericPumpCatalogDataSeabedImpl>(
                            criteria.GenericPumpCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<GenericPumpCatalogDataSeabedImpl>(
                            criteria.GenericPumpCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_gp_catalog_no;
                }

                // Null for any other operator; the caller treats this as a query that cannot be
                // expressed.
                return null;
            }

            /// <summary>
            /// HEAD column filter using the same rules as the other numeric filters; BETWEEN and
            /// NOT_BETWEEN yield null and add no binding.
            /// </summary>
            protected IConditional GetHead(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var simpleTableRef = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                if (criteria.Head.Operator == PredicateOperator.IS_NULL || criteria.Head.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableRef.QueryEntity.GetAttribute("HEAD"), simpleTableRef),
                        criteria.Head.Operator);
                    return condition;
                }
                else if (criteria.Head.Operator != PredicateOperator.BETWEEN && criteria.Head.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableRef.QueryEntity.GetAttribute("HEAD"), simpleTableRef),
                                    criteria.Head.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Std"));
                    // A set is bound as one double[] array, so the predicate still has a single
                    // parameter operand.
                    if (criteria.Head.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Head.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Head.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// PCP_CATALOG_NO filter built from PCPCatalogDataSeabedImpl Ids in the same way as the
            /// ESP and generic pump filters; unsupported operators return null.
            /// </summary>
            protected IConditional GetPCPCatalogData(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var flattenedentityforpcp_catalog_no = this.Model.GetEntity("WeilCurveData");
                var tableForeignKeyref = this.GetSimpleTableReference("main", flattenedentityforpcp_catalog_no);
                if (criteria.PCPCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NULL );
                }
                else if (criteria.PCPCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.PCPCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    var cond_pcp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    // The singleton catalog object is converted to its integer "Id" at
                    // query-building time, so the query compares stored numbers rather than
                    // objects.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PCPCatalogDataSeabedImpl>(
                        criteria.PCPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_pcp_catalog_no;
                }
                else if (criteria.PCPCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var cond_pcp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PCPCatalogDataSeabedImpl>(
                        criteria.PCPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));

                    return cond_pcp_catalog_no;
                    
                }
                else if (criteria.PCPCatalogData.Operator == PredicateOperator.IN)
                {
                    // IN and NOT_IN bind a single Id array when a set exists and a single Id
                    // otherwise.
                    var cond_pcp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.PCPCatalogData.SetConstraintValues != null)
                    {
                        var constrainVal = new int[criteria.PCPCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.PCPCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<PCPCatalogDataSeabedImpl>(
                            criteria.PCPCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PCPCatalogDataSeabedImpl>(
                            criteria.PCPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_pcp_catalog_no;
                }
                else if (criteria.PCPCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    var cond_pcp_catalog_no = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(flattenedentityforpcp_catalog_no.GetAttribute("PCP_CATALOG_NO"), tableForeignKeyref),
                    PredicateOperator.NOT_IN,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Pk", 0));

                    if (criteria.PCPCatalogData.SetConstraintValues != null)
                    {
                        var constrainVal = new int[criteria.PCPCatalogData.SetConstraintValues.Count];

                        for (var counter = 0; counter < criteria.PCPCatalogData.SetConstraintValues.Count; counter++)
                        {
                            constrainVal[counter] = ToImpl<PCPCatalogDataSeabedImpl>(
                            criteria.PCPCatalogData.SetConstraintValues[counter]).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constrainVal)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PCPCatalogDataSeabedImpl>(
                            criteria.PCPCatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create_If_Not_Found).GetInt(@"Id"))));
                    }

                    return cond_pcp_catalog_no;
                }

                // Null here makes MakeQueryFromCriteria return false after any earlier conditions
                // were already added.
                return null;
            }

            /// <summary>
            /// POWER column filter following the shared numeric pattern: no binding for null tests,
            /// one DOUBLE binding for other operators except BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetPower(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var simpleTableRef = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                if (criteria.Power.Operator == PredicateOperator.IS_NULL || criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableRef.QueryEntity.GetAttribute("POWER"), simpleTableRef),
                        criteria.Power.Operator);
                    return condition;
                }
                else if (criteria.Power.Operator != PredicateOperator.BETWEEN && criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableRef.QueryEntity.GetAttribute("POWER"), simpleTableRef),
                                    criteria.Power.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Std"));
                    if (criteria.Power.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Power.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// TORQUE column filter following the same numeric pattern as the others.
            /// </summary>
            protected IConditional GetTorque(CurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                var simpleTableRef = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                if (criteria.Torque.Operator == PredicateOperator.IS_NULL || criteria.Torque.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableRef.QueryEntity.GetAttribute("TORQUE"), simpleTableRef),
                        criteria.Torque.Operator);
                    return condition;
                }
                else if (criteria.Torque.Operator != PredicateOperator.BETWEEN && criteria.Torque.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operator from the criteria is passed through unchanged, so the query
                    // factory decides how it renders comparisons such as GREATER_THAN.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableRef.QueryEntity.GetAttribute("TORQUE"), simpleTableRef),
                                    criteria.Torque.Operator,
                                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Std"));
                    if (criteria.Torque.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Torque.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Torque.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            #endregion "Attribute Condition Methods"

            /// <summary>
            /// Answers the primary key attribute names for the target entity type
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single ITEM_NO column on the "main" table reference, the column
                // the Item property maps to.
                var flattenedrootEntity = this.Model.GetEntity("WeilCurveData");
                return new IOperand[]{
                        StarfishQueryFactory.CreateAttributeOperand(
                                flattenedrootEntity.GetAttribute("ITEM_NO"), 
                            GetSimpleTableReference("main", flattenedrootEntity))
                        }; 
            }

            /// <summary>
            /// Translates the query criteria into SQL+ specific conditions and parameter bindings.  This method has responsibility to create the proper operands,
            /// predicates and associated parameter bindings.  It also has responsibility to ensure that a simple table reference added to support the query
            /// is subsequently removed.
            /// This will return false if the query criteria cannot be satisfied by SQL.  Typical cause is if simple enums cannot be mapped to their members then an impossible    
            /// situation is constructed by adding some predicate that cannot be satisfied.
            /// </summary>    
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // The criteria object must be a CurveDataAccessor.QueryCriteria or the cast below
                // throws. Criteria are handled in a fixed order: Flowrate, Head, Efficiency,
                // Power, Torque, then the generic pump, ESP and PCP catalogs, then the base
                // processor. That order sets the parameter indices.
                var factory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                var criteria = (CurveDataAccessor.QueryCriteria)xcriteria;
                var moreConditionsToHandle = true;

                // For each numeric criterion the condition is optional, but the ordering is
                // registered whether or not a condition was produced. This lets a criterion carry
                // only a sort on FLOWRATE.
                if (criteria.Flowrate != null)
                {
                    if (criteria.Flowrate.Operator != null)
                        AddIfNonNull(conditions, GetFlowrate(criteria, parameterBindings));
                    var tokenForFlowrate = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                    // AddOrderingIfNotNone receives the ordering and its rank, so several numeric
                    // criteria can combine into a multi-column sort.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tokenForFlowrate.QueryEntity.GetAttribute("FLOWRATE"), tokenForFlowrate), criteria.Flowrate.Ordering, criteria.Flowrate.OrderRank);
                }
                if (criteria.Head != null)
                {
                    if (criteria.Head.Operator != null)
                        AddIfNonNull(conditions, GetHead(criteria, parameterBindings));
                    var tokenForHead = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tokenForHead.QueryEntity.GetAttribute("HEAD"), tokenForHead), criteria.Head.Ordering, criteria.Head.OrderRank);
                }
                if (criteria.Efficiency != null)
                {
                    if (criteria.Efficiency.Operator != null)
                        AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
                    var tokenForEfficiency = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tokenForEfficiency.QueryEntity.GetAttribute("EFF"), tokenForEfficiency), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
                }
                if (criteria.Power != null)
                {
                    if (criteria.Power.Operator != null)
                        AddIfNonNull(conditions, GetPower(criteria, parameterBindings));
                    var tokenForPower = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tokenForPower.QueryEntity.GetAttribute("POWER"), tokenForPower), criteria.Power.Ordering, criteria.Power.OrderRank);
                }
                if (criteria.Torque != null)
                {
                    if (criteria.Torque.Operator != null)
                        AddIfNonNull(conditions, GetTorque(criteria, parameterBindings));
                    var tokenForTorque = this.GetSimpleTableReference("main", this.Model.GetEntity("WeilCurveData"));
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tokenForTorque.QueryEntity.GetAttribute("TORQUE"), tokenForTorque), criteria.Torque.Ordering, criteria.Torque.OrderRank);
                }
                // Catalog criteria must produce a condition. A null result, meaning an unsupported
                // operator, ends the method with false, and conditions and bindings added by
                // earlier criteria stay in the lists.
                if (criteria.GenericPumpCatalogData != null)
                {
                    var getSimpleConditionForGenericPumpCatalogData = GetGenericPumpCatalogData(criteria, parameterBindings);
                    if (getSimpleConditionForGenericPumpCatalogData != null)
                        AddIfNonNull(conditions, getSimpleConditionForGenericPumpCatalogData);
                    else
                        return false;
                    // Sorting by a catalog link is rejected with NotSupportedException; the check
                    // runs after the condition was added.
                    if (criteria.GenericPumpCatalogData.Ordering != default(Ordering))
                        throw new NotSupportedException();
                }
                if (criteria.ESPCatalogData != null)
                {
                    var getSimpleConditionForESPCatalogData = GetESPCatalogData(criteria, parameterBindings);
                    if (getSimpleConditionForESPCatalogData != null)
                        AddIfNonNull(conditions, getSimpleConditionForESPCatalogData);
                    else
                        return false;
                    if (criteria.ESPCatalogData.Ordering != default(Ordering))
                        throw new NotSupportedException();
                }
                if (criteria.PCPCatalogData != null)
                {
                    var getSimpleConditionForPCPCatalogData = GetPCPCatalogData(criteria, parameterBindings);
                    if (getSimpleConditionForPCPCatalogData != null)
                        AddIfNonNull(conditions, getSimpleConditionForPCPCatalogData);
                    else
                        return false;
                    if (criteria.PCPCatalogData.Ordering != default(Ordering))
                        throw new NotSupportedException();
                }
                // The base processor handles the criteria members defined on the base type and
                // decides the final return value; true from it is returned unchanged.
                moreConditionsToHandle = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Assigning after the base call means the base processor built its conditions
                // against whatever "main" reference existed before. The fresh reference for the
                // entity is what remains in TableReferences afterwards.
                this.TableReferences["main"] = StarfishQueryFactory.CreateSimpleTableReference( this.Model.GetEntity("WeilCurveData"), "main" );
                var flattenedrootEntity = this.Model.GetEntity("WeilCurveData");
                var tableForRootEntity = GetSimpleTableReference("main", flattenedrootEntity);

                return moreConditionsToHandle;
            }

            /// <summary>
            /// Single-entry list: the curve data entity is both the most concrete subtype and the
            /// root, so queries never reach other types.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "WeilCurveData" };
        }
        #endregion INTERNAL QP
    }
}
