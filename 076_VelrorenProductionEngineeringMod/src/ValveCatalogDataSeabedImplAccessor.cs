/*
 * Maps the ValveCatalogData domain entity onto its data store through a generic implementation
 * accessor: it creates and deletes implementation objects, turns domain property names into store
 * attribute names, and builds query conditions from criteria. Deletion goes through an
 * ImplRemoving handler that asks the facade's accessor whether the facade may be deleted and
 * cancels the removal otherwise; DeleteImpl then needs a good impl and a successful concrete
 * Delete before the base removal runs. The nested QueryProcessor turns each criterion that is set
 * into a predicate, a parameter binding and an ordering, then hands over to the base processor.
 * Parameter operands are numbered by the binding count at the moment they are created, so each
 * predicate and its binding are added together and in a fixed order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using JetBrains.Annotations;

using Velroren.Production.Engineering;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure;




namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Implementation Accessors
	/// <summary>
	/// <b>ValveCatalogDataSeabedImplAccessor</b> is the implementation accessor for
	/// IImplValveCatalogData mapped to the
	/// Seabed
	/// data store.
	/// </summary>
    [Description("<b>ValveCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplValveCatalogData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class ValveCatalogDataSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplValveCatalogData>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		#region Constructors and Destructors
		/// <summary>
		/// Creates a value of type ValveCatalogDataSeabedImplAccessor.
		/// </summary>
		private ValveCatalogDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
            // Subscribing here means every instance built through Create checks removals in
            // validate_ImplRemoving before the base removes anything; without this line the
            // facade-level delete check would never run.
            ImplRemoving += validate_ImplRemoving;
		}
		#endregion


		#region Constants
		/// <summary>
		/// One instance is shared by all accessors of this class; it names the data model type with
		/// the same string used for every entity lookup in the query code below.
		/// </summary>
		private static StringDataModelType ms_StringDataModelType = new StringDataModelType(@"ValveCatalogData");
        #endregion

        /// <summary>
        /// Returns the shared static instance, so every accessor reports the same object rather
        /// than a new one on each call.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_StringDataModelType; }
        }
		#region Indentity - Definition of Equals()

        // ValveCatalogData does not override Supertype's Equals() nor does it define a key.
        // There is little use for ValveCatalogData Accessor's Equals. So revert to Object's Equals.
		#endregion


		#region Internal API

        /// <summary>
        /// Checks whether the impl identified can be deleted
        /// </summary>
        /// <param name="impl">
        /// the impl
        /// </param>
        /// <returns>
        /// <code>true</code> if the impl is deletable, <code>false</code> otherwise.
        /// </returns>
        internal bool OnImplRemoving(IImplValveCatalogData impl)
        {
            // Adds no rule of its own; whether the impl may be deleted is decided entirely by the
            // base accessor.
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// The constructor is private, so this is the only way to build the accessor from outside
        /// the class, and the accessor it returns is already subscribed to its removal check.
        /// </summary>
        internal static ValveCatalogDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ValveCatalogDataSeabedImplAccessor(dataSource, host, associationService);
        }

		#endregion

		#region Base class overrides

        /// <summary>
        /// Resolves a domain property name to the store attribute that holds it. Each of the ten
        /// known names sets a null part name and a one-element attribute list, then returns true.
        /// Any other name falls through to the base class, which handles inherited properties and
        /// sets the out values itself. The == comparison is ordinal and case-sensitive, so
        /// "manufacturer" in lower case would not match here. Example: "ID" maps to
        /// ~attributeName7, the same attribute GetPrimaryKeyAttributes returns as the key.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (@"Manufacturer" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName1" };
                return true;
            }
            if (@"Model" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName2" };
                return true;
            }
            if (@"NominalDiameter" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName3" };
                return true;
            }
            if (@"Position" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName4" };
                return true;
            }
            if (@"Type" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName5" };
                return true;
            }
            // The numbering does not follow the order of the checks: ID uses ~attributeName7 and
            // Coefficients, checked next, uses ~attributeName6.
            if (@"ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName7" };
                return true;
            }
            if (@"Coefficients" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName6" };
                return true;
            }
            if (@"PressureDropValveCatalogFolderItems" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName8" };
                return true;
            }
            if (@"PressureDropValveCatalogItems" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName9" };
                return true;
            }
            if (@"Folder" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { @"~attributeName10" };
                return true;
            }
            // Every name not matched above, null included, is resolved by the base method.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Reports extra conditions for a named part. It looks up the root entity's table reference
        /// first, then returns an empty array both for the root part (null or empty name) and for
        /// any other part name, so no part conditions come from this class.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
				GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
				IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
		{
            var valveCatalogDataEntity = metaModel.GetEntity(@"ValveCatalogData");
            var table1_ = getSimpleTableReference("", valveCatalogDataEntity);
            
            
            if (String.IsNullOrEmpty(partName)) 
            { 
                return new string[]{}; 
            }

            return new string[]{}; 
        }

        #region Accessor class overrides

        /// <summary>
        /// The order of the &amp;&amp; terms matters. An impl that is not good is rejected before
        /// it is touched. The cast to ValveCatalogDataSeabedImpl happens only for good impls and
        /// throws InvalidCastException for any other implementation. The base removal runs only
        /// when the concrete Delete returns true, so a failed store delete leaves the base
        /// accessor's bookkeeping as it was.
        /// </summary>
        public override bool DeleteImpl(IImplValveCatalogData impl)
        {
            return impl.IsGood && ((ValveCatalogDataSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion


		#endregion

        /// <summary>
        /// Runs for every ImplRemoving event the base raises. It maps the impl to its
        /// ValveCatalogData facade and asks that facade's accessor whether deletion may go ahead; a
        /// refusal marks the event cancelled. When no facade exists for the impl, nothing is
        /// cancelled and the removal proceeds.
        /// </summary>
        private void validate_ImplRemoving(object sender, ImplDeletingEventArgs<IImplValveCatalogData> e)
		{
            var facade = Host.Admin.ToFacade<ValveCatalogData>(e.Impl);

            // The accessor returned by the host must be an Accessor<ValveCatalogData,
            // IImplValveCatalogData>, or this cast throws.
            var myAccessor = (Accessor<ValveCatalogData, IImplValveCatalogData>)Host.Admin.GetFacadeAccessor(e.Impl);

            if (facade != null && !myAccessor.OnFacadeDeleting(facade))
            {
                // Cancelling here is what makes the base OnImplRemoving report the impl as not
                // deletable.
                e.SetCancelled();
            }
		}

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// The explicit interface members expose this accessor through IImplModelItem, so code that
        /// works with any model item can fetch, test and create impls without the concrete type;
        /// each one forwards to the typed base member or override.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return base.GetImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return base.HasImpl(id);
        }

        /// <summary>
        /// Forwards to the protected rootPart overload below, so an impl created through the
        /// interface is also registered in ImplCache and bound to a facade.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// Builds a fresh impl from the given initial values, bound to this accessor's cache and
        /// data source. Unlike the rootPart overload, it does not register the impl with ImplCache
        /// here.
        /// </summary>
        protected override IImplValveCatalogData MakeNewImpl(params object[] initValuePairs)
        { 
            return new ValveCatalogDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
 

        /// <summary>
        /// Wraps an existing store object in a new impl. The cast requires rootPart to be a
        /// DataObject. Registration comes before the facade call, so the impl is already in the
        /// cache when the facade is bound to it.
        /// </summary>
        protected override IImplValveCatalogData MakeNewImpl(IDictionaryObjectEx rootPart)
        {

			var theEmptyshell = new ValveCatalogDataSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);



			// Remember the domain object id and the orphan in the cache or in a name dictionary.
            ImplCache.Register(theEmptyshell);

            // Associate with a Facade and use this impl
			var facade = Host.Admin.ToFacade<ValveCatalogData>(
				theEmptyshell // Use this impl instead of looking it up
				);

            // The caller gets the same instance that was registered and handed to the facade.
            return theEmptyshell; 
        }
#pragma warning restore

#pragma warning restore


        /// <summary>
        /// A new processor is built on each call from the meta model passed in.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #region Verbatim - DomainObject Related
        #endregion

        #region ImplAccessor

        /// <summary>
        /// <b>QueryProcessor</b> is the implementation-level <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor"/> for 
        /// values of Abstract value type ValveCatalogData.
        /// </summary>
		[ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Overriding constructor.
            /// </summary>
            /// <param name="metaModel">metaModel</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// The base processor roots its queries at this entity name, the same one used for
            /// every lookup in this class.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "ValveCatalogData"; }
            }

            /// <summary>
            /// Holds exactly one name, the entity itself; GetConcreteSubtypeNames returns this
            /// shared array.
            /// </summary>
            static string[] ms_ConcreteSubtypeNames =
            {
                @"ValveCatalogData"
            };

#pragma warning restore

            /// <summary>
            /// Builds no Coefficients condition: it looks up the root table reference and returns
            /// null, and MakeQueryFromCriteria passes that result to AddIfNonNull.
            /// </summary>
            protected IConditional GetCoefficients(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition model_Entity = Model.GetEntity(@"ValveCatalogData");
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", model_Entity);



                var metaModel = Model;               
                return null;
            }
#pragma warning restore            
                        
            /// <summary>
            /// Returns the shared one-entry array declared above, not a copy.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

#pragma warning restore

            /// <summary>
            /// Builds the Manufacturer condition on ~attributeName1. IS_NULL and IS_NOT_NULL need
            /// no value, so they return a unary predicate and add no binding. Any other operator
            /// except BETWEEN and NOT_BETWEEN gets a binary predicate whose parameter operand is
            /// numbered with parameterBindings.Count, and exactly one value is then appended, so
            /// that number is the index of the value added next. Example: with two bindings already
            /// present, the operand gets index 2 and the Manufacturer value becomes binding 2.
            /// </summary>
            protected IConditional GetManufacturer(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition_ = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));



                
                if (criteria.Manufacturer.Operator == PredicateOperator.IS_NULL 
					|| criteria.Manufacturer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition_ = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							simpleTableReference.QueryEntity.GetAttribute(@"~attributeName1"), simpleTableReference), 
					criteria.Manufacturer.Operator);

					// This is the earliest we can return because the next statement is against QueryDataTypes.Enum
					// and we couldn't evaluate the '@qdt_n' correctly
					return condition_;
                }


				// Only operators other than BETWEEN and NOT_BETWEEN enter this block; those two
				// skip it and reach the final return with no condition.
				if (criteria.Manufacturer.Operator != PredicateOperator.BETWEEN
				    && criteria.Manufacturer.Operator != PredicateOperator.NOT_BETWEEN)
				{
                    // This looks like the syntax for a string constraint
                    
                    if (criteria.Manufacturer.IsCaseInsensitive)
                    {
                        // Matching without regard to case wraps the column in UPPER and
                        // upper-cases the supplied values as well, so both sides are compared in
                        // upper case; for example "acme" is bound as "ACME". String.ToUpper() with
                        // no argument uses the current culture.
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, 
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        simpleTableReference.QueryEntity.GetAttribute(@"~attributeName1"), simpleTableReference)), 
                                criteria.Manufacturer.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        // A set of values is copied into a new array before upper-casing, so the
                        // criteria's own collection is left unchanged and the whole array is bound
                        // as one parameter.
                        if (criteria.Manufacturer.SetConstraintValues != null)
                        {
                            var toupperstrs = new string[criteria.Manufacturer.SetConstraintValues.Count];
                            criteria.Manufacturer.SetConstraintValues.CopyTo(toupperstrs, 0);
                            for (int ix = 0; ix < toupperstrs.Length; ++ix)
                            {
                                toupperstrs[ix] = toupperstrs[ix].ToUpper();
                            }
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Manufacturer is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(toupperstrs)));
                        }
                        else
                        {
                            // Without a set, the single value is bound, upper-cased the same way.
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Manufacturer is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // With case-sensitive matching, the column is compared as stored and the
                        // value is bound exactly as given.
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    simpleTableReference.QueryEntity.GetAttribute(@"~attributeName1"), simpleTableReference), 
                                criteria.Manufacturer.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        // The set is cast directly to string[], so it must already be a string
                        // array, or the cast throws.
                        if (criteria.Manufacturer.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.Manufacturer.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Manufacturer.SingletonConstraintValue)));
                        }
                    }
                    
                    return condition_;
				}


                // Reached only for BETWEEN and NOT_BETWEEN; condition_ is still null here, so no
                // Manufacturer condition is added.
                return condition_;
            }
#pragma warning restore

            /// <summary>
            /// Builds the Model condition on ~attributeName2 the same way GetManufacturer does: a
            /// unary predicate for the null tests, UPPER on both sides for matches that ignore
            /// case, one binding numbered by the current count, and null for BETWEEN and
            /// NOT_BETWEEN.
            /// </summary>
            protected IConditional GetModel(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition_ = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));



                
                if (criteria.Model.Operator == PredicateOperator.IS_NULL 
					|| criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition_ = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							simpleTableReference.QueryEntity.GetAttribute(@"~attributeName2"), simpleTableReference), 
					criteria.Model.Operator);

					// This is the earliest we can return because the next statement is against QueryDataTypes.Enum
					// and we couldn't evaluate the '@qdt_n' correctly
					return condition_;
                }


				if (criteria.Model.Operator != PredicateOperator.BETWEEN
				    && criteria.Model.Operator != PredicateOperator.NOT_BETWEEN)
				{
                    // This looks like the syntax for a string constraint
                    
                    if (criteria.Model.IsCaseInsensitive)
                    {
                        // The operand index is read before the value is added below, so the two
                        // stay in step.
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, 
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        simpleTableReference.QueryEntity.GetAttribute(@"~attributeName2"), simpleTableReference)), 
                                criteria.Model.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        if (criteria.Model.SetConstraintValues != null)
                        {
                            var toupperstrs = new string[criteria.Model.SetConstraintValues.Count];
                            criteria.Model.SetConstraintValues.CopyTo(toupperstrs, 0);
                            for (int ix = 0; ix < toupperstrs.Length; ++ix)
                            {
                                toupperstrs[ix] = toupperstrs[ix].ToUpper();
                            }
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Model is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(toupperstrs)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Model is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    simpleTableReference.QueryEntity.GetAttribute(@"~attributeName2"), simpleTableReference), 
                                criteria.Model.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        // In the case-sensitive branch the set must already be a string[], since
                        // it is cast directly.
                        if (criteria.Model.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.Model.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue)));
                        }
                    }
                    
                    return condition_;
				}


                return condition_;
            }
#pragma warning restore

            /// <summary>
            /// Builds the NominalDiameter condition on ~attributeName3. The value is numeric, so
            /// there is no case handling: the parameter is typed DOUBLE and bound as given. Null
            /// tests return a unary predicate, and BETWEEN or NOT_BETWEEN return null.
            /// </summary>
            protected IConditional GetNominalDiameter(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition_ = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));



                
                if (criteria.NominalDiameter.Operator == PredicateOperator.IS_NULL 
					|| criteria.NominalDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition_ = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							simpleTableReference.QueryEntity.GetAttribute(@"~attributeName3"), simpleTableReference), 
					criteria.NominalDiameter.Operator);

					// This is the earliest we can return because the next statement is against QueryDataTypes.Enum
					// and we couldn't evaluate the '@qdt_n' correctly
					return condition_;
                }


				if (criteria.NominalDiameter.Operator != PredicateOperator.BETWEEN
				    && criteria.NominalDiameter.Operator != PredicateOperator.NOT_BETWEEN)
				{

                    condition_ =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                simpleTableReference.QueryEntity.GetAttribute(@"~attributeName3"), simpleTableReference), 
                            criteria.NominalDiameter.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.DOUBLE, @"false"));

                    // A set of diameters must already be a double[], or the cast throws; otherwise
                    // the single value is bound.
                    if (criteria.NominalDiameter.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((double[])criteria.NominalDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.NominalDiameter.SingletonConstraintValue)));
                    }

                    return condition_;
                }


                return condition_;
            }
#pragma warning restore

            /// <summary>
            /// Builds the Position condition on ~attributeName4 with an INTEGER parameter,
            /// following the same branches as GetNominalDiameter: a unary predicate for the null
            /// tests, one binding at index parameterBindings.Count for other operators, and null
            /// for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetPosition(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition_ = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));



                
                if (criteria.Position.Operator == PredicateOperator.IS_NULL 
					|| criteria.Position.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition_ = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							simpleTableReference.QueryEntity.GetAttribute(@"~attributeName4"), simpleTableReference), 
					criteria.Position.Operator);

					// This is the earliest we can return because the next statement is against QueryDataTypes.Enum
					// and we couldn't evaluate the '@qdt_n' correctly
					return condition_;
                }


				if (criteria.Position.Operator != PredicateOperator.BETWEEN
				    && criteria.Position.Operator != PredicateOperator.NOT_BETWEEN)
				{

                    condition_ =
                        StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                simpleTableReference.QueryEntity.GetAttribute(@"~attributeName4"), simpleTableReference), 
                            criteria.Position.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.INTEGER, @"false"));

                    // A set of positions must already be an int[] for the cast to succeed.
                    if (criteria.Position.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue((int[])criteria.Position.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.Position.SingletonConstraintValue)));
                    }

                    return condition_;
                }


                return condition_;
            }
#pragma warning restore

            /// <summary>
            /// Builds the Type condition on ~attributeName5 as a string constraint, in the same way
            /// as GetManufacturer, including upper-casing both sides when matching ignores case.
            /// Declared with the name GetType, it hides object.GetType for calls inside this class
            /// that pass these two arguments only by their signature.
            /// </summary>
            protected IConditional GetType(ValveCatalogDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition_ = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));



                
                if (criteria.Type.Operator == PredicateOperator.IS_NULL 
					|| criteria.Type.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition_ = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							simpleTableReference.QueryEntity.GetAttribute(@"~attributeName5"), simpleTableReference), 
					criteria.Type.Operator);

					// This is the earliest we can return because the next statement is against QueryDataTypes.Enum
					// and we couldn't evaluate the '@qdt_n' correctly
					return condition_;
                }


				if (criteria.Type.Operator != PredicateOperator.BETWEEN
				    && criteria.Type.Operator != PredicateOperator.NOT_BETWEEN)
				{
                    // This looks like the syntax for a string constraint
                    
                    if (criteria.Type.IsCaseInsensitive)
                    {
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(
                                    ScalarFunctionType.UPPER, 
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        simpleTableReference.QueryEntity.GetAttribute(@"~attributeName5"), simpleTableReference)), 
                                criteria.Type.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        if (criteria.Type.SetConstraintValues != null)
                        {
                            // The copy keeps the caller's set as it was while the upper-cased
                            // values are bound.
                            var toupperstrs = new string[criteria.Type.SetConstraintValues.Count];
                            criteria.Type.SetConstraintValues.CopyTo(toupperstrs, 0);
                            for (int ix = 0; ix < toupperstrs.Length; ++ix)
                            {
                                toupperstrs[ix] = toupperstrs[ix].ToUpper();
                            }
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Type is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(toupperstrs)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    // Type is indexed case insensitively
                                    StarfishQueryFactory.CreateDataValue(criteria.Type.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        condition_ =
                            StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    simpleTableReference.QueryEntity.GetAttribute(@"~attributeName5"), simpleTableReference), 
                                criteria.Type.Operator,
                                StarfishQueryFactory.CreateParameterOperand(
                                    parameterBindings.Count,
                                    QueryDataTypes.NVARCHAR, @"false"));

                        if (criteria.Type.SetConstraintValues != null)
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue((string[])criteria.Type.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(
                                StarfishQueryFactory.CreateValueOperand(
                                    StarfishQueryFactory.CreateDataValue(criteria.Type.SingletonConstraintValue)));
                        }
                    }
                    
                    return condition_;
				}


                return condition_;
            }
#pragma warning restore

           /// <summary>
           /// The key is a single operand: the attribute ~attributeName7, mapped to ID above, on
           /// the root table reference.
           /// </summary>
           public override IOperand[] GetPrimaryKeyAttributes()
            {
                var valveCatalogData_Entity = Model.GetEntity(@"ValveCatalogData");
                
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(
                        valveCatalogData_Entity.GetAttribute(@"~attributeName7"),
                        GetSimpleTableReference("", valveCatalogData_Entity))                         
                };
            }

#pragma warning restore


            /// <summary>
            /// Goes through the criteria in a fixed order: Manufacturer, Type, Model,
            /// NominalDiameter, Position, then Coefficients. For each criterion that is set, it
            /// adds a condition when the criterion has an operator, and it adds an ordering on that
            /// criterion's attribute. Each builder numbers its parameter by the current binding
            /// count, so this order decides which index each value gets. Example: starting from an
            /// empty list with single-value equality criteria on Manufacturer and Type, their
            /// values get indices 0 and 1. xcriteria must be a
            /// ValveCatalogDataAccessor.QueryCriteria, or the cast throws.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                var _criteria_ = (ValveCatalogDataAccessor.QueryCriteria)xcriteria;
                var result_ = true;



                // A criterion that is set but has a null operator still adds its ordering, so
                // results can be sorted by an attribute without filtering on it.
                if (_criteria_.Manufacturer != null)
                {
                    if (_criteria_.Manufacturer.Operator != null)
                        AddIfNonNull(conditions, GetManufacturer(_criteria_, parameterBindings));
                        
                    var manufacturerTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));
                    // The criterion's Ordering and OrderRank are passed along with the
                    // Manufacturer attribute operand.
                    AddOrderingIfNotNone(
                      StarfishQueryFactory.CreateAttributeOperand(
                            manufacturerTableReference.QueryEntity.GetAttribute(@"~attributeName1"), manufacturerTableReference),
                        _criteria_.Manufacturer.Ordering, _criteria_.Manufacturer.OrderRank);
                }
                    
                if (_criteria_.Type != null)
                {
                    if (_criteria_.Type.Operator != null)
                        AddIfNonNull(conditions, GetType(_criteria_, parameterBindings));
                        
                    var typeTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));
                    AddOrderingIfNotNone(
                      StarfishQueryFactory.CreateAttributeOperand(
                            typeTableReference.QueryEntity.GetAttribute(@"~attributeName5"), typeTableReference),
                        _criteria_.Type.Ordering, _criteria_.Type.OrderRank);
                }
                    
                if (_criteria_.Model != null)
                {
                    if (_criteria_.Model.Operator != null)
                        AddIfNonNull(conditions, GetModel(_criteria_, parameterBindings));
                        
                    var modelTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));
                    AddOrderingIfNotNone(
                      StarfishQueryFactory.CreateAttributeOperand(
                            modelTableReference.QueryEntity.GetAttribute(@"~attributeName2"), modelTableReference),
                        _criteria_.Model.Ordering, _criteria_.Model.OrderRank);
                }
                    
                if (_criteria_.NominalDiameter != null)
                {
                    if (_criteria_.NominalDiameter.Operator != null)
                        AddIfNonNull(conditions, GetNominalDiameter(_criteria_, parameterBindings));
                        
                    var nominalDiameterTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));
                    AddOrderingIfNotNone(
                      StarfishQueryFactory.CreateAttributeOperand(
                            nominalDiameterTableReference.QueryEntity.GetAttribute(@"~attributeName3"), nominalDiameterTableReference),
                        _criteria_.NominalDiameter.Ordering, _criteria_.NominalDiameter.OrderRank);
                }
                    
                if (_criteria_.Position != null)
                {
                    if (_criteria_.Position.Operator != null)
                        AddIfNonNull(conditions, GetPosition(_criteria_, parameterBindings));
                        
                    var positionTableReference = GetSimpleTableReference("", Model.GetEntity("ValveCatalogData"));
                    AddOrderingIfNotNone(
                      StarfishQueryFactory.CreateAttributeOperand(
                            positionTableReference.QueryEntity.GetAttribute(@"~attributeName4"), positionTableReference),
                        _criteria_.Position.Ordering, _criteria_.Position.OrderRank);
                }
                    
                if (_criteria_.Coefficients != null)
                {
                    if (_criteria_.Coefficients.Operator != null)
                        AddIfNonNull(conditions, GetCoefficients(_criteria_, parameterBindings));
                        
                    // Coefficients cannot be sorted: any Ordering other than NONE throws
                    // NotSupportedException, after any Coefficients condition has been handled.
                    if (_criteria_.Coefficients.Ordering != Ordering.NONE)
                        throw new NotSupportedException();
                }
                    
                    
                // The base processor runs after the local criteria, so any bindings it adds come
                // after the ones added here, and its result becomes the return value.
                result_ = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the TableReferences entry under the empty key is set to a
                // newly created simple table reference for ValveCatalogData.
                TableReferences[""] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ValveCatalogData"), "");

                IEntityDefinition model_Entity = Model.GetEntity("ValveCatalogData");
                var table_0_ = GetSimpleTableReference("", model_Entity);
                
                return result_; 
            }       
            
#pragma warning restore
        }
#pragma warning restore
        #endregion
	}
	#endregion
}
