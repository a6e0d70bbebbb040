/*
 * Maps DefaultOption records in the Seabed data store to impl objects, and turns query criteria
 * for them into filter, ordering and parameter lists. Instances come only from the static Create
 * factory. Each instance subscribes its own handler to ImplRemoving, so the matching facade
 * accessor can veto a removal. New impls are built either from an existing root part, in which
 * case they are registered in ImplCache and passed through Host.Admin.ToFacade, or from initial
 * value pairs. Callers that ask for IImplDoubleOptionBase, IImplOption or IImplModelItem reach the
 * same typed members through explicit interface forwards. The nested QueryProcessor adds
 * DefaultOption's own criteria against the "tref" alias before handing over to the inherited
 * processor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Implementation accessor for DefaultOption entities stored in the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>DefaultOptionSeabedImplAccessor</b> is the implementation accessor for IImplDefaultOption mapped to the Seabed data store.")]
    public class DefaultOptionSeabedImplAccessor
        : ImplAccessor<IImplDefaultOption>,
          IAbstractEntityImplAccessor<IImplDoubleOptionBase>,
          IAbstractEntityImplAccessor<IImplOption>,
          IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>Data model type name</summary>
        static private StringDataModelType ms_DataModelType = new StringDataModelType("DefaultOption");

        /// <summary>Data model type name</summary>
        protected override StringDataModelType DataModelType
        {
            // One static instance is shared by every accessor, so all of them report the same
            // "DefaultOption" model type.
            get { return ms_DataModelType; }
        }

        //////////////////////////////////////////////////////////////////////
        // Constructor
        //////////////////////////////////////////////////////////////////////

        private DefaultOptionSeabedImplAccessor(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here means the facade veto check is wired up for every instance before
            // it can be used, because Create is the only route to an instance.
            this.ImplRemoving += this.ImplRemovingEventHandler;
        }

        /// <summary>
        /// Lets code elsewhere in the assembly call the inherited OnImplRemoving for an impl and
        /// returns its result unchanged.
        /// </summary>
        internal bool DoOnImplRemoving(IImplDefaultOption impl)
        {
            return this.OnImplRemoving(impl);
        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to obtain an instance from
        /// outside the class.
        /// </summary>
        internal static DefaultOptionSeabedImplAccessor Create(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new DefaultOptionSeabedImplAccessor(dataSource, host, associationService);
        }

        //////////////////////////////////////////////////////////////////////
        // IAbstractEntityImplAccessor explicit implementations
        //////////////////////////////////////////////////////////////////////

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
        {
            // Returns the typed impl from GetImpl, widened to IImplModelItem. Callers holding the
            // accessor through this interface therefore get the same object as callers of the
            // class member.
            return this.GetImpl(key);
        }

        IImplOption IAbstractEntityImplAccessor<IImplOption>.GetImpl(DurableId key)
        {
            // Same forward as the IImplModelItem version, widened to IImplOption instead.
            return this.GetImpl(key);
        }

        IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.GetImpl(
            DurableId key)
        {
            // Same forward, widened to IImplDoubleOptionBase.
            return this.GetImpl(key);
        }

        //////////////////////////////////////////////////////////////////////
        // GetPartAndAttributeForProperty
        // Maps property names to attributes of the root part.
        //////////////////////////////////////////////////////////////////////

        protected override bool GetPartAndAttributeForProperty(
            string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each property name handled here maps to an attribute of the same name on the root
            // part, which a null partName denotes. There are twelve such names. Matching uses C#
            // string equality, which is ordinal and case-sensitive, so "typeName" matches none of
            // them and falls through to the base lookup.
            if ("TypeName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TypeName" };
                return true;
            }
            else if ("UnitMeasurementName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UnitMeasurementName" };
                return true;
            }
            else if ("MaxValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaxValue" };
                return true;
            }
            else if ("MinValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MinValue" };
                return true;
            }
            else if ("BaseEntityId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BaseEntityId" };
                return true;
            }
            else if ("EntityId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "EntityId" };
                return true;
            }
            else if ("IsDefault" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IsDefault" };
                return true;
            }
            else if ("PartGuid" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PartGuid" };
                return true;
            }
            else if ("ValidMin" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ValidMin" };
                return true;
            }
            else if ("ValidMax" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ValidMax" };
                return true;
            }
            else if ("DefaultValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DefaultValue" };
                return true;
            }
            else if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Name" };
                return true;
            }
            // Any name not listed above, for example a property declared higher in the hierarchy,
            // is resolved by the base accessor, which also sets both out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        //////////////////////////////////////////////////////////////////////
        // GetPartConditionsAndParameters
        // No extra parts for this entity.
        //////////////////////////////////////////////////////////////////////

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
            IEntityDefinition queryEntity = metaModel.GetEntity("DefaultOption");
            ISimpleTableReference tableRef = getSimpleTableReference("tref", queryEntity);

            // Returning an empty array means no part-specific condition strings are contributed,
            // whatever partName is requested.
            return new string[0];
        }

        //////////////////////////////////////////////////////////////////////
        // IAbstractEntityImplAccessor HasImpl / MakeNewImpl
        //////////////////////////////////////////////////////////////////////

        bool IAbstractEntityImplAccessor<IImplDoubleOptionBase>.HasImpl(DurableId key)
        {
            // Each HasImpl overload forwards to the single class-level HasImpl, so all three
            // interface views agree on whether a key exists.
            return this.HasImpl(key);
        }

        bool IAbstractEntityImplAccessor<IImplOption>.HasImpl(DurableId key)
        {
            return this.HasImpl(key);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
        {
            return this.HasImpl(key);
        }

        // ImplRemoving: cancels the removal when the facade accessor refuses the deletion.
        private void ImplRemovingEventHandler(object xsender, ImplDeletingEventArgs<IImplDefaultOption> e)
        {
            // Gets the facade object for the impl that is about to be removed. A null facade skips
            // the veto check below, and the removal is left uncancelled.
            DefaultOption facade =
                this.Host.Admin.ToFacade<DefaultOption>(e.Impl);

            // The accessor is fetched and cast before the null check on facade. If Host.Admin
            // returns an accessor of another type, the cast throws InvalidCastException even when
            // no veto would be consulted.
            Accessor<DefaultOption, IImplDefaultOption> facadeAccessor =
                (Accessor<DefaultOption, IImplDefaultOption>)
                    this.Host.Admin.GetFacadeAccessor(e.Impl);

            // The removal is cancelled only when a facade exists and its accessor's
            // OnFacadeDeleting returns false. In every other case the event args are left
            // untouched.
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Builds the impl around an existing stored record. The root part must really be a
        /// DataObject, or the cast throws InvalidCastException.
        /// </summary>
        protected override IImplDefaultOption MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplDefaultOption newImpl = new DefaultOptionSeabedImpl(
                this.Cache,
                this,
                this.DataSource,
                (DataObject)rootPart);

            // Registering in ImplCache is what distinguishes this overload from the value-pairs
            // overload, which registers nothing.
            this.ImplCache.Register(newImpl);
            // The ToFacade result is discarded, so only the call's effect inside Host.Admin
            // matters here. The removing handler later calls ToFacade on the same impl.
            this.Host.Admin.ToFacade<DefaultOption>(newImpl);

            return newImpl;
        }

        IImplDoubleOptionBase IAbstractEntityImplAccessor<IImplDoubleOptionBase>.MakeNewImpl(
            IDictionaryObjectEx part0)
        {
            // Forwards to the root-part overload, so impls obtained through this interface are
            // also cached and passed to ToFacade.
            return this.MakeNewImpl(part0);
        }

        IImplOption IAbstractEntityImplAccessor<IImplOption>.MakeNewImpl(
            IDictionaryObjectEx part0)
        {
            return this.MakeNewImpl(part0);
        }

        //////////////////////////////////////////////////////////////////////
        // MakeNewImpl from initial value pairs
        //////////////////////////////////////////////////////////////////////

        protected override IImplDefaultOption MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the root-part overload, this neither registers the new impl in ImplCache nor
            // calls ToFacade.
            return new DefaultOptionSeabedImpl(
                this.Cache, this, this.DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(
            IDictionaryObjectEx dummyArg)
        {
            // The argument is used as the root part, despite its name. The call is identical to
            // the other two interface forwards.
            return this.MakeNewImpl(dummyArg);
        }

        //////////////////////////////////////////////////////////////////////
        // MakeQueryProcessor
        //////////////////////////////////////////////////////////////////////

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // A new processor is created on every call, bound to the supplied meta model. Its
            // table references and orderings are therefore not shared between queries.
            return new QueryProcessor(metaModel);
        }

        //////////////////////////////////////////////////////////////////////
        // DeleteImpl — delete from DefaultOption then base
        //////////////////////////////////////////////////////////////////////

        public override bool DeleteImpl(IImplDefaultOption impl)
        {
            // The && chain short-circuits. If IsGood is false, nothing is deleted and false is
            // returned. If the DefaultOption-level Delete returns false, base.DeleteImpl is never
            // reached. The base step runs only after the concrete delete succeeds. The cast
            // requires impl to be a DefaultOptionSeabedImpl.
            bool result = impl.IsGood
                       && ((DefaultOptionSeabedImpl)impl).Delete()
                       && base.DeleteImpl(impl);

            return result;
        }

        //////////////////////////////////////////////////////////////////////
        // QueryProcessor
        //////////////////////////////////////////////////////////////////////

        [ExcludeFromCodeCoverage]
        internal class QueryProcessor
            : DoubleOptionBaseSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The only concrete subtype is DefaultOption itself. GetConcreteSubtypeNames hands out
            /// this same static array on every call.
            /// </summary>
            private static readonly string[] ms_ConcreteSubtypeNames =
                { "DefaultOption" };

            public QueryProcessor(IModel metaModel)
                : base(metaModel) { }

            protected override string RootEntityTypeName
            {
                // All attribute lookups in this processor also use "DefaultOption" and the "tref"
                // alias.
                get { return "DefaultOption"; }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the MaxValue condition in one of three ways. IS_NULL or IS_NOT_NULL gives a
            /// unary predicate and binds no parameter. BETWEEN or NOT_BETWEEN returns null, which
            /// MakeQueryFromCriteria's AddIfNonNull then ignores. Any other operator gives a binary
            /// predicate whose parameter is bound by position.
            /// </summary>
            protected IConditional GetMaxValue(
                DefaultOptionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional pc = null;
                ISimpleTableReference tref = GetSimpleTableReference("tref",
                    this.Model.GetEntity("DefaultOption"));

                // Null checks compare only the column itself, so adding a parameter binding here
                // would leave the next parameter index out of step.
                if (criteria.MaxValue.Operator == PredicateOperator.IS_NULL
                    || criteria.MaxValue.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    pc = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MaxValue"), tref),
                        criteria.MaxValue.Operator);
                    return pc;
                }
                else if (criteria.MaxValue.Operator != PredicateOperator.BETWEEN
                      && criteria.MaxValue.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand takes parameterBindings.Count as its index before the
                    // value is added. If two bindings already exist, this predicate refers to
                    // index 2 and the Add below fills index 2. Reordering the two steps would
                    // shift the index by one.
                    pc = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MaxValue"), tref),
                        criteria.MaxValue.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "maxvalue"));

                    // A set of values, for operators that take a list, is bound as a single
                    // double[] value. The set must actually be a double array, or the cast throws.
                    if (criteria.MaxValue.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                (double[])criteria.MaxValue.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single constraint value is bound in the same slot the
                        // predicate refers to.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                criteria.MaxValue.SingletonConstraintValue)));
                    }
                    return pc;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN reach this branch with pc still null, so no MaxValue
                    // filter is produced by this method for range operators.
                    return pc;
                }
            }

            /// <summary>
            /// Follows the same three-way pattern as GetMaxValue, applied to the MinValue column:
            /// unary for null tests, null for range operators, otherwise a binary predicate with a
            /// positional parameter.
            /// </summary>
            protected IConditional GetMinValue(
                DefaultOptionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional pc = null;
                ISimpleTableReference tref = GetSimpleTableReference("tref",
                    this.Model.GetEntity("DefaultOption"));

                if (criteria.MinValue.Operator == PredicateOperator.IS_NULL
                    || criteria.MinValue.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    pc = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MinValue"), tref),
                        criteria.MinValue.Operator);
                    return pc;
                }
                else if (criteria.MinValue.Operator != PredicateOperator.BETWEEN
                      && criteria.MinValue.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is again taken from parameterBindings.Count before the
                    // matching Add below, which keeps the predicate and its value aligned.
                    pc = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MinValue"), tref),
                        criteria.MinValue.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, "maxvalue"));

                    // As with MaxValue, a set must really be a double[], because it is bound as
                    // one array value.
                    if (criteria.MinValue.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                (double[])criteria.MinValue.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                criteria.MinValue.SingletonConstraintValue)));
                    }
                    return pc;
                }
                else
                {
                    return pc;
                }
            }

            /// <summary>
            /// Builds the TypeName condition. Null tests and range operators behave as in
            /// GetMaxValue. Other operators choose between a case-sensitive comparison and a
            /// case-insensitive one.
            /// </summary>
            protected IConditional GetTypeName(
                DefaultOptionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional pc = null;
                ISimpleTableReference tref = GetSimpleTableReference("tref",
                    this.Model.GetEntity("DefaultOption"));

                if (criteria.TypeName.Operator == PredicateOperator.IS_NULL
                    || criteria.TypeName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    pc = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("TypeName"), tref),
                        criteria.TypeName.Operator);
                    return pc;
                }
                else if (criteria.TypeName.Operator != PredicateOperator.BETWEEN
                      && criteria.TypeName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching applies SQL UPPER to the column and upper-cases
                    // the bound values in .NET. A criterion of "Pressure" is bound as "PRESSURE"
                    // and compared with UPPER(TypeName).
                    if (criteria.TypeName.IsCaseInsensitive)
                    {
                        pc = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new IAttributeOperand[] {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        tref.QueryEntity.GetAttribute("TypeName"), tref)
                                }),
                            criteria.TypeName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "typename"));

                        if (criteria.TypeName.SetConstraintValues != null)
                        {
                            // Values are copied into a new array before upper-casing, so the
                            // caller's criteria collection is left unchanged.
                            string[] array =
                                new string[criteria.TypeName.SetConstraintValues.Count];
                            criteria.TypeName.SetConstraintValues.CopyTo(array, 0);
                            // string.ToUpper() uses the current culture. A null element in the set
                            // throws NullReferenceException at this point.
                            for (int i = 0; i < array.Length; i++) array[i] = array[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else
                        {
                            // A null singleton value throws NullReferenceException here when
                            // case-insensitive matching is requested.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.TypeName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive path compares the raw column with the bound value.
                        // The parameter index is taken before the Add, as in the other builders.
                        pc = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tref.QueryEntity.GetAttribute("TypeName"), tref),
                            criteria.TypeName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "typename"));

                        if (criteria.TypeName.SetConstraintValues != null)
                        {
                            // A set is bound as one string[] value and must actually be a string
                            // array for the cast to succeed.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (string[])criteria.TypeName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.TypeName.SingletonConstraintValue)));
                        }
                    }
                    return pc;
                }
                else
                {
                    return pc;
                }
            }

            /// <summary>
            /// Builds the UnitMeasurementName condition using the same pattern as GetTypeName:
            /// unary for null tests, null for range operators, and UPPER with upper-cased values
            /// when IsCaseInsensitive is set.
            /// </summary>
            protected IConditional GetUnitMeasurementName(
                DefaultOptionAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional pc = null;
                ISimpleTableReference tref = GetSimpleTableReference("tref",
                    this.Model.GetEntity("DefaultOption"));

                if (criteria.UnitMeasurementName.Operator == PredicateOperator.IS_NULL
                    || criteria.UnitMeasurementName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    pc = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("UnitMeasurementName"), tref),
                        criteria.UnitMeasurementName.Operator);
                    return pc;
                }
                else if (criteria.UnitMeasurementName.Operator != PredicateOperator.BETWEEN
                      && criteria.UnitMeasurementName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.UnitMeasurementName.IsCaseInsensitive)
                    {
                        pc = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                new IAttributeOperand[] {
                                    StarfishQueryFactory.CreateAttributeOperand(
                                        tref.QueryEntity.GetAttribute("UnitMeasurementName"), tref)
                                }),
                            criteria.UnitMeasurementName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "typename"));

                        // The set is copied and then upper-cased, so the criteria object keeps its
                        // original casing.
                        if (criteria.UnitMeasurementName.SetConstraintValues != null)
                        {
                            string[] array =
                                new string[criteria.UnitMeasurementName.SetConstraintValues.Count];
                            criteria.UnitMeasurementName.SetConstraintValues.CopyTo(array, 0);
                            for (int i = 0; i < array.Length; i++) array[i] = array[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else
                        {
                            // Upper-casing the singleton value needs it to be non-null. Otherwise
                            // ToUpper throws.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.UnitMeasurementName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Without case-insensitivity the column and value are compared as stored,
                        // with the parameter index fixed before the value is added.
                        pc = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tref.QueryEntity.GetAttribute("UnitMeasurementName"), tref),
                            criteria.UnitMeasurementName.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count, QueryDataTypes.NVARCHAR, "typename"));

                        if (criteria.UnitMeasurementName.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (string[])criteria.UnitMeasurementName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.UnitMeasurementName.SingletonConstraintValue)));
                        }
                    }
                    return pc;
                }
                else
                {
                    return pc;
                }
            }

            //////////////////////////////////////////////////////////////////
            // Primary key: IsDefault
            //////////////////////////////////////////////////////////////////

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDef = this.Model.GetEntity("DefaultOption");
                // Returns exactly one key operand, the IsDefault attribute on the "tref" alias.
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(
                        entityDef.GetAttribute("IsDefault"),
                        GetSimpleTableReference("tref", entityDef))
                };
            }

            //////////////////////////////////////////////////////////////////
            // MakeQueryFromCriteria
            //////////////////////////////////////////////////////////////////

            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory sqf = new StructuredQueryFactory();
                // The criteria must be a DefaultOptionAccessor.QueryCriteria, or this cast throws
                // InvalidCastException.
                DefaultOptionAccessor.QueryCriteria criteria =
                    (DefaultOptionAccessor.QueryCriteria)xcriteria;
                bool retval = true;

                // A null criterion field is skipped entirely. A non-null field whose Operator is
                // null adds only its ordering and no condition.
                if (criteria.TypeName != null)
                {
                    // The builders run in the fixed order TypeName, UnitMeasurementName, MinValue,
                    // MaxValue, and that order decides the parameter indices. For example, with an
                    // empty list, filtering on TypeName and MaxValue gives TypeName index 0 and
                    // MaxValue index 1.
                    if (criteria.TypeName.Operator != null)
                        this.AddIfNonNull(conditions, this.GetTypeName(criteria, parameterBindings));
                    ISimpleTableReference tref = GetSimpleTableReference("tref", this.Model.GetEntity("DefaultOption"));
                    // Ordering is registered whenever the field is present, so a criterion can
                    // sort by TypeName without filtering on it.
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("TypeName"), tref),
                        criteria.TypeName.Ordering, criteria.TypeName.OrderRank);
                }
                if (criteria.UnitMeasurementName != null)
                {
                    if (criteria.UnitMeasurementName.Operator != null)
                        this.AddIfNonNull(conditions, this.GetUnitMeasurementName(criteria, parameterBindings));
                    ISimpleTableReference tref = GetSimpleTableReference("tref", this.Model.GetEntity("DefaultOption"));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("UnitMeasurementName"), tref),
                        criteria.UnitMeasurementName.Ordering, criteria.UnitMeasurementName.OrderRank);
                }
                if (criteria.MinValue != null)
                {
                    if (criteria.MinValue.Operator != null)
                        this.AddIfNonNull(conditions, this.GetMinValue(criteria, parameterBindings));
                    ISimpleTableReference tref = GetSimpleTableReference("tref", this.Model.GetEntity("DefaultOption"));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MinValue"), tref),
                        criteria.MinValue.Ordering, criteria.MinValue.OrderRank);
                }
                if (criteria.MaxValue != null)
                {
                    if (criteria.MaxValue.Operator != null)
                        this.AddIfNonNull(conditions, this.GetMaxValue(criteria, parameterBindings));
                    ISimpleTableReference tref = GetSimpleTableReference("tref", this.Model.GetEntity("DefaultOption"));
                    this.AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tref.QueryEntity.GetAttribute("MaxValue"), tref),
                        criteria.MaxValue.Ordering, criteria.MaxValue.OrderRank);
                }

                // The inherited criteria are handled after the DefaultOption-specific ones, so
                // their parameters are appended after these. The base result becomes the return
                // value.
                retval = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Setting the "tref" entry after the base call replaces any reference stored under
                // that key, leaving it pointing at the DefaultOption entity.
                this.TableReferences["tref"] = StarfishQueryFactory.CreateSimpleTableReference(
                    this.Model.GetEntity("DefaultOption"), "tref");
                IEntityDefinition entityDef = this.Model.GetEntity("DefaultOption");
                ISimpleTableReference tableRef =
                    GetSimpleTableReference("tref", entityDef);

                return retval;
            }
        }
    }
}
