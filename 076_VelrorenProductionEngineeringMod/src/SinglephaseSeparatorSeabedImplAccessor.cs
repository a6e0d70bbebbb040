/*
 * Creates, looks up and deletes the stored implementation objects for single-phase separators, and
 * exposes them through three base-type accessor interfaces by forwarding each call to the typed
 * members. Facade property names are mapped to stored attribute names so that generic code can
 * reach the right column. Instances are built only through Create, whose constructor wires the
 * removal event to a handler that lets the facade accessor veto a removal. The nested query
 * processor turns query criteria into conditions, ordering and parameter bindings. It handles this
 * entity's own attributes first and then passes the same lists to the equipment processor, so
 * parameter indexes keep counting across both.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Data = Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SinglephaseSeparatorSeabedImplAccessor</b> is the implementation accessor for IImplSinglephaseSeparator mapped
    /// to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>SinglephaseSeparatorSeabedImplAccessor</b> is the implementation accessor for IImplSinglephaseSeparator mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SinglephaseSeparatorSeabedImplAccessor : ImplAccessor<IImplSinglephaseSeparator>,
            IAbstractEntityImplAccessor<IImplEquipment>,
            IAbstractEntityImplAccessor<IImplNamedItem>,
            IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so Create is the only way to get an instance. Subscribing
        /// here means every removal raised through ImplRemoving is routed to HandleImplRemoving for
        /// the whole life of the accessor.
        /// </summary>
        private SinglephaseSeparatorSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            :base(dataSource, host, associationService)
        {
            this.ImplRemoving += HandleImplRemoving;
        }

        /// <summary>
        /// Returns the shared static type built from the entity name "E139", the same entity name
        /// the query processor below uses for its root table.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }


        /// <summary>
        /// Lets other types in the assembly raise the removal event, which reaches
        /// HandleImplRemoving through the constructor's subscription, and passes back whatever bool
        /// OnImplRemoving yields.
        /// </summary>
        internal bool RaiseImplRemoving(IImplSinglephaseSeparator impl)
        {
            return OnImplRemoving(impl);
        }


        /// <summary>
        /// This is the only construction path; each call returns a new accessor bound to the given
        /// data source, host and association service.
        /// </summary>
        internal static SinglephaseSeparatorSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new SinglephaseSeparatorSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// The three GetImpl interface members all forward to the typed GetImpl, so a separator is
        /// returned wherever a model item, named item or equipment is asked for by id.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Data.DurableId id)
        {
            return GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Data.DurableId id)
        {
            return GetImpl(id);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(Data.DurableId id)
        {
            return GetImpl(id);
        }

        /// <summary>
        /// Each recognised name sets a null part name and exactly one attribute, then returns true.
        /// The comparisons are ordinal and case-sensitive, so "efficiency" would not match and
        /// would fall through to the base mapping.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if (@"Efficiency" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "Efficiency" };
                return true;
            }

            if (@"SeparatedFluid" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "SeparatedFluid" };
                return true;
            }

            if (@"GasFlowrate" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "GasFlowrate" };
                return true;
            }

            if (@"LiquidFlowrate" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "LiquidFlowrate" };
                return true;
            }

            if (@"Id" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "Id" };
                return true;
            }

            if (@"ϣτϙϏϘϞϿϙϏϘ" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "C1430" };
                return true;
            }

            // LiquidLevel, Name and Description resolve to coded attribute names rather than to
            // their own names, so a lookup by the property name alone would not find these
            // columns.
            if (@"LiquidLevel" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "C1392" };
                return true;
            }

            if (@"Name" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "C1399" };
                return true;
            }

            if (@"Description" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "C1387" };
                return true;
            }

            if (@"ScopeOfUse" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "ScopeOfUse" };
                return true;
            }

            if (@"ObjectVersion" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "ObjectVersion" };
                return true;
            }

            if (@"DateOfRegistration" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "DateOfRegistration" };
                return true;
            }

            if (@"DateOfLastUpdate" == propertyName)
            {
                partName = null;
                attributeNames = new [] { "DateOfLastUpdate" };
                return true;
            }

            // Any name not listed above, including inherited properties, is resolved by the base
            // accessor, which also decides the return value and the out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }


        /// <summary>
        /// Returns an empty array for every part name, so this accessor contributes no part
        /// conditions of its own.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var entity = metaModel.GetEntity("E139");
            var tableReference = getSimpleTableReference("t", entity);
            return new string[0];
        }


        /// <summary>
        /// The three HasImpl interface members forward to the one typed HasImpl, so the answer is
        /// the same whichever interface is used.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(Data.DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Data.DurableId id)
        {
            return HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Data.DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Converts the implementation to its facade and asks the facade accessor whether deletion
        /// may go ahead. The accessor is fetched before the null test. When no facade is returned,
        /// the removal is not vetoed.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplSinglephaseSeparator> e)
        {
            SinglephaseSeparator separator = Host.Admin.ToFacade<SinglephaseSeparator>(e.Impl);
            var accessor = (Accessor<SinglephaseSeparator, IImplSinglephaseSeparator>) Host.Admin.GetFacadeAccessor(e.Impl);
            if (null != separator && accessor.OnFacadeDeleting(separator) == false)
            {
                // Cancelling marks the event arguments, so the removal stops when the facade
                // accessor answers false.
                e.SetCancelled();
                return;
            }
        }

        /// <summary>
        /// Wraps an existing stored root part, which must be a DataObject for the cast to succeed.
        /// The new implementation is registered in ImplCache before the host is asked for its
        /// facade.
        /// </summary>
        protected override IImplSinglephaseSeparator MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var impl = new SinglephaseSeparatorSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);
            ImplCache.Register(impl);
            var ign = Host.Admin.ToFacade<SinglephaseSeparator>(impl);
            return impl;
        }

        /// <summary>
        /// The root-part MakeNewImpl interface members forward to the typed overload, so they also
        /// register the implementation and request a facade.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Unlike the root-part overload, this one builds from initial values without registering
        /// in ImplCache and without requesting a facade.
        /// </summary>
        protected override IImplSinglephaseSeparator MakeNewImpl(object[] initValuePairs)
        {
            return new SinglephaseSeparatorSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Every query for this accessor uses the nested processor, which knows the separator's own
        /// attributes.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletion passes three gates in order. An implementation that is not good, or whose own
        /// Delete fails, returns false before the base accessor is touched. The base removal runs
        /// only after the stored object has been deleted. The cast requires the implementation to
        /// be this accessor's own implementation type.
        /// </summary>
        public override bool DeleteImpl(IImplSinglephaseSeparator impl)
        {
            if (!impl.IsGood) return false;
            if (!((SinglephaseSeparatorSeabedImpl) impl).Delete()) return false;
            return base.DeleteImpl(impl);
        }

        /// <summary>
        /// Built once and shared by all instances; DataModelType returns it.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("E139");
        #region Nested type: QueryProcessor

        /// <summary>
        /// Derives from the equipment processor, so inherited criteria are handled by the base call
        /// at the end of MakeQueryFromCriteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Queries are rooted at entity "E139", the same name used for the alias "t"
            /// throughout.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "E139"; }
            }

            /// <summary>
            /// The concrete subtype list holds only the root entity name itself.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// The IS_NULL and IS_NOT_NULL operators need no value, so they produce a unary
            /// predicate and add no parameter binding.
            /// </summary>
            protected IConditional GetEfficiency(SinglephaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional thisPredicate = null;
                ISimpleTableReference separatorSimpleTableReference = GetSimpleTableReference("t", Model.GetEntity("E139"));

                if (criteria.Efficiency.Operator == PredicateOperator.IS_NULL ||
                    criteria.Efficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    thisPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(separatorSimpleTableReference.QueryEntity.GetAttribute("Efficiency"), separatorSimpleTableReference), criteria.Efficiency.Operator);
                    return thisPredicate;
                }

                if (criteria.Efficiency.Operator != PredicateOperator.BETWEEN &&
                    criteria.Efficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index is the current count of bindings, and the
                    // value is appended right after, so the two stay aligned. For example, with
                    // two bindings already present the operand gets index 2, and the value added
                    // becomes element 2.
                    thisPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(separatorSimpleTableReference.QueryEntity.GetAttribute("Efficiency"), separatorSimpleTableReference), criteria.Efficiency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "EfficiencyDataType"));
                    // A set of values must be a Double[] and a single value a Double; any other
                    // runtime type makes the cast throw InvalidCastException.
                    if (criteria.Efficiency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.Efficiency.SetConstraintValues)));
                    } else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double) criteria.Efficiency.SingletonConstraintValue)));
                    }
                    return thisPredicate;
                }

                return thisPredicate;
            }

            /// <summary>
            /// Follows the same pattern as GetEfficiency, but the column is NVARCHAR. FluidType
            /// values are therefore sent as the strings produced by ToString rather than as enum
            /// numbers.
            /// </summary>
            protected IConditional GetSeparatedFluid(SinglephaseSeparatorAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional thisPredicate = null;
                ISimpleTableReference separatorSimpleTableReference = GetSimpleTableReference("t", Model.GetEntity("E139"));

                if (criteria.SeparatedFluid.Operator == PredicateOperator.IS_NULL ||
                    criteria.SeparatedFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    thisPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(separatorSimpleTableReference.QueryEntity.GetAttribute("SeparatedFluid"), separatorSimpleTableReference), criteria.SeparatedFluid.Operator);
                    return thisPredicate;
                }

                if (criteria.SeparatedFluid.Operator != PredicateOperator.BETWEEN &&
                    criteria.SeparatedFluid.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    thisPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(separatorSimpleTableReference.QueryEntity.GetAttribute("SeparatedFluid"), separatorSimpleTableReference), criteria.SeparatedFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "SeparatedFluidDataType"));
                    if (criteria.SeparatedFluid.SetConstraintValues != null)
                    {
                        // The set is cast to List<FluidType> and copied element by element into a
                        // string array of the same length. A set of any other collection type
                        // makes the cast throw.
                        string[] values = new string[criteria.SeparatedFluid.SetConstraintValues.Count];
                        List<FluidType> temp1 = (List<FluidType>) criteria.SeparatedFluid.SetConstraintValues;
                        for (int i = 0; i < criteria.SeparatedFluid.SetConstraintValues.Count; i++)
                        {
                            values[i] = temp1[i].ToString();
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String[]) values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((String) ((FluidType) criteria.SeparatedFluid.SingletonConstraintValue).ToString())));
                    }
                    return thisPredicate;
                }

                return thisPredicate;
            }


            /// <summary>
            /// The primary key is the single Id attribute on alias "t", so row identity rests on
            /// that one column.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity("E139");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), GetSimpleTableReference("t", entity)) };
            }

            /// <summary>
            /// The entity's own attributes are handled first, and then the same conditions and
            /// bindings lists go to the base processor, so the base's parameter indexes continue
            /// after these.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                // First set up input/output criteria
                var queryFactory = new StructuredQueryFactory();

                SinglephaseSeparatorAccessor.QueryCriteria criteria = (SinglephaseSeparatorAccessor.QueryCriteria) xcriteria;

                bool queryContainsOneOrMoreOutputOnlyAttributes = true;

                // A null criterion is skipped entirely. A criterion with a null operator adds no
                // condition but can still set the ordering.
                if (criteria.Efficiency != null)
                {
                    if (criteria.Efficiency.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
                    }
                    ISimpleTableReference separatorSimpleTableReference2 = GetSimpleTableReference("t", Model.GetEntity("E139"));

                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(separatorSimpleTableReference2.QueryEntity.GetAttribute("Efficiency"), separatorSimpleTableReference2), criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);

                }
                if (criteria.SeparatedFluid != null)
                {
                    if (criteria.SeparatedFluid.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSeparatedFluid(criteria, parameterBindings));
                    }
                    // SeparatedFluid cannot be sorted. Any ordering other than NONE throws, even
                    // when no operator is set, so callers must leave its ordering at NONE.
                    if (criteria.SeparatedFluid.Ordering != Ordering.NONE)
                    {
                        throw new NotSupportedException("Ordering by SeparatedFluid is not supported.");
                    }

                }

                // The result reported to the caller comes from the base processor, which handles
                // the inherited equipment attributes.
                queryContainsOneOrMoreOutputOnlyAttributes = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Sets the entry for alias "t" after the base call, replacing any reference
                // already stored under that key.
                TableReferences["t"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("E139"), "t");

                // This code is present only so that all of the simple table references are seen as referenced by the compiler
                var entity = Model.GetEntity("E139");
                var tableReference = GetSimpleTableReference("t", entity);

                return queryContainsOneOrMoreOutputOnlyAttributes;
            }

            /// <summary>
            /// Static and shared by all processors; GetConcreteSubtypeNames returns this array
            /// itself.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new[] { "E139" };
        }

        #endregion
    }
}
