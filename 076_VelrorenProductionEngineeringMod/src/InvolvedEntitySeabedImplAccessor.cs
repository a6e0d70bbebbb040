/*
 * Maps involved-entity implementation objects onto the INVOLVED_ENTITY store entity and turns
 * typed query criteria into store query conditions. The nested QueryProcessor walks a criteria
 * object field by field. Each scalar field becomes a predicate on the INVRoot table reference plus
 * at most one appended parameter value. The Result and TaskExecution associations are compared by
 * the integer ID of the referenced object. The outer accessor tells its base class which
 * attributes back each property, builds impls from init values or from an existing root part, and
 * deletes through the impl before the base class, while an ImplRemoving handler wired in the
 * constructor lets the facade accessor cancel a removal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Instances can only be made through Create, because the constructor is private. Every
    /// instance subscribes its own removal handler as it is built, so no accessor of this type
    /// exists without the facade veto in place.
    /// </summary>
    [Description(@"<b>InvolvedEntitySeabedImplAccessor</b> is the implementation accessor for IImplInvolvedEntity mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class InvolvedEntitySeabedImplAccessor : ImplAccessor<IImplInvolvedEntity>
    {
        #region Static Fields

        /// <summary>
        /// Static, so a single data model type object is shared by every accessor of this class;
        /// DataModelType returns this same object on each call instead of building a new one.
        /// </summary>
        private static StringDataModelType  ms_DataModelType =
            new StringDataModelType(@"INVOLVED_ENTITY");

        #endregion


        #region Private Constructor & Factory Method


        /// <summary>
        /// Passes the data source, host and association service straight to the base class. Nothing
        /// is stored in this class itself, so later members reach them through the base class, as
        /// DataSource, Host and Cache.
        /// </summary>
        private InvolvedEntitySeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here, before any caller can use the instance, ensures every removal
            // raised by this accessor first consults the facade accessor through
            // HandleImplRemoving. Nothing in this class removes the subscription.
            ImplRemoving += HandleImplRemoving;
        }

        /// <summary>
        /// Factory that is the only way other code in the assembly can obtain an instance, since
        /// the constructor is private; it adds nothing beyond calling that constructor with the
        /// same three arguments.
        /// </summary>
        internal static InvolvedEntitySeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new InvolvedEntitySeabedImplAccessor(dataSource, host, associationService);
        }


        #endregion

        #region Internal Types

        /// <summary>
        /// Builds WHERE-clause conditions, parameter bindings and orderings for INVOLVED_ENTITY
        /// queries. Each Get method appends at most one value to parameterBindings and names its
        /// parameter by the list's Count taken just before that append, so the parameter operand
        /// index and the value's position in the list stay equal. All predicates refer to the table
        /// reference registered under the alias INVRoot.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : AbstractQueryProcessor
        {
            #region Static Fields

            /// <summary>
            /// Single-element array shared by every processor. GetConcreteSubtypeNames hands out
            /// this very instance rather than a copy, and the only type it names is the root type
            /// itself.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {@"INVOLVED_ENTITY"};

            #endregion

            /// <summary>
            /// The processor keeps no state of its own; the meta model goes to the base class,
            /// which exposes it to the methods below as Model.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            { }

            #region Public and Protected Methods

            /// <summary>
            /// Matches the entity name used with Model.GetEntity throughout the processor and the
            /// single entry of ms_ConcreteSubtypeNames.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return @"INVOLVED_ENTITY"; }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #endregion

            #region Private Methods
            /// <summary>
            /// Builds the predicate for the EntityId criterion on column INV_ENTITY_ID. IS_NULL and
            /// IS_NOT_NULL yield a unary predicate and bind no value. Any other operator except
            /// BETWEEN and NOT_BETWEEN yields a binary predicate whose right side is an NVARCHAR
            /// parameter, with either the set or the singleton value appended to parameterBindings.
            /// For BETWEEN and NOT_BETWEEN nothing is built and null is returned.
            /// </summary>
            protected IConditional GetEntityId(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                // The alias INVRoot is the same one MakeQueryFromCriteria assigns at its end, so
                // every predicate built here targets the one root table of the query.
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                // Null tests need no value, so the early return leaves parameterBindings untouched
                // and no parameter index is consumed.
                if ((criteria.EntityId.Operator == PredicateOperator.IS_NULL) || (criteria.EntityId.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.EntityId.Operator);
                    return retVal;
                }
                // BETWEEN and NOT_BETWEEN are excluded from this block; for them retVal keeps its
                // initial null and no binding is added.
                if ((criteria.EntityId.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.EntityId.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Case-insensitive matching upper-cases both sides: the column is wrapped in
                    // the UPPER scalar function and every bound value goes through ToUpper. For
                    // example, a criterion value of "abc" is bound as "ABC" and compared with
                    // UPPER(INV_ENTITY_ID).
                    if (criteria.EntityId.IsCaseInsensitive)
                    {
                        // The parameter index is read from parameterBindings.Count before the Add
                        // below runs. With two bindings already present, this predicate refers to
                        // parameter 2, which is exactly the position the new value takes, so
                        // creating the predicate after the Add would point one past it.
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new []
                                {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_ID"),
                                        involvedEntityStructuredTableRef)
                                }),
                            criteria.EntityId.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        // When a set of values is present it is bound as one array value; only
                        // when SetConstraintValues is null is the singleton value used.
                        if (criteria.EntityId.SetConstraintValues != null)
                        {
                            // Copying into a fresh array lets the values be upper-cased without
                            // writing anything back into the criterion's own collection.
                            var setCriteria = new string[criteria.EntityId.SetConstraintValues.Count];
                            criteria.EntityId.SetConstraintValues.CopyTo(setCriteria, 0);
                            for (int i = 0; i < setCriteria.Length; i++)
                            {
                                setCriteria[i] = setCriteria[i].ToUpper();  
                            }
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setCriteria)));
                        }
                        else
                        {
                            // ToUpper is called directly on the singleton value, so in the
                            // case-insensitive branch that value has to be non-null.
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EntityId.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: the raw column is compared with the parameter and
                        // values are bound exactly as given.
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_ID"),
                                involvedEntityStructuredTableRef),
                            criteria.EntityId.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        // The set is cast directly to string[], so this branch needs
                        // SetConstraintValues to actually be a string array; any other collection
                        // type makes the cast throw InvalidCastException.
                        if (criteria.EntityId.SetConstraintValues != null)
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.EntityId.SetConstraintValues)));
                        else
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EntityId.SingletonConstraintValue)));
                    }
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the EntityType criterion on column INV_ENTITY_TYPE,
            /// following the same rules as GetEntityId: unary null tests with no binding, an
            /// NVARCHAR parameter for other operators, optional upper-casing of column and values,
            /// and null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetEntityType(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.EntityType.Operator == PredicateOperator.IS_NULL) || (criteria.EntityType.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_TYPE"),
                            involvedEntityStructuredTableRef),
                        criteria.EntityType.Operator);
                    return retVal;
                }
                // As in GetEntityId, the two range operators skip this block and leave the result
                // null.
                if ((criteria.EntityType.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.EntityType.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Upper-casing both the column and the bound values makes "Tool" and "TOOL"
                    // match the same rows.
                    if (criteria.EntityType.IsCaseInsensitive)
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new []
                                {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_TYPE"),
                                        involvedEntityStructuredTableRef)
                                }),
                            criteria.EntityType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.EntityType.SetConstraintValues != null)
                        {
                            // A new array receives the values so the criterion's own collection
                            // keeps its original casing.
                            var setCriteria = new string[criteria.EntityType.SetConstraintValues.Count];
                            criteria.EntityType.SetConstraintValues.CopyTo(setCriteria, 0);
                            for (int i = 0; i < setCriteria.Length; i++)
                            {
                                setCriteria[i] = setCriteria[i].ToUpper();  
                            }
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setCriteria)));
                        }
                        else
                        {
                            // The singleton value must be non-null here because ToUpper is called
                            // on it.
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EntityType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_TYPE"),
                                involvedEntityStructuredTableRef),
                            criteria.EntityType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        // Requires SetConstraintValues to be a string array for the direct cast to
                        // succeed.
                        if (criteria.EntityType.SetConstraintValues != null)
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.EntityType.SetConstraintValues)));
                        else
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.EntityType.SingletonConstraintValue)));
                    }
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the Id criterion on column ID with an INTEGER parameter.
            /// There is no case-insensitive branch because the value is numeric. Set values are
            /// cast to int[] and bound as one value; a singleton is bound as it is. Null tests bind
            /// nothing, and BETWEEN or NOT_BETWEEN returns null.
            /// </summary>
            protected IConditional GetId(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.Id.Operator == PredicateOperator.IS_NULL) || (criteria.Id.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"ID"),
                            involvedEntityStructuredTableRef),
                        criteria.Id.Operator);
                    return retVal;
                }
                // Range operators are not handled here, so retVal stays null for them.
                if ((criteria.Id.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.Id.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index equals the current binding count; for example, if Id is
                    // the first field with an operator, it is parameter 0.
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"ID"),
                            involvedEntityStructuredTableRef),
                        criteria.Id.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    // The set must be an int array for this cast to succeed.
                    if (criteria.Id.SetConstraintValues != null)
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.Id.SetConstraintValues)));
                    else
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Id.SingletonConstraintValue)));
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the InsertDate criterion on column INSERT_TS with a DATE
            /// parameter. It follows GetId: no case handling, set values cast to DateTime[],
            /// singletons bound directly, null tests without a binding, and null returned for
            /// BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetInsertDate(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.InsertDate.Operator == PredicateOperator.IS_NULL) || (criteria.InsertDate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.InsertDate.Operator);
                    return retVal;
                }
                // Range comparisons on the date are not built by this method and produce a null
                // result.
                if ((criteria.InsertDate.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.InsertDate.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.InsertDate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE));
                    // The set must be a DateTime array for this cast to succeed.
                    if (criteria.InsertDate.SetConstraintValues != null)
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.InsertDate.SetConstraintValues)));
                    else
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertDate.SingletonConstraintValue)));
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the InsertUser criterion on column INSERT_USER_ID. It has
            /// the same shape as GetEntityId, including the option to upper-case both the column
            /// and the values.
            /// </summary>
            protected IConditional GetInsertUser(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.InsertUser.Operator == PredicateOperator.IS_NULL) || (criteria.InsertUser.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_USER_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.InsertUser.Operator);
                    return retVal;
                }
                if ((criteria.InsertUser.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.InsertUser.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // When case-insensitive, the column is wrapped in UPPER and every bound value
                    // is upper-cased to match.
                    if (criteria.InsertUser.IsCaseInsensitive)
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new []
                                {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_USER_ID"),
                                        involvedEntityStructuredTableRef)
                                }),
                            criteria.InsertUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.InsertUser.SetConstraintValues != null)
                        {
                            // A copy is made so that upper-casing does not alter the criterion's
                            // collection.
                            var setCriteria = new string[criteria.InsertUser.SetConstraintValues.Count];
                            criteria.InsertUser.SetConstraintValues.CopyTo(setCriteria, 0);
                            for (int i = 0; i < setCriteria.Length; i++)
                            {
                                setCriteria[i] = setCriteria[i].ToUpper();  
                            }
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setCriteria)));
                        }
                        else
                        {
                            // The singleton value must be non-null because ToUpper is applied to
                            // it.
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_USER_ID"),
                                involvedEntityStructuredTableRef),
                            criteria.InsertUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        // Requires the set to be a string array for the cast to succeed.
                        if (criteria.InsertUser.SetConstraintValues != null)
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.InsertUser.SetConstraintValues)));
                        else
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InsertUser.SingletonConstraintValue)));
                    }
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the Result association on column INV_ENTITY. Referenced
            /// objects are not compared directly: each one is converted to its ResultSeabedImpl,
            /// its root part is fetched with EntityCreateOption.Create, and that part's integer ID
            /// is bound as an INTEGER parameter. Only IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO,
            /// IN and NOT_IN are handled; any other operator yields null, which
            /// MakeQueryFromCriteria turns into a false result.
            /// </summary>
            protected IConditional GetResult(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition involvedEntityDef = Model.GetEntity(@"INVOLVED_ENTITY");
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", involvedEntityDef);
                IModel metaModel = Model;
                // Null tests take the attribute from the entity definition rather than from the
                // table reference's QueryEntity, and they add no binding.
                if (criteria.Result.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( // test for IS NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IS_NULL);
                }
                if (criteria.Result.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( // test for IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IS_NOT_NULL);
                }
                // EQUAL_TO uses only the singleton value. For example, a Result whose root part
                // has ID 42 gives INV_ENTITY = parameter n, with 42 appended at position n.
                if (criteria.Result.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    // The chain ToImpl, GetRootPart and GetInt turns the referenced object into
                    // the integer key stored in INV_ENTITY. The singleton is passed to ToImpl as
                    // it is, so EQUAL_TO needs a value to be supplied.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    return retVal;
                }
                // Mirrors EQUAL_TO with the NOT_EQUAL_TO operator and the same single integer
                // binding.
                if (criteria.Result.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    return retVal;
                }
                // IN accepts either a set or a singleton. With a set, each member's ID is
                // collected in order into one int array; three results with IDs 4, 9 and 12 bind
                // as [4, 9, 12] under a single parameter index.
                if (criteria.Result.Operator == PredicateOperator.IN)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    if (criteria.Result.SetConstraintValues != null)
                    {
                        int[] setCriteria = new int[criteria.Result.SetConstraintValues.Count];
                        // The loop reads members through the collection's indexer, so their order
                        // in SetConstraintValues is kept in the bound array.
                        for (int i = 0; i < criteria.Result.SetConstraintValues.Count; i++)
                        {
                            setCriteria[i] = ToImpl<ResultSeabedImpl>(criteria.Result.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt(@"ID");
                        }
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) setCriteria)));
                    }
                    else
                    {
                        // Without a set, IN falls back to binding the singleton's ID as a single
                        // integer value.
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    }
                    return retVal;
                }
                // NOT_IN mirrors IN, with the same set-or-singleton handling.
                if (criteria.Result.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"INV_ENTITY"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    if (criteria.Result.SetConstraintValues != null)
                    {
                        int[] setCriteria = new int[criteria.Result.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Result.SetConstraintValues.Count; i++)
                        {
                            setCriteria[i] = ToImpl<ResultSeabedImpl>(criteria.Result.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt(@"ID");
                        }
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) setCriteria)));
                    }
                    else
                    {
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ResultSeabedImpl>(criteria.Result.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    }
                    return retVal;
                }
                // Reached for any operator not listed above, including a null Operator, since none
                // of the comparisons match null.
                return null;
            }

            /// <summary>
            /// Builds the predicate for the TaskExecution association on column TSK_EXEC_ID,
            /// following the same rules as GetResult but converting referenced objects through
            /// TaskExecutionSeabedImpl to their integer ID. Unhandled operators, a null one
            /// included, return null.
            /// </summary>
            protected IConditional GetTaskExecution(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition involvedEntityDef = Model.GetEntity(@"INVOLVED_ENTITY");
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", involvedEntityDef);
                IModel metaModel = Model;
                if (criteria.TaskExecution.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( // test for IS NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IS_NULL);
                }
                if (criteria.TaskExecution.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( // test for IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IS_NOT_NULL);
                }
                // EQUAL_TO binds the ID of the single referenced task execution; its root part is
                // fetched with EntityCreateOption.Create before GetInt reads the ID.
                if (criteria.TaskExecution.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    return retVal;
                }
                if (criteria.TaskExecution.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    return retVal;
                }
                // With a set, the IDs are gathered in collection order into one int array bound
                // under a single parameter index; without one, the singleton's ID is bound.
                if (criteria.TaskExecution.Operator == PredicateOperator.IN)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    if (criteria.TaskExecution.SetConstraintValues != null)
                    {
                        int[] setCriteria = new int[criteria.TaskExecution.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.TaskExecution.SetConstraintValues.Count; i++)
                        {
                            setCriteria[i] = ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt(@"ID");
                        }
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) setCriteria)));
                    }
                    else
                    {
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    }
                    return retVal;
                }
                // NOT_IN has the same set-or-singleton handling as IN.
                if (criteria.TaskExecution.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityDef.GetAttribute(@"TSK_EXEC_ID"),
                            involvedEntityStructuredTableRef),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    if (criteria.TaskExecution.SetConstraintValues != null)
                    {
                        int[] setCriteria = new int[criteria.TaskExecution.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.TaskExecution.SetConstraintValues.Count; i++)
                        {
                            setCriteria[i] = ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Create).GetInt(@"ID");
                        }
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[]) setCriteria)));
                    }
                    else
                    {
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TaskExecutionSeabedImpl>(criteria.TaskExecution.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt(@"ID"))));
                    }
                    return retVal;
                }
                // Any other operator, or none at all, produces no condition and therefore a false
                // result from MakeQueryFromCriteria.
                return null;
            }

            /// <summary>
            /// Builds the predicate for the UpdateDate criterion on column UPDATE_TS with a DATE
            /// parameter, in the same way as GetInsertDate; set values must be a DateTime array.
            /// </summary>
            protected IConditional GetUpdateDate(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.UpdateDate.Operator == PredicateOperator.IS_NULL) || (criteria.UpdateDate.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.UpdateDate.Operator);
                    return retVal;
                }
                // BETWEEN and NOT_BETWEEN bypass this block and return null.
                if ((criteria.UpdateDate.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UpdateDate.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    retVal = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.UpdateDate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE));
                    if (criteria.UpdateDate.SetConstraintValues != null)
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[])criteria.UpdateDate.SetConstraintValues)));
                    else
                        parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                            StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateDate.SingletonConstraintValue)));
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Builds the predicate for the UpdateUser criterion on column UPDATE_USER_ID, with the
            /// same case-insensitive option and binding rules as GetInsertUser.
            /// </summary>
            protected IConditional GetUpdateUser(InvolvedEntityAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional retVal = null;
                ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                if ((criteria.UpdateUser.Operator == PredicateOperator.IS_NULL) || (criteria.UpdateUser.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    retVal = StarfishQueryFactory.CreatePredicate( // tests attribute IS NULL or IS NOT NULL
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_USER_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.UpdateUser.Operator);
                    return retVal;
                }
                if ((criteria.UpdateUser.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UpdateUser.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Upper-casing both sides makes the comparison ignore letter case.
                    if (criteria.UpdateUser.IsCaseInsensitive)
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new []
                                {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_USER_ID"),
                                        involvedEntityStructuredTableRef)
                                }),
                            criteria.UpdateUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                        {
                            // Values are copied first so the criterion's own collection is left
                            // unchanged.
                            var setCriteria = new string[criteria.UpdateUser.SetConstraintValues.Count];
                            criteria.UpdateUser.SetConstraintValues.CopyTo(setCriteria, 0);
                            for (int i = 0; i < setCriteria.Length; i++)
                            {
                                setCriteria[i] = setCriteria[i].ToUpper();  
                            }
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setCriteria)));
                        }
                        else
                        {
                            // The singleton value must be non-null here because ToUpper is called
                            // on it.
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        retVal = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_USER_ID"),
                                involvedEntityStructuredTableRef),
                            criteria.UpdateUser.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.UpdateUser.SetConstraintValues != null)
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.UpdateUser.SetConstraintValues)));
                        else
                            parameterBindings.Add( // creates a value operand (parameter value in the SQL where clause)
                                StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UpdateUser.SingletonConstraintValue)));
                    }
                    return retVal;
                }
                return retVal;
            }

            /// <summary>
            /// Returns exactly one operand, the ID column on the INVRoot table reference, as the
            /// key attribute list for this entity.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition involvedEntityDef = Model.GetEntity(@"INVOLVED_ENTITY");
                return new[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(// map the attribute (column) to the parameter
                        involvedEntityDef.GetAttribute(@"ID"),
                        GetSimpleTableReference(@"INVRoot", involvedEntityDef))
                };
            }

            /// <summary>
            /// Casts the generic criteria to InvolvedEntityAccessor.QueryCriteria; any other
            /// criteria type throws InvalidCastException. It then visits the fields in a fixed
            /// order: Id, InsertUser, InsertDate, UpdateUser, UpdateDate, EntityType, EntityId,
            /// Result, TaskExecution. Conditions and parameter values are appended in that order,
            /// so parameter positions follow it too. The result is false only when an association
            /// criterion yields no condition.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                InvolvedEntityAccessor.QueryCriteria criteria = (InvolvedEntityAccessor.QueryCriteria) xcriteria;
                // Nothing below assigns this variable again, so when the method reaches its last
                // line it returns true.
                bool hasGoodRefs = true;
                // A null field means the caller placed neither a filter nor an ordering on it.
                if (criteria.Id != null)
                {
                    // A field can request ordering without a filter: when Operator is null the
                    // predicate is skipped, but ordering is still passed on below.
                    if (criteria.Id.Operator != null)
                    {
                        AddIfNonNull(conditions, GetId(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    // Ordering is handed over whenever the field is present; its Ordering and
                    // OrderRank values go to AddOrderingIfNotNone together with the ID column
                    // operand.
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"ID"),
                            involvedEntityStructuredTableRef),
                        criteria.Id.Ordering, criteria.Id.OrderRank);
                }
                // Same pattern for InsertUser: an optional filter built by GetInsertUser, then
                // ordering on INSERT_USER_ID.
                if (criteria.InsertUser != null)
                {
                    if (criteria.InsertUser.Operator != null)
                    {
                        AddIfNonNull(conditions, GetInsertUser(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_USER_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.InsertUser.Ordering, criteria.InsertUser.OrderRank);
                }
                // Same pattern for InsertDate, ordering on INSERT_TS.
                if (criteria.InsertDate != null)
                {
                    if (criteria.InsertDate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetInsertDate(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INSERT_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.InsertDate.Ordering, criteria.InsertDate.OrderRank);
                }
                // Same pattern for UpdateUser, ordering on UPDATE_USER_ID; each block fetches the
                // INVRoot reference again by its alias.
                if (criteria.UpdateUser != null)
                {
                    if (criteria.UpdateUser.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUpdateUser(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_USER_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.UpdateUser.Ordering, criteria.UpdateUser.OrderRank);
                }
                // Same pattern for UpdateDate, ordering on UPDATE_TS.
                if (criteria.UpdateDate != null)
                {
                    if (criteria.UpdateDate.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUpdateDate(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"UPDATE_TS"),
                            involvedEntityStructuredTableRef),
                        criteria.UpdateDate.Ordering, criteria.UpdateDate.OrderRank);
                }
                // Same pattern for EntityType, ordering on INV_ENTITY_TYPE.
                if (criteria.EntityType != null)
                {
                    if (criteria.EntityType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEntityType(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_TYPE"),
                            involvedEntityStructuredTableRef),
                        criteria.EntityType.Ordering, criteria.EntityType.OrderRank);
                }
                // EntityId is the last scalar field visited, so its parameter, if any, comes after
                // those of the fields above.
                if (criteria.EntityId != null)
                {
                    if (criteria.EntityId.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEntityId(criteria, parameterBindings));
                    }
                    ISimpleTableReference involvedEntityStructuredTableRef = GetSimpleTableReference(@"INVRoot", Model.GetEntity(@"INVOLVED_ENTITY"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            involvedEntityStructuredTableRef.QueryEntity.GetAttribute(@"INV_ENTITY_ID"),
                            involvedEntityStructuredTableRef),
                        criteria.EntityId.Ordering, criteria.EntityId.OrderRank);
                }
                // Associations are handled differently from scalar fields. The operator is not
                // checked first, and a null condition returns false at once, leaving whatever
                // conditions and bindings were already appended in the caller's lists.
                if (criteria.Result != null)
                {
                    IConditional cond = GetResult(criteria, parameterBindings);
                    if (cond != null)
                    {
                        AddIfNonNull(conditions, cond);
                    }
                    else
                    {
                        return false;
                    }
                    // This check runs after the condition has been appended, so a criterion with
                    // ordering set throws NotSupportedException while its condition is already in
                    // conditions.
                    if (criteria.Result.Ordering != Ordering.dontcare)
                    {
                        throw new NotSupportedException("Ordering on an association is not supported.");
                    }
                }
                // TaskExecution follows the Result rules: a missing condition returns false, and
                // any ordering other than dontcare throws.
                if (criteria.TaskExecution != null)
                {
                    IConditional cond = GetTaskExecution(criteria, parameterBindings);
                    if (cond != null)
                    {
                        AddIfNonNull(conditions, cond);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.TaskExecution.Ordering != Ordering.dontcare)
                    {
                        throw new NotSupportedException("Ordering on an association is not supported.");
                    }
                }
                // make sure that final table reference for INVOLVED_ENTITY always exists
                TableReferences["INVRoot"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"INVOLVED_ENTITY"), @"INVRoot");
                IEntityDefinition involvedEntityDef = Model.GetEntity(@"INVOLVED_ENTITY");
                ISimpleTableReference rootTableRef = GetSimpleTableReference(@"INVRoot", involvedEntityDef);
                // Always true at this point, because hasGoodRefs is never changed after it is
                // initialised.
                return hasGoodRefs;
            }
            #endregion
        }


        #endregion

        #region ImplAccessor<...> Overrides

        /// <summary>
        /// Returns the static instance shared by all accessors of this class.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }

        #endregion


        #region Protected Method Overrides

        /// <summary>
        /// This method provides the logic for deciding which attributes need to be loaded for a given property name.
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="partName">name of the part to be loaded</param>
        /// <param name="attributeNames">list of attributes that should be loaded for the specified part for the specified property.</param>
        /// <returns>true if the part and attribute names for property were determined.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // The comparisons are ordinal and case-sensitive, so "id" does not match. Every
            // recognised property lives on the root part, signalled by a null partName, and loads
            // exactly one attribute.
            if (@"ID" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "ID" };
                return true;
            }
            // INSERT_USER is one of the two properties whose attribute name differs from the
            // property name; it loads INSERT_USER_ID.
            if (@"INSERT_USER" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "INSERT_USER_ID" };
                return true;
            }
            if (@"INSERT_TS" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "INSERT_TS" };
                return true;
            }
            // UPDATE_USER, like INSERT_USER, maps to an attribute with an _ID suffix,
            // UPDATE_USER_ID.
            if (@"UPDATE_USER" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "UPDATE_USER_ID" };
                return true;
            }
            if (@"UPDATE_TS" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "UPDATE_TS" };
                return true;
            }
            if (@"INV_ENTITY_TYPE" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "INV_ENTITY_TYPE" };
                return true;
            }
            if (@"INV_ENTITY_ID" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "INV_ENTITY_ID" };
                return true;
            }
            // INV_ENTITY and TSK_EXEC_ID are the columns that GetResult and GetTaskExecution
            // compare against.
            if (@"INV_ENTITY" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "INV_ENTITY" };
                return true;
            }
            if (@"TSK_EXEC_ID" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "TSK_EXEC_ID" };
                return true;
            }
            // TSK_EXEC_ENTITY loads an attribute of the same name on the root part.
            if (@"TSK_EXEC_ENTITY" == propertyName) 
            {
                partName = null;
                attributeNames = new[] { "TSK_EXEC_ENTITY" };
                return true;
            }
            // An unknown property gets an empty string as part name rather than null, plus an
            // empty mutable list, and the false result tells the caller nothing was determined.
            partName = string.Empty;
            attributeNames = new List<string>();
            return false;
        }

        /// <summary>
        /// This method provides the framework for generating the proper subqueries for the part tables based on the part name passed in
        /// </summary>
        /// <param name="partName">The name of the part to be loaded and queried</param>
        /// <param name="metaModel">The meta data model used for generating the subqueries properly</param>
        /// <param name="queryFactory">The query factory for creating the subqueries</param>
        /// <param name="getSimpleTableReference">The table reference for the specified part</param>
        /// <param name="tableReferences">a collection of table references used for the join clauses</param>
        /// <param name="parameterBindings">a collection of parameter bindings used to set table attributes</param>
        /// <param name="conditions">a collection of conditions used to execute for the specified part</param>
        /// <param name="joins">a collection of the joins used to build the part</param>
        /// <param name="otherAttributes">additional attributes used for other parts</param>
        /// <returns>an array of strings representing the part conditions and parameters</returns>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            // Every property mapped above has a null part name. This method returns an empty array
            // for any part name, empty or not, and touches none of the lists passed in.
            IEntityDefinition involvedEntityDef = metaModel.GetEntity(@"INVOLVED_ENTITY");
            ISimpleTableReference involvedEntityStructuredTableRef = getSimpleTableReference(@"INVRoot", involvedEntityDef);
            if (String.IsNullOrEmpty(partName))
            {
                return new string[0];
            }
            return new string[0];
        }

        /// <summary>
        /// Builds a new impl from init value pairs. Unlike the root-part overload, this path
        /// neither registers the impl in ImplCache nor asks the host for a facade.
        /// </summary>
        protected override IImplInvolvedEntity MakeNewImpl(object[] initValuePairs)
        {
            return new InvolvedEntitySeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root part, which has to be a DataObject or the cast throws
        /// InvalidCastException. The impl is registered in ImplCache before ToFacade is called, and
        /// the facade returned by ToFacade is not kept here.
        /// </summary>
        protected override IImplInvolvedEntity MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplInvolvedEntity retVal = new InvolvedEntitySeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(retVal);
            Host.Admin.ToFacade<InvolvedEntity>(retVal);
            return retVal;
        }

        /// <summary>
        /// Each call creates a new processor bound to the given meta model, so no criteria state is
        /// carried from one query to the next through this method.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }


        /// <summary>
        /// The short-circuit &amp;&amp; sets the order: an impl that is not good is rejected
        /// without deleting anything, the Seabed-level Delete runs next, and base.DeleteImpl runs
        /// only if Delete returns true. The cast requires impl to be an InvolvedEntitySeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplInvolvedEntity impl)
        {
            return (impl.IsGood && ((InvolvedEntitySeabedImpl)impl).Delete() && base.DeleteImpl(impl));
        }
        #endregion

        # region - OnImplRemoving events entry point for ImplRemoving event handler.
        /// <summary>
        /// Gives the facade layer a veto over removal. The impl's facade is looked up, and if one
        /// exists and its accessor's OnFacadeDeleting returns false, the event is cancelled. When
        /// there is no facade, removal goes ahead uncancelled.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplInvolvedEntity> e)
        {
            InvolvedEntity facade = Host.Admin.ToFacade<InvolvedEntity>(e.Impl);
            // This cast runs even when facade is null, and needs the accessor returned for the
            // impl to be an Accessor<InvolvedEntity, IImplInvolvedEntity>.
            var accessor = (Accessor<InvolvedEntity,IImplInvolvedEntity>)( Host.Admin.GetFacadeAccessor(e.Impl));
            
            if ((facade != null) && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Lets other code in the assembly reach the base class's protected OnImplRemoving for an
        /// impl; the base result is returned unchanged.
        /// </summary>
        internal bool OnImplRemoving(IImplInvolvedEntity impl)
        {
            return base.OnImplRemoving(impl);
        }

        # endregion
    }
}
