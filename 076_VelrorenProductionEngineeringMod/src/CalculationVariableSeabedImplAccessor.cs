/*
 * Maps CalculationVariable implementation objects onto the Seabed data source. It creates impls
 * from a root data object or from init value pairs, and maps facade property names to stored
 * attribute names. It also hooks removal so facade-level deletion handlers can cancel it, and
 * supplies a nested query processor that turns criteria into predicates, parameter bindings and
 * ordering on table alias "t1184". The explicit interface members let the same instance act as
 * accessor for IImplBaseVariable and IImplModelItem by forwarding to the typed methods. Instances
 * come only from Create, and the removal handler is attached during construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The description names the interface served and the data store backing it; the class is
    /// excluded from coverage measurement, and so is its nested query processor.
    /// </summary>
    [Description("<b>CalculationVariableSeabedImplAccessor</b> is the "
               + "implementation accessor for IImplCalculationVariable "
               + "mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
    public class CalculationVariableSeabedImplAccessor
        : ImplAccessor<IImplCalculationVariable>,
          IAbstractEntityImplAccessor<IImplBaseVariable>,
          IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so Create is the only way in; it hands all three
        /// dependencies to the base accessor before subscribing to removal.
        /// </summary>
        private CalculationVariableSeabedImplAccessor(OdtDataSource dataSource,
                                                      IDomainObjectHost host,
                                                      IDomainObjectAssociationService<AbstractDOGObject>
                                                          associationService)
            : base(dataSource, host, associationService)
        {
            // Attaching the handler here means each instance has it from the moment it exists, so
            // every ImplRemoving event this accessor raises passes through ImplRemovingCallback,
            // where a facade can cancel the removal.
            ImplRemoving +=
                ImplRemovingCallback;
        }

        /// <summary>
        /// The model type comes from one static instance built from the qualified entity name, so
        /// every accessor of this class reports the same object.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Lets other code in the assembly trigger the protected OnImplRemoving path and get back
        /// its result; that path includes the facade check in ImplRemovingCallback.
        /// </summary>
        internal bool PerformImplRemoving(IImplCalculationVariable impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory used instead of the private constructor; each call builds a new accessor with
        /// its own removal subscription.
        /// </summary>
        internal static CalculationVariableSeabedImplAccessor Create(OdtDataSource dataSource,
                                                                         IDomainObjectHost host,
                                                                         IDomainObjectAssociationService<
                                                                             AbstractDOGObject>
                                                                             associationService)
        {
            return new CalculationVariableSeabedImplAccessor(dataSource,
                                                         host,
                                                         associationService);
        }

        /// <inherit-doc />
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            // The typed GetImpl returns IImplCalculationVariable, which is handed back as the
            // wider IImplModelItem, so a lookup through the model-item accessor reaches the same
            // store and cache.
            return GetImpl(id);
        }

        /// <inherit-doc />
        IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.GetImpl(DurableId id)
        {
            // Same forwarding as the IImplModelItem version: the base-variable accessor view
            // shares this accessor's lookup instead of keeping its own.
            return GetImpl(id);
        }

        /// <summary>
        /// Resolves a facade property name to a part and the attribute list that backs it. Every
        /// name handled here yields a null part and a single attribute, and returns true. Names are
        /// compared with ==, so matching is exact and case-sensitive: "Value" does not match
        /// "value" and goes to the base class. For example, "maxValue" gives partName null and
        /// attributeNames ["maxValue"].
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("value" == propertyName)
            {
                // For the properties in this method partName is always null; only the attribute
                // list differs between branches.
                partName = null;
                attributeNames = new[] { "value" };
                return true;
            }
            if ("maxValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "maxValue" };
                return true;
            }
            if ("isDirectProportionality" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "isDirectProportionality" };
                return true;
            }
            if ("isEnabled" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "isEnabled" };
                return true;
            }
            if ("minValue" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "minValue" };
                return true;
            }
            if ("module" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "module" };
                return true;
            }
            if ("invisible" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "invisible" };
                return true;
            }
            if ("staticSpecific" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "staticSpecific" };
                return true;
            }
            if ("attName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "attName" };
                return true;
            }
            if ("attNumVal" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "attNumVal" };
                return true;
            }
            if ("attStringVal" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "attStringVal" };
                return true;
            }
            // Id, Uuid, PersistentId and ContextKey are mapped here by the same one-to-one rule as
            // the domain attributes, instead of being left to the base implementation.
            if ("Id" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Id" };
                return true;
            }
            // DisplayName is the only alias in the table. It resolves to the stored "attName"
            // attribute, so reading or filtering by DisplayName uses the same column as "attName"
            // itself.
            if ("DisplayName" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "attName" };
                return true;
            }
            if ("uom" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "uom" };
                return true;
            }
            if ("tag" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "tag" };
                return true;
            }
            if ("attType" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "attType" };
                return true;
            }
            if ("ContextKey" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "ContextKey" };
                return true;
            }
            if ("pathKey" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "pathKey" };
                return true;
            }
            if ("Uuid" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "Uuid" };
                return true;
            }
            if ("PersistentId" == propertyName)
            {
                partName = null;
                attributeNames = new[] { "PersistentId" };
                return true;
            }

            // Any name not listed above, including null, is passed to the base class, which
            // decides the out values and the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Supplies the extra conditions and parameters for a named part. Here the t1184 table
        /// reference is resolved through the supplied callback, and an empty array is returned
        /// whatever partName is. None of the conditions, joins, parameterBindings or
        /// otherAttributes lists is touched.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
                                            string partName, 
                                            IModel metaModel, 
                                            IStructuredQueryFactory queryFactory, 
                                            GetSimpleTableReference getSimpleTableReference, 
                                            IDictionary<String, ISimpleTableReference> tableReferences,
                                            IList<IValueOperand> parameterBindings, 
                                            IList<IConditional> conditions, 
                                            IList<IJoinedTableReference> joins, 
                                            IList<String> otherAttributes) 
        {
            // The entity is looked up by its fully qualified model name, the same string used for
            // the data model type and the query root.
            IEntityDefinition definition = metaModel.GetEntity("com.velroren.model::CalculationVariable");

            // Define the table reference for the model (1184).
            ISimpleTableReference r1184 = getSimpleTableReference("t1184", definition);

            // String.IsNullOrEmpty already covers null, so both null and "" take this branch; a
            // non-empty part name falls through to the same empty result.
            if ((partName == null) || String.IsNullOrEmpty(partName))
            {
                return new string[0];
            }
            return new string[0];
        }


        #region IAbstractEntityImplAccessor<IImplBaseVariable> Members

        /// <summary>
        /// Forwards to the typed HasImpl, so existence checks through the base-variable view and
        /// the typed accessor agree.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplBaseVariable>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Same forwarding for the model-item view of this accessor.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        /// <summary>
        /// Runs when an impl is about to be removed. It finds the facade for the impl and the
        /// facade accessor, and lets that accessor decide through OnFacadeDeleting. The accessor is
        /// fetched and cast to the CalculationVariable accessor type before the facade null check,
        /// so a different accessor type raises InvalidCastException even when there is no facade.
        /// </summary>
        private void ImplRemovingCallback(object sender, ImplDeletingEventArgs<IImplCalculationVariable> args)
        {
            CalculationVariable facadeObj =
                Host.Admin.ToFacade<CalculationVariable>(args.Impl);

            Accessor<CalculationVariable, IImplCalculationVariable> facadeAccessor =
                (Accessor<CalculationVariable, IImplCalculationVariable>)Host.Admin.GetFacadeAccessor(args.Impl);

            // With no facade object for this impl, nothing is asked and the removal goes ahead
            // uncancelled.
            if (facadeObj != null)
            {
                // A false answer from the facade accessor marks the event cancelled, which is how
                // a facade-level deletion handler vetoes removal of the underlying impl.
                if (!facadeAccessor.OnFacadeDeleting(facadeObj))
                {
                    args.SetCancelled();
                }
            }
        }

        #region IAbstractEntityImplAccessor<IImplBaseVariable> Members

        /// <summary>
        /// Forwards creation from a root part to the typed overload, so impls made through the
        /// base-variable view are also registered and given a facade.
        /// </summary>
        IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// This overload builds the impl from init value pairs only. Unlike the root-part overload
        /// below, it neither registers the result in ImplCache nor creates its facade here.
        /// </summary>
        protected override IImplCalculationVariable MakeNewImpl(Object[] initValuePairs)
        {
            return new CalculationVariableSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Model-item view of root-part creation; it returns the same registered impl as the typed
        /// overload.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// Builds an impl around an existing root data object. rootPart is cast to DataObject, so
        /// any other IDictionaryObjectEx implementation raises InvalidCastException before anything
        /// is registered.
        /// </summary>
        protected override IImplCalculationVariable MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplCalculationVariable result = new CalculationVariableSeabedImpl(Cache, 
                                                            this, 
                                                            DataSource, 
                                                            (DataObject)rootPart);
            // Registration happens before the facade is requested, so the impl is in the cache by
            // the time ToFacade runs.
            ImplCache.Register(result);
            // The facade returned here is discarded; the call is made so the impl has its facade
            // before the caller receives it.
            Host.Admin.ToFacade<CalculationVariable>(result);
            return result;
        }

        /// <summary>
        /// Each call returns a new QueryProcessor bound to the given meta model; no processor is
        /// cached on the accessor.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #region Query
		/// <summary>
		/// Extends the base-variable query processor with filters and ordering for this entity's
		/// own attributes, all resolved against table alias "t1184".
		/// </summary>
		[ExcludeFromCodeCoverage]
        internal class QueryProcessor : BaseVariableSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Queries built by this processor are rooted at the CalculationVariable entity, by the
            /// same qualified name used throughout the accessor.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    return "com.velroren.model::CalculationVariable";
                }
            }

            /// <summary>
            /// The concrete subtype list holds only CalculationVariable itself, so queries match
            /// this type alone.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }


            /// <summary>
            /// Builds the condition for the boolean isDirectProportionality attribute. IS_NULL and
            /// IS_NOT_NULL produce a unary predicate and add no parameter. Any other operator
            /// except BETWEEN and NOT_BETWEEN produces a binary predicate against an INTEGER
            /// parameter and adds exactly one binding. BETWEEN and NOT_BETWEEN fall through and
            /// return null, which the caller passes to AddIfNonNull.
            /// </summary>
            protected IConditional GetIsDirectProportionality(
                                           CalculationVariableAccessor.QueryCriteria criteria,
                                           IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference r1184 =
                    GetSimpleTableReference("t1184", Model.GetEntity("com.velroren.model::CalculationVariable"));


                // Null tests compare the column with nothing, so no parameter operand is made and
                // parameterBindings keeps its size.
                if (
                    (criteria.IsDirectProportionality.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.IsDirectProportionality.Operator == PredicateOperator.IS_NOT_NULL)
                   )
                {
                    result =
                    StarfishQueryFactory.CreatePredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("isDirectProportionality"),
                                               r1184),
                                           criteria.IsDirectProportionality.Operator);


                    return result;
                }

                // Any operator reaching this test is neither a null test nor a range; BETWEEN and
                // NOT_BETWEEN skip to the final null return.
                if (
                    (criteria.IsDirectProportionality.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.IsDirectProportionality.Operator != PredicateOperator.NOT_BETWEEN)
                   )
                {
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added below, so the index points at the binding about to be added. For
                    // example, with two bindings already present the operand gets index 2, and the
                    // value added next lands at position 2.
                    result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("isDirectProportionality"),
                                               r1184),
                                           criteria.IsDirectProportionality.Operator,
                                           StarfishQueryFactory.CreateParameterOperand(
                                               parameterBindings.Count,
                                               QueryDataTypes.INTEGER,
                                                "isDirectProportionality"
                                               ));

                    // A set of values, for example for an IN-style operator, becomes one array
                    // binding; otherwise the single constraint value becomes one scalar binding.
                    // Either way exactly one binding is added, keeping the index above valid.
                    if (criteria.IsDirectProportionality.SetConstraintValues !=
                        null)
                    {

                        int[] parameterValArray =
                            new int[criteria.IsDirectProportionality
                                              .SetConstraintValues.Count];
                        // The set is cast to List<bool>, so any other collection type raises
                        // InvalidCastException here.
                        List<System.Boolean>
                            listOfVals =
                            (List<System.Boolean>)
                                criteria.IsDirectProportionality.SetConstraintValues;

                        // Each boolean is converted with ConvertToInt32Internal, matching the
                        // INTEGER type declared on the parameter operand; a set of n booleans
                        // yields an int array of length n.
                        for (int parameterValIndex = 0;
                             parameterValIndex <
                             criteria.IsDirectProportionality
                                .SetConstraintValues.Count;
                             parameterValIndex++)
                        {
                            parameterValArray[parameterValIndex] =
                                CalculationVariableSeabedImpl
                                    .ConvertToInt32Internal(listOfVals[parameterValIndex]);
                        }

                        parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(parameterValArray)));
                    }
                    else
                    {
                        // The scalar case uses the same conversion, so single and set values of
                        // this attribute are bound with the same integer encoding.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                            CalculationVariableSeabedImpl
                                .ConvertToInt32Internal(
                                criteria.IsDirectProportionality
                                        .SingletonConstraintValue))));
                    };



                    return result;
                }

                return result;
            }

            /// <summary>
            /// Builds the isEnabled condition with the same three-way rule as
            /// isDirectProportionality: a null test gives a unary predicate, a non-range operator
            /// gives an INTEGER parameter with one binding, and BETWEEN or NOT_BETWEEN give null.
            /// </summary>
            protected IConditional GetIsEnabled(
                                           CalculationVariableAccessor.QueryCriteria criteria,
                                           IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference r1184 =
                    GetSimpleTableReference("t1184", Model.GetEntity("com.velroren.model::CalculationVariable"));


                if (
                    (criteria.IsEnabled.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.IsEnabled.Operator == PredicateOperator.IS_NOT_NULL)
                   )
                {
                    result =
                    StarfishQueryFactory.CreatePredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("isEnabled"),
                                               r1184),
                                           criteria.IsEnabled.Operator);


                    return result;
                }

                if (
                    (criteria.IsEnabled.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.IsEnabled.Operator != PredicateOperator.NOT_BETWEEN)
                   )
                {
                    result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("isEnabled"),
                                               r1184),
                                           criteria.IsEnabled.Operator,
                                           StarfishQueryFactory.CreateParameterOperand(
                                               parameterBindings.Count,
                                               QueryDataTypes.INTEGER,
                                                "isEnabled"
                                               ));

                    // As above, exactly one binding is added in either branch, at the index
                    // reserved from parameterBindings.Count.
                    if (criteria.IsEnabled.SetConstraintValues !=
                        null)
                    {

                        int[] parameterValArray =
                            new int[criteria.IsEnabled
                                              .SetConstraintValues.Count];
                        // The set must be a List<bool>; each element goes through
                        // ConvertToInt32Internal before binding.
                        List<System.Boolean>
                            listOfVals =
                            (List<System.Boolean>)
                                criteria.IsEnabled.SetConstraintValues;

                        for (int parameterValIndex = 0;
                             parameterValIndex <
                             criteria.IsEnabled
                                .SetConstraintValues.Count;
                             parameterValIndex++)
                        {
                            parameterValArray[parameterValIndex] =
                                CalculationVariableSeabedImpl
                                    .ConvertToInt32Internal(listOfVals[parameterValIndex]);
                        }

                        parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(parameterValArray)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                            CalculationVariableSeabedImpl
                                .ConvertToInt32Internal(
                                criteria.IsEnabled
                                        .SingletonConstraintValue))));
                    };



                    return result;
                }

                return result;
            }

            /// <summary>
            /// Builds the maxValue condition. The parameter is typed DOUBLE, and values are bound
            /// without conversion. As with the other attributes, BETWEEN and NOT_BETWEEN give a
            /// null result and add no binding.
            /// </summary>
            protected IConditional GetMaxValue(
                                           CalculationVariableAccessor.QueryCriteria criteria,
                                           IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference r1184 =
                    GetSimpleTableReference("t1184", Model.GetEntity("com.velroren.model::CalculationVariable"));


                if (
                    (criteria.MaxValue.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.MaxValue.Operator == PredicateOperator.IS_NOT_NULL)
                   )
                {
                    result =
                    StarfishQueryFactory.CreatePredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("maxValue"),
                                               r1184),
                                           criteria.MaxValue.Operator);


                    return result;
                }

                if (
                    (criteria.MaxValue.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.MaxValue.Operator != PredicateOperator.NOT_BETWEEN)
                   )
                {
                    result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("maxValue"),
                                               r1184),
                                           criteria.MaxValue.Operator,
                                           StarfishQueryFactory.CreateParameterOperand(
                                               parameterBindings.Count,
                                               QueryDataTypes.DOUBLE,
                                                "maxValue"
                                               ));

                    // The set values are cast directly to double[], so the criterion must hold a
                    // double array for this cast to succeed; any other type raises
                    // InvalidCastException.
                    if (criteria.MaxValue.SetConstraintValues !=
                        null)
                    {

                        parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.MaxValue.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                criteria.MaxValue
                                        .SingletonConstraintValue)));
                    };



                    return result;
                }

                return result;
            }

            /// <summary>
            /// Builds the minValue condition with the same DOUBLE rules as maxValue: a null test
            /// needs no parameter, a non-range operator gives one binding, and a range gives null.
            /// </summary>
            protected IConditional GetMinValue(
                                           CalculationVariableAccessor.QueryCriteria criteria,
                                           IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference r1184 =
                    GetSimpleTableReference("t1184", Model.GetEntity("com.velroren.model::CalculationVariable"));


                if (
                    (criteria.MinValue.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.MinValue.Operator == PredicateOperator.IS_NOT_NULL)
                   )
                {
                    result =
                    StarfishQueryFactory.CreatePredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("minValue"),
                                               r1184),
                                           criteria.MinValue.Operator);


                    return result;
                }

                if (
                    (criteria.MinValue.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.MinValue.Operator != PredicateOperator.NOT_BETWEEN)
                   )
                {
                    result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("minValue"),
                                               r1184),
                                           criteria.MinValue.Operator,
                                           StarfishQueryFactory.CreateParameterOperand(
                                               parameterBindings.Count,
                                               QueryDataTypes.DOUBLE,
                                                "minValue"
                                               ));

                    // One binding is added whether a set or a single value is given; the set is
                    // cast to double[].
                    if (criteria.MinValue.SetConstraintValues !=
                        null)
                    {

                        parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.MinValue.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                criteria.MinValue
                                        .SingletonConstraintValue)));
                    };



                    return result;
                }

                return result;
            }

            /// <summary>
            /// Builds the condition for the value attribute with the same DOUBLE parameter handling
            /// as minValue and maxValue.
            /// </summary>
            protected IConditional GetValue(
                                           CalculationVariableAccessor.QueryCriteria criteria,
                                           IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference r1184 =
                    GetSimpleTableReference("t1184", Model.GetEntity("com.velroren.model::CalculationVariable"));


                if (
                    (criteria.Value.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.Value.Operator == PredicateOperator.IS_NOT_NULL)
                   )
                {
                    result =
                    StarfishQueryFactory.CreatePredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("value"),
                                               r1184),
                                           criteria.Value.Operator);


                    return result;
                }

                if (
                    (criteria.Value.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.Value.Operator != PredicateOperator.NOT_BETWEEN)
                   )
                {
                    result =
                    StarfishQueryFactory.CreateBinaryPredicate(
                                          StarfishQueryFactory.CreateAttributeOperand(
                                               r1184.QueryEntity.GetAttribute("value"),
                                               r1184),
                                           criteria.Value.Operator,
                                           StarfishQueryFactory.CreateParameterOperand(
                                               parameterBindings.Count,
                                               QueryDataTypes.DOUBLE,
                                                "value"
                                               ));

                    // A set is cast to double[] and bound as one array value; otherwise the
                    // singleton value is bound unchanged.
                    if (criteria.Value.SetConstraintValues !=
                        null)
                    {

                        parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue((double[])criteria.Value.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                criteria.Value
                                        .SingletonConstraintValue)));
                    };



                    return result;
                }

                return result;
            }


            /// <inheritDoc />
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single Id attribute on alias t1184, so the returned array
                // always has exactly one operand.
                IEntityDefinition definition = Model.GetEntity("com.velroren.model::CalculationVariable");
                return new[]
                {

                    //Attribute: Id
                    StarfishQueryFactory.CreateAttributeOperand(
                                          definition.GetAttribute("Id"),
                                          GetSimpleTableReference("t1184", definition))
                };
            }

            /// <summary>
            /// Casts the criteria to the CalculationVariable type, which throws
            /// InvalidCastException for any other criteria class. Attributes are handled in a fixed
            /// order: value, minValue, maxValue, isDirectProportionality, isEnabled, and then the
            /// base class. That order fixes the parameter indices. For example, if only value and
            /// isEnabled use EQUAL with n bindings already present, value is bound at n and
            /// isEnabled at n+1.
            /// </summary>
            public override bool MakeQueryFromCriteria(
                                    AbstractQueryCriteria xcriteria,
                                    IList<IConditional> conditions,
                                    IList<IValueOperand> parameterBindings)
            {

                IStructuredQueryFactory myFactory = new StructuredQueryFactory();
                CalculationVariableAccessor.QueryCriteria criteria =
                    (CalculationVariableAccessor.QueryCriteria) xcriteria;

                // The initial true is overwritten by the base result; nothing in this method
                // changes it on its own.
                bool result = true;

                //Attribute: Value
                if (criteria.Value != null)
                {
                    // An attribute criterion with no operator adds no condition, but its ordering
                    // below is still applied, so a criterion can be used just to sort.
                    if (criteria.Value.Operator != null)
                    {
                        AddIfNonNull(conditions, GetValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference r1184 =
                        GetSimpleTableReference("t1184",
                        Model.GetEntity("com.velroren.model::CalculationVariable"));

                    // Ordering is registered for every non-null attribute criterion, with its own
                    // rank; AddOrderingIfNotNone is handed the Ordering value to decide.
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                             r1184.QueryEntity.GetAttribute("value"),
                             r1184),
                             criteria.Value.Ordering,
                             criteria.Value.OrderRank
                        );
                }

                //Attribute: minValue
                if (criteria.MinValue != null)
                {
                    // Same pattern for minValue: a condition only when an operator is set, and
                    // ordering whenever the criterion exists.
                    if (criteria.MinValue.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMinValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference r1184 =
                        GetSimpleTableReference("t1184",
                        Model.GetEntity("com.velroren.model::CalculationVariable"));

                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                             r1184.QueryEntity.GetAttribute("minValue"),
                             r1184),
                             criteria.MinValue.Ordering,
                             criteria.MinValue.OrderRank
                        );
                }

                //Attribute: maxValue
                if (criteria.MaxValue != null)
                {
                    // Same pattern for maxValue; its binding, if any, comes after those of value
                    // and minValue.
                    if (criteria.MaxValue.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMaxValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference r1184 =
                        GetSimpleTableReference("t1184",
                        Model.GetEntity("com.velroren.model::CalculationVariable"));

                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                             r1184.QueryEntity.GetAttribute("maxValue"),
                             r1184),
                             criteria.MaxValue.Ordering,
                             criteria.MaxValue.OrderRank
                        );
                }

                //Attribute: isDirectProportionality
                if (criteria.IsDirectProportionality != null)
                {
                    // Same pattern for isDirectProportionality; its values are bound as integers
                    // by GetIsDirectProportionality.
                    if (criteria.IsDirectProportionality.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsDirectProportionality(criteria, parameterBindings));
                    }
                    ISimpleTableReference r1184 =
                        GetSimpleTableReference("t1184",
                        Model.GetEntity("com.velroren.model::CalculationVariable"));

                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                             r1184.QueryEntity.GetAttribute("isDirectProportionality"),
                             r1184),
                             criteria.IsDirectProportionality.Ordering,
                             criteria.IsDirectProportionality.OrderRank
                        );
                }

                //Attribute: isEnabled
                if (criteria.IsEnabled != null)
                {
                    // Same pattern for isEnabled, the last attribute before the base class adds
                    // its own conditions and bindings.
                    if (criteria.IsEnabled.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsEnabled(criteria, parameterBindings));
                    }
                    ISimpleTableReference r1184 =
                        GetSimpleTableReference("t1184",
                        Model.GetEntity("com.velroren.model::CalculationVariable"));

                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                             r1184.QueryEntity.GetAttribute("isEnabled"),
                             r1184),
                             criteria.IsEnabled.Ordering,
                             criteria.IsEnabled.OrderRank
                        );
                }

                // The work on this class is done by the base class AbstractQueryProcessor:
                result =
                    base.MakeQueryFromCriteria(
                                    xcriteria,
                                    conditions,
                                    parameterBindings);

                // After the base call, the "t1184" entry in TableReferences is replaced with a
                // newly created reference to the CalculationVariable entity under the same alias.
                base.TableReferences["t1184"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("com.velroren.model::CalculationVariable"), "t1184");

                IEntityDefinition r1184_entityDef =
                    Model.GetEntity("com.velroren.model::CalculationVariable");
                ISimpleTableReference r1184_tableRef =
                    GetSimpleTableReference("t1184",
                    r1184_entityDef);

                // The overall result is whatever the base MakeQueryFromCriteria returned.
                return result;
            }

            //Concrete subtypes for CalculationVariable.      
            private static string[] ms_ConcreteSubtypeNames =
                new[] { "com.velroren.model::CalculationVariable" };
        }
        #endregion

        /// <summary>
        /// Deletion short-circuits in order: an impl that is not IsGood returns false without being
        /// touched. Otherwise the Seabed impl's own Delete runs, and only if that succeeds does the
        /// base DeleteImpl run. The cast means an impl of any other class raises
        /// InvalidCastException once IsGood is true.
        /// </summary>
        public override bool DeleteImpl(IImplCalculationVariable impl)
        {
            return impl.IsGood && ((CalculationVariableSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// The one shared model type instance, keyed by the qualified CalculationVariable name, is
        /// returned by DataModelType.
        /// </summary>
        private static readonly StringDataModelType ms_DataModelType =
            new StringDataModelType("com.velroren.model::CalculationVariable");
    }
}
