/*
 * Handles the lifecycle and query side of seabed-stored well heads. MakeNewImpl builds a
 * WellHeadSeabedImpl over the accessor's Cache and DataSource. DeleteImpl removes a well head only
 * after its own Delete succeeds. PrimeRelationship preloads the Boreholes, Source and
 * HeatTransferOptions links for a batch of well heads. The nested QueryProcessor turns well-head
 * query criteria into predicates: each condition method returns an IConditional and appends the
 * values it needs to the shared parameterBindings list, in the same order as the parameter indices
 * it hands out.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Explicit interface mapping: callers holding the equipment view get whatever
        /// MakeNewImpl(initValues) builds, typed as IImplEquipment.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }

        /// <summary>
        /// Same as the equipment mapping, but exposed through the named-item interface.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }

        /// <summary>
        /// Creates a WellHeadSeabedImpl bound to the shared Cache, this accessor and the
        /// DataSource, seeded from the init value pairs.
        /// </summary>
        protected override IImplWellHead MakeNewImpl(object[] initValuePairs)
        {
            return new WellHeadSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Same as the other mappings, but exposed through the model-item interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValues)
        {
            return MakeNewImpl(initValues);
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, so well-head queries use the WellHead root entity
        /// and the condition builders below.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, and each step runs only if the one before passed. A
        /// stale impl (IsGood false) is rejected before the cast. If the impl's own Delete returns
        /// false, base.DeleteImpl is never called. In both cases the method returns false.
        /// </summary>
        public override bool DeleteImpl(IImplWellHead impl)
        {
            return impl.IsGood &&
                      ((WellHeadSeabedImpl)impl).Delete() &&
                      base.DeleteImpl(impl);
        }

        /// <summary>
        /// Relationships this accessor does not recognise fall through to base.PrimeRelationship.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplWellHead> objects, string relationshipName, string[] propertyNames)
        {
            // Boreholes is primed as an inverse link: the borehole's WellHead property selects its
            // owner. The loaded values are then pushed into each well head through
            // UpdateBoreholesCache, so later reads can be served from that cache.
            if(relationshipName == "Boreholes")
            {
                return PrimeSimpleInverseRelationship<IImplBorehole>(objects, "WellHead", "Boreholes", propertyNames, (o) => o.WellHead, (o,value) => ((WellHeadSeabedImpl)o).UpdateBoreholesCache(value));
            }
            // Source and HeatTransferOptions are forward links held on the well head itself. The
            // second name passed to PrimeSimpleForwardRelationship is the one that differs from
            // the relationship name.
            if (relationshipName == "Source")
                return PrimeSimpleForwardRelationship<IImplSource>(objects, "Source", "seabedSource", propertyNames);
            if (relationshipName == "HeatTransferOptions")
                return PrimeSimpleForwardRelationship<IImplHeatTransferOptions>(objects, "HeatTransferOptions", "hTransferOptions", propertyNames);

            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }

        private static StringDataModelType wellHeadDataModelType = new StringDataModelType("WellHead");

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// All query plumbing comes from the equipment processor; this class adds the WellHead
            /// root and the per-property condition builders.
            /// </summary>
            public QueryProcessor(IModel metaModel) : base(metaModel)
            {
            }

            protected override string RootEntityTypeName
            {
                get { return "WellHead"; }
            }

            /// <summary>
            /// Unary operators give a predicate with no bindings. BETWEEN and NOT_BETWEEN are not
            /// handled, so they fall through and return null.
            /// </summary>
            protected IConditional GetAlhanatiCheck(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference reference = this.GetSimpleTableReference("reference1", Model.GetEntity("WellHead"));
                // IS_NULL and IS_NOT_NULL compare the ITEM_TYPE attribute directly and add nothing
                // to parameterBindings.
                if (criteria.AlhanatiCheck.Operator == PredicateOperator.IS_NULL || criteria.AlhanatiCheck.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("ITEM_TYPE"), reference), criteria.AlhanatiCheck.Operator);
                    return cond;
                }
                else if (criteria.AlhanatiCheck.Operator != PredicateOperator.BETWEEN && criteria.AlhanatiCheck.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added. For example, with two bindings already present the operand gets
                    // index 2, and the value appended below lands at index 2. Adding a binding
                    // before this line would shift the index out of step.
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("ITEM_TYPE"), reference), criteria.AlhanatiCheck.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WellHead.fluid"));
                    if (criteria.AlhanatiCheck.SetConstraintValues != null)
                    {
                        int[] list = new int[criteria.AlhanatiCheck.SetConstraintValues.Count];
                        // The cast needs the set to be a List<bool>; any other list type throws
                        // InvalidCastException. Each bool is converted to an int, so one array
                        // value is bound for the whole set.
                        var Alhanati = (List<bool>)criteria.AlhanatiCheck.SetConstraintValues;
                        for (int i = 0; i < criteria.AlhanatiCheck.SetConstraintValues.Count; i++)
                        {
                            list[i] = NamedItemSeabedImpl.ConvertToInt32Internal(Alhanati[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));
                    }
                    else
                    {
                        // With no set, the single constraint value is converted the same way and
                        // bound as a scalar.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.AlhanatiCheck.SingletonConstraintValue))));
                    }
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Same shape as the check above, but for the AMBIENT_TEMPERATURE column with a DOUBLE
            /// parameter. BETWEEN and NOT_BETWEEN again yield null.
            /// </summary>
            protected IConditional GetAmbientTemperature(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional cond = null;
                ISimpleTableReference reference = this.GetSimpleTableReference("reference1", Model.GetEntity("WellHead"));
                if (criteria.AmbientTemperature.Operator == PredicateOperator.IS_NULL || criteria.AmbientTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    cond = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("AMBIENT_TEMPERATURE"), reference), criteria.AmbientTemperature.Operator);
                    return cond;
                }
                else if (criteria.AmbientTemperature.Operator != PredicateOperator.BETWEEN && criteria.AmbientTemperature.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("AMBIENT_TEMPERATURE"), reference), criteria.AmbientTemperature.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WellHead._ambientTemperature"));
                    // The set must really be a Double[] for this cast to succeed; otherwise the
                    // single value is bound as is.
                    if (criteria.AmbientTemperature.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.AmbientTemperature.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AmbientTemperature.SingletonConstraintValue)));
                    return cond;
                }
                return cond;
            }

            /// <summary>
            /// Filters on the FLUID column by fluid identity. Each BlackOilFluid is resolved to the
            /// ITEM_ID of its existing root part, and that int is what gets bound. Operators other
            /// than the six handled here return null and add no binding.
            /// </summary>
            protected IConditional GetAssociatedBlackOilFluid(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityDefinition = Model.GetEntity("WellHead");
                ISimpleTableReference reference = this.GetSimpleTableReference("reference1", entityDefinition);
                IModel metaModel = this.Model;
                // Null checks need no parameter, so parameterBindings is left untouched.
                if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.IS_NULL);
                }
                else if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The operand index again equals the current binding count, and exactly one
                    // ITEM_ID is appended right after, which keeps indices and bindings aligned.
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WellHead.fluid", 0));
                    // GetRootPart is called with OnlyExisting, so the ITEM_ID is read from a part
                    // that already exists rather than a newly created one.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID"))));
                    return cond;
                }
                else if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WellHead.fluid", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID"))));
                    return cond;
                }
                else if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.IN)
                {
                    // IN binds an int array when a set is given. For example, fluids whose root
                    // parts have ITEM_IDs 7 and 12 bind {7, 12} at this operand's index.
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WellHead.fluid", 0));
                    if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
                    {
                        int[] object_ids = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++)
                        {
                            // The set must be an IList<BlackOilFluid>; each element is resolved
                            // through ToImpl, one at a time, in list order.
                            object_ids[i] = ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(object_ids)));
                    }
                    else
                    {
                        // Without a set, IN binds only the single value's ITEM_ID.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID"))));
                    }
                    return cond;
                }
                else if (criteria.AssociatedBlackOilFluid.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN, with the same set-or-single binding rules.
                    IConditional cond = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("FLUID"), reference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "WellHead.fluid", 0));
                    if (criteria.AssociatedBlackOilFluid.SetConstraintValues != null)
                    {
                        int[] object_ids = new int[criteria.AssociatedBlackOilFluid.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.AssociatedBlackOilFluid.SetConstraintValues.Count; i++)
                        {
                            object_ids[i] = ToImpl<BlackOilFluidSeabedImpl>(((IList<BlackOilFluid>)criteria.AssociatedBlackOilFluid.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(object_ids)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<BlackOilFluidSeabedImpl>(criteria.AssociatedBlackOilFluid.SingletonConstraintValue).GetRootPart(EntityCreateOption.OnlyExisting).GetInt("ITEM_ID"))));
                    }
                    return cond;
                }
                // Any other operator gives no condition and leaves parameterBindings unchanged.
                return null;
            }
        }
    }
}
