/*
 * Maps the SensitivityVariable entity onto its Seabed data store, covering both query translation
 * and the lifecycle of implementation objects. The nested QueryProcessor turns a
 * SensitivityVariableAccessor.QueryCriteria into query conditions, orderings and positional
 * parameter values over the table aliased BaseVariable, then hands the rest to the inherited
 * BaseVariable processor. The outer accessor builds SensitivityVariableSeabedImpl objects,
 * registers them in the impl cache and attaches facades. It maps facade property names to storage
 * columns and removes impls only after the facade layer agrees. Explicit interface members let the
 * same accessor answer for the BaseVariable and ModelItem abstractions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SensitivityVariableSeabedImplAccessor</b> is the implementation accessor for IImplSensitivityVariable mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>SensitivityVariableSeabedImplAccessor</b> is the implementation accessor for IImplSensitivityVariable mapped to the Seabed data store.")]
    public class SensitivityVariableSeabedImplAccessor : ImplAccessor<IImplSensitivityVariable>, IAbstractEntityImplAccessor<IImplBaseVariable>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Static, so one data-model type instance is shared by every accessor instance and
        /// returned by DataModelType.
        /// </summary>
        private static StringDataModelType ms_StringDataModelType = new StringDataModelType("SensitivityVariable");

        protected override StringDataModelType DataModelType { get { return ms_StringDataModelType; } }

        /// <summary>
        /// Builds query conditions for SensitivityVariable criteria. Each Get* helper appends its
        /// parameter values to parameterBindings, so the order in which MakeQueryFromCriteria calls
        /// them fixes the parameter positions.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : BaseVariableSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// SensitivityVariable is the only concrete type this processor reports, so queries
            /// through it never widen to other BaseVariable subtypes.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "SensitivityVariable" };

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            protected override string RootEntityTypeName { get { return "SensitivityVariable"; } }

            /// <summary>
            /// Builds the ApplyAll condition. IS_NULL and IS_NOT_NULL become a plain predicate with
            /// no parameter. BETWEEN and NOT_BETWEEN return null, which MakeQueryFromCriteria
            /// passes to AddIfNonNull. Every other operator gets an integer parameter.
            /// </summary>
            protected IConditional GetApplyAll(SensitivityVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional applyAll = null;

                // Columns are read through the BaseVariable table alias, which is bound to the
                // SensitivityVariable entity.
                var primaryTableReference = GetSimpleTableReference(@"BaseVariable", Model.GetEntity("SensitivityVariable"));
                if (criteria.ApplyAll.Operator == PredicateOperator.IS_NULL || criteria.ApplyAll.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    applyAll = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"ApplyAll"), primaryTableReference), criteria.ApplyAll.Operator);
                    return applyAll;
                }
                else if (criteria.ApplyAll.Operator != PredicateOperator.BETWEEN && criteria.ApplyAll.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added. With two bindings already present, the operand points at index 2
                    // and the value added below lands at index 2, so creating the operand must
                    // come before the Add.
                    applyAll = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"ApplyAll"), primaryTableReference), criteria.ApplyAll.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI"));
                    // A set constraint, as used by IN-style operators, is bound as one integer
                    // array in a single slot. Otherwise the single value is converted and bound.
                    if (criteria.ApplyAll.SetConstraintValues != null)
                    {
                        Int32[] internalApplyAllVals = new Int32[criteria.ApplyAll.SetConstraintValues.Count];

                        var internalSetConstraintValues = criteria.ApplyAll.SetConstraintValues;
                        for (int i = 0; i < criteria.ApplyAll.SetConstraintValues.Count; ++i)
                        {
                            // Each set member goes through the same integer conversion the impl
                            // uses, so the compared values match how the column is stored.
                            internalApplyAllVals[i] = SensitivityVariableSeabedImpl.ConvertToInt32Internal(internalSetConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalApplyAllVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SensitivityVariableSeabedImpl.ConvertToInt32Internal(criteria.ApplyAll.SingletonConstraintValue))));
                    }
                    return applyAll;
                }
                else
                {
                    return applyAll;
                }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the IsActive condition the same way as GetApplyAll. Null checks take no
            /// parameter, BETWEEN and NOT_BETWEEN yield null, and other operators bind one integer
            /// or one integer array at the next parameter index.
            /// </summary>
            protected IConditional GetIsActive(SensitivityVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional isActive = null;

                var primaryTableReference = GetSimpleTableReference(@"BaseVariable", Model.GetEntity("SensitivityVariable"));
                if (criteria.IsActive.Operator == PredicateOperator.IS_NULL || criteria.IsActive.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    isActive = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"IsActive"), primaryTableReference), criteria.IsActive.Operator);
                    return isActive;
                }
                else if (criteria.IsActive.Operator != PredicateOperator.BETWEEN && criteria.IsActive.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand index equals the current binding count, so it refers to the
                    // value added just after it, whichever branch adds it.
                    isActive = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"IsActive"), primaryTableReference), criteria.IsActive.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI"));
                    if (criteria.IsActive.SetConstraintValues != null)
                    {
                        Int32[] internalIsActiveVals = new Int32[criteria.IsActive.SetConstraintValues.Count];

                        var internalSetConstraintValues = criteria.IsActive.SetConstraintValues;
                        for (int i = 0; i < criteria.IsActive.SetConstraintValues.Count; ++i)
                        {
                            internalIsActiveVals[i] = SensitivityVariableSeabedImpl.ConvertToInt32Internal(internalSetConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalIsActiveVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SensitivityVariableSeabedImpl.ConvertToInt32Internal(criteria.IsActive.SingletonConstraintValue))));
                    }
                    return isActive;
                }
                else
                {
                    return isActive;
                }
            }

            /// <summary>
            /// Builds the Operation reference condition from two columns, OperationId and
            /// OperationSeabedId. Unlike the scalar helpers it returns null for any operator it
            /// does not list, and MakeQueryFromCriteria then ends the whole query with false.
            /// </summary>
            protected IConditional GetOperation(SensitivityVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var rootEntity = Model.GetEntity("SensitivityVariable");
                var primaryTableReference = GetSimpleTableReference(@"BaseVariable", rootEntity);
                var model = Model;
                // "Has no operation" matches when either column is null. The IS_NOT_NULL branch
                // below is its exact negation and requires both columns to be non-null.
                if (criteria.Operation.Operator == PredicateOperator.IS_NULL)
                {
                    var operationConditions1 = StarfishQueryFactory.CreateBinaryConditional(
                                     StarfishQueryFactory.CreatePredicate(
                                         StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationId"), primaryTableReference), PredicateOperator.IS_NULL), LogicalOperator.OR, 
                                     StarfishQueryFactory.CreatePredicate(
                                         StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.IS_NULL));
                    return operationConditions1;
                }
                else if (criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var operationConditions2 = StarfishQueryFactory.CreateBinaryConditional(
                                     StarfishQueryFactory.CreatePredicate(
                                         StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationId"), primaryTableReference), PredicateOperator.IS_NOT_NULL), LogicalOperator.AND, 
                                     StarfishQueryFactory.CreatePredicate(
                                         StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.IS_NOT_NULL));
                    return operationConditions2;
                }
                else if (criteria.Operation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Equality compares OperationSeabedId with the OperationId read from the
                    // criterion's operation impl. If that impl's root part holds OperationId 42,
                    // the query compares against a parameter bound to 42.
                    var operationConditions3 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI", 0));
                    // ToImpl converts the criterion's operation to its Seabed impl, and its root
                    // part supplies the key. EntityCreateOption.None is passed, so the root part
                    // is fetched under that option rather than some other create option.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId"))));
                    return operationConditions3;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var operationConditions4 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId"))));
                    return operationConditions4;
                }
                else if (criteria.Operation.Operator == PredicateOperator.IN)
                {
                    // IN binds all operation keys as one integer array at a single parameter
                    // index, or the single value when no set is given.
                    var operationConditions5 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI", 0));
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        Int32[] internalOperationVals = new Int32[criteria.Operation.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; ++i)
                        {
                            // Each operation in the set is resolved to its impl and reduced to its
                            // root-part OperationId before binding.
                            internalOperationVals[i] = ToImpl<OperationSeabedImpl>(criteria.Operation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalOperationVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId"))));
                    }
                    return operationConditions5;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN with the negated operator and the same key resolution.
                    var operationConditions6 = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"OperationSeabedId"), primaryTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"SI", 0));
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        Int32[] internalOperationVals = new Int32[criteria.Operation.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; ++i)
                        {
                            internalOperationVals[i] = ToImpl<OperationSeabedImpl>(criteria.Operation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalOperationVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.None).GetInt(@"OperationId"))));
                    }
                    return operationConditions6;
                }
                else
                {
                    return null;
                }
            }

            protected IConditional GetValuesList(SensitivityVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var rootEntity = Model.GetEntity("SensitivityVariable");
                var primaryTableReference = GetSimpleTableReference(@"BaseVariable", rootEntity);
                var model = Model;
                return null;
            }

            /// <summary>
            /// Builds the VariableType condition against the SensitivityVarType column. The
            /// property and column names differ, and the value is bound as NVARCHAR text, not an
            /// integer.
            /// </summary>
            protected IConditional GetVariableType(SensitivityVariableAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional variableType = null;

                var primaryTableReference = GetSimpleTableReference(@"BaseVariable", Model.GetEntity("SensitivityVariable"));
                if (criteria.VariableType.Operator == PredicateOperator.IS_NULL || criteria.VariableType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    variableType = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"SensitivityVarType"), primaryTableReference), criteria.VariableType.Operator);
                    return variableType;
                }
                else if (criteria.VariableType.Operator != PredicateOperator.BETWEEN && criteria.VariableType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The value is converted with ConvertToString, and the set form binds a string
                    // array in one parameter slot.
                    variableType = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"SensitivityVarType"), primaryTableReference), criteria.VariableType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"SensitivityVariableType"));
                    if (criteria.VariableType.SetConstraintValues != null)
                    {
                        String[] internalVariableTypeVals = new String[criteria.VariableType.SetConstraintValues.Count];

                        var internalSetConstraintValues = criteria.VariableType.SetConstraintValues;
                        for (int i = 0; i < criteria.VariableType.SetConstraintValues.Count; ++i)
                        {
                            internalVariableTypeVals[i] = SensitivityVariableSeabedImpl.ConvertToString(internalSetConstraintValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(internalVariableTypeVals)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SensitivityVariableSeabedImpl.ConvertToString(criteria.VariableType.SingletonConstraintValue))));
                    }
                    return variableType;
                }
                else
                {
                    return variableType;
                }
            }

            /// <summary>
            /// The primary key is the single Id column on the BaseVariable alias.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var rootEntity = Model.GetEntity("SensitivityVariable");

                return new IOperand[]{
                    StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(@"Id"), GetSimpleTableReference(@"BaseVariable", rootEntity))};
            }

            /// <summary>
            /// Collects conditions and orderings for each criterion that is present, in a fixed
            /// order: VariableType, IsActive, ApplyAll, Operation, ValuesList, then the inherited
            /// criteria through the base call. That order decides the parameter binding positions,
            /// so reordering these blocks changes which value each parameter index refers to.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                var factory = new StructuredQueryFactory();
                var criteria = (SensitivityVariableAccessor.QueryCriteria)xcriteria;

                bool z_DataFound = true;
                // A criterion that is absent adds nothing, and one with a null Operator adds no
                // condition but is still checked for ordering.
                if (criteria.VariableType != null)
                {
                    if (criteria.VariableType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetVariableType(criteria, parameterBindings));
                    }

                    // Ordering by VariableType is not supported and throws. Only IsActive and
                    // ApplyAll register an ordering here.
                    if (criteria.VariableType.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                if (criteria.IsActive != null)
                {
                    if (criteria.IsActive.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsActive(criteria, parameterBindings));
                    }

                    var primaryTableReference = GetSimpleTableReference(@"BaseVariable", Model.GetEntity("SensitivityVariable"));
                    // Ordering on IsActive is registered even when no filter operator is set,
                    // using the criterion's Ordering and OrderRank.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"IsActive"), primaryTableReference), criteria.IsActive.Ordering, criteria.IsActive.OrderRank);
                }
                if (criteria.ApplyAll != null)
                {
                    if (criteria.ApplyAll.Operator != null)
                    {
                        AddIfNonNull(conditions, GetApplyAll(criteria, parameterBindings));
                    }

                    var primaryTableReference = GetSimpleTableReference(@"BaseVariable", Model.GetEntity("SensitivityVariable"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(primaryTableReference.QueryEntity.GetAttribute(@"ApplyAll"), primaryTableReference), criteria.ApplyAll.Ordering, criteria.ApplyAll.OrderRank);
                }
                if (criteria.Operation != null)
                {
                    // Operation is handled differently from the other criteria: a null result
                    // means the operator is unsupported, and the method returns false at once
                    // without calling the base processor.
                    var operationConditions0 = GetOperation(criteria, parameterBindings);
                    if (operationConditions0 != null)
                    {
                        AddIfNonNull(conditions, operationConditions0);
                    }
                    else
                    {
                        return false;
                    }

                    // Ordering by Operation is not supported and throws, after any condition has
                    // already been added.
                    if (criteria.Operation.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                if (criteria.ValuesList != null)
                {
                    if (criteria.ValuesList.Operator != null)
                    {
                        AddIfNonNull(conditions, GetValuesList(criteria, parameterBindings));
                    }

                    // Ordering by ValuesList is not supported and throws.
                    if (criteria.ValuesList.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // Inherited BaseVariable criteria are added after this type's own criteria, and
                // the base result becomes this method's return value.
                z_DataFound = base.MakeQueryFromCriteria(criteria, conditions, parameterBindings);
                // After the base call, the BaseVariable alias is set to a simple table reference
                // on the SensitivityVariable entity, replacing whatever entry the base processing
                // left under that key.
                TableReferences[@"BaseVariable"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("SensitivityVariable"), @"BaseVariable");

                var rootEntity = Model.GetEntity("SensitivityVariable");
                var rootTableReference = GetSimpleTableReference(@"BaseVariable", rootEntity);


                return z_DataFound;
            }
        }

        /// <summary>
        /// Private, so instances come only from Create. The removal handler is attached here, so
        /// every instance vetoes impl removal through the facade layer.
        /// </summary>
        private SensitivityVariableSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Register impl removal handler
            ImplRemoving += OnImplRemovingHandler;
        }

        /// <summary>
        /// Lets other classes in the assembly start the ImplRemoving event, whose handlers can
        /// cancel removal. The result of OnImplRemoving is passed through unchanged.
        /// </summary>
        internal bool RaiseImplRemoving(IImplSensitivityVariable impl)
        {
            return OnImplRemoving(impl);
        }

        internal static SensitivityVariableSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SensitivityVariableSeabedImplAccessor(dataSource, host, associationService);
        }
        #region IAbstractEntityImplAccessor
        /// <summary>
        /// The explicit interface members forward to the typed GetImpl, HasImpl and MakeNewImpl.
        /// This lets callers that only know the ModelItem or BaseVariable abstraction reach
        /// SensitivityVariable impls.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }
        IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        bool IAbstractEntityImplAccessor<IImplBaseVariable>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Maps the impl being removed to its facade and asks the facade's accessor whether
        /// deletion may go ahead. Removal is cancelled only when a facade exists and
        /// OnFacadeDeleting returns false. With no facade, removal proceeds.
        /// </summary>
        private void OnImplRemovingHandler(object sender, ImplDeletingEventArgs<IImplSensitivityVariable> args)
        {
            SensitivityVariable oldOwner = Host.Admin.ToFacade<SensitivityVariable>(args.Impl);
            // The cast assumes the facade accessor for this impl is the SensitivityVariable
            // accessor. Any other accessor type makes the cast throw.
            Accessor<SensitivityVariable, IImplSensitivityVariable> ownerAccessor = (Accessor<SensitivityVariable, IImplSensitivityVariable>)Host.Admin.GetFacadeAccessor(args.Impl);
            if ((oldOwner != null) && !ownerAccessor.OnFacadeDeleting(oldOwner))
            {
                args.SetCancelled();
            }
        }

        IImplBaseVariable IAbstractEntityImplAccessor<IImplBaseVariable>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Builds a new impl from initial name/value pairs. This overload does not register the
        /// impl in ImplCache or create a facade itself.
        /// </summary>
        protected override IImplSensitivityVariable MakeNewImpl(object[] initValuePairs)
        {
            return new SensitivityVariableSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Wraps an existing root part, registers the impl in ImplCache and creates its facade
        /// before returning, so later lookups by id and ToFacade find the same object.
        /// </summary>
        protected override IImplSensitivityVariable MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplSensitivityVariable obj = new SensitivityVariableSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            ImplCache.Register(obj);
            Host.Admin.ToFacade<SensitivityVariable>(obj);
            return obj;
        }
        #endregion

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Maps facade property names to storage columns on the root table. partName is always
        /// null. VariableType maps to SensitivityVarType, Operation maps to OperationId, and both
        /// Base and BaseName map to BaseName.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (@"VariableType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "SensitivityVarType" };
                return true;
            }
            else if (@"IsActive" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IsActive" };
                return true;
            }
            else if (@"ApplyAll" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ApplyAll" };
                return true;
            }
            else if (@"CreationTime" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CreationTime" };
                return true;
            }
            else if (@"CreatorId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CreatorId" };
                return true;
            }
            else if (@"CreatorUserName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CreatorUserName" };
                return true;
            }
            else if (@"Id" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Id" };
                return true;
            }
            else if (@"LastEditorId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastEditorId" };
                return true;
            }
            else if (@"LastEditorUserName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastEditorUserName" };
                return true;
            }
            else if (@"LastModified" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastModified" };
                return true;
            }
            else if (@"BaseName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BaseName" };
                return true;
            }
            else if (@"Base" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BaseName" };
                return true;
            }
            else if (@"Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Name" };
                return true;
            }
            else if (@"Operation" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OperationId" };
                return true;
            }
            else
            {
                // Names not listed here fall back to the inherited mapping. Its return value tells
                // the caller whether the property is mapped at all.
                return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            }
        }

        /// <summary>
        /// Contributes no per-part conditions, joins or attributes and returns an empty array for
        /// any part name.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var entity = metaModel.GetEntity(@"SensitivityVariable");
            var rootRef = getSimpleTableReference(@"BaseVariable", entity);

            return new String[]{  };
        }

        /// <summary>
        /// Deletes in order, with short-circuiting. An impl whose IsGood is false is not deleted
        /// and the method returns false. The Seabed-level Delete must succeed before the base
        /// accessor removes the impl. The cast requires the impl to be a
        /// SensitivityVariableSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplSensitivityVariable impl)
        {
            return impl.IsGood && ((SensitivityVariableSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
