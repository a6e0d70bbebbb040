/*
 * Maps black-oil calibration domain objects onto the "ModelItem" entity of a data store, and turns
 * typed query criteria into query predicates. The outer accessor does not build implementation
 * objects itself. Each create, load, existence or lookup call takes a type name from a root part
 * or durable id and finds a list of delegate accessors for that name in a lazily built dictionary.
 * It then hands the call to the first delegate that accepts it. The nested QueryProcessor turns
 * each of five correlation criteria into at most one condition and one bound parameter value, then
 * lets its base class handle the remaining criteria. A property-to-attribute mapping tells the
 * base class which column backs each accessor property.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using JetBrains.Annotations;

    /// <summary>
    /// <b>BlackOilCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilCalibration mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>BlackOilCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilCalibration mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class BlackOilCalibrationSeabedImplAccessor : ImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// One instance is shared by every accessor of this type, and DataModelType returns it, so
        /// all of them report the same "ModelItem" data model type.
        /// </summary>
        private static readonly StringDataModelType m_DataModelType = new StringDataModelType("ModelItem");

        /// <summary>
        /// Null until the first read through ImplAccessorsByConcreteTypeName. Only the
        /// CompareExchange in that getter writes it, so once set it stays the same dictionary for
        /// the life of the accessor.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>>> m_ImplAccessorsByConcreteTypeName;

        protected override StringDataModelType DataModelType => m_DataModelType;

        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>>> ImplAccessorsByConcreteTypeName
        {
            get
            {
                // The null check skips building the map on every read after the first. A thread
                // that sees null here may still lose the race below.
                if (m_ImplAccessorsByConcreteTypeName == null)
                {
                    // If two threads race, both may build a dictionary, but CompareExchange stores
                    // only the one that arrives while the field is still null and the other is
                    // discarded. The cost is an occasional extra call to
                    // MakeImplAccessorsByConcreteTypeName, which asks the host for an accessor.
                    Interlocked.CompareExchange(ref m_ImplAccessorsByConcreteTypeName, MakeImplAccessorsByConcreteTypeName(), null);
                }
                // Reads the field again instead of keeping the locally built dictionary, so every
                // caller gets the dictionary that won the race.
                return m_ImplAccessorsByConcreteTypeName;
            }
        }

        /// <summary>
        /// Private, so instances come only from the static Create factory below.
        /// </summary>
        private BlackOilCalibrationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
        }

        /// <summary>
        /// UsedImplicitly is the JetBrains annotation for a member reached in ways static analysis
        /// cannot see. The call goes straight to the base class OnImplRemoving, so any override of
        /// OnImplRemoving in this class is not run, and the base result is returned unchanged.
        /// </summary>
        [UsedImplicitly]
        internal bool DoRemoveOnly(IImplBlackOilCalibration impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Each of the five protected helpers below handles one criterion in the same way. IS_NULL
        /// and IS_NOT_NULL give a unary predicate with no bound value. Other operators except
        /// BETWEEN and NOT_BETWEEN give a binary predicate against one new parameter.
        /// MakeQueryFromCriteria collects the non-null results into the caller's condition list.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Construction and Destruction (including Static Factory Methods)

            /// <summary>
            /// The meta model is passed to the base class, which exposes it as Model. The helpers
            /// use Model to look up the "ModelItem" entity definition.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            /// <summary>
            /// The rooted entity type name.
            /// </summary>
            protected override string RootEntityTypeName => "ModelItem";

            /// <summary>
            /// Builds the condition for GasCompressCorrelation against the attribute of the same
            /// name. The helper appends to parameterBindings only in the binary-operator branch,
            /// and appends exactly one value there.
            /// </summary>
            protected IConditional GetGasCompressCorrelation(BlackOilCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional andPredicate = null;
                // Every helper and GetPrimaryKeyAttributes ask for the same "IMPLVALUE" alias on
                // the ModelItem entity, so all their operands name the same table reference.
                ISimpleTableReference simpleTable0 = GetSimpleTableReference("IMPLVALUE", Model.GetEntity("ModelItem"));
                // Null checks need no value, so parameterBindings is left untouched and no
                // parameter index is used up.
                if (criteria.GasCompressCorrelation.Operator == PredicateOperator.IS_NULL || criteria.GasCompressCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    andPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("GasCompressCorrelation"), simpleTable0), criteria.GasCompressCorrelation.Operator);
                    return andPredicate;
                }
                if (criteria.GasCompressCorrelation.Operator != PredicateOperator.BETWEEN && criteria.GasCompressCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand is numbered with parameterBindings.Count before the
                    // value is added, so the index matches the slot the value fills. For example,
                    // with 2 bindings already present, the operand gets index 2 and the value
                    // appended below lands at index 2. The operand is typed NVARCHAR, so enum
                    // values are bound as strings through ConvertToString.
                    andPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("GasCompressCorrelation"), simpleTable0), criteria.GasCompressCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "1"));
                    if (criteria.GasCompressCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.GasCompressCorrelation.SetConstraintValues.Count];
                        // The cast requires the set to be a List<GasZCorrelation>. Any other IList
                        // implementation throws InvalidCastException here.
                        var SetConstraintValues = (List<GasZCorrelation>) criteria.GasCompressCorrelation.SetConstraintValues;
                        for (int i = 0; i < criteria.GasCompressCorrelation.SetConstraintValues.Count; i++)
                        {
                            values[i] = BlackOilCalibrationSeabedImpl.ConvertToString(SetConstraintValues[i]);
                        }

                        // The whole set is bound as one array-valued parameter, so the single
                        // operand index above still refers to exactly one binding. An empty set
                        // binds an empty string array.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Without a set, the singleton value is converted and bound in the same
                        // slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilCalibrationSeabedImpl.ConvertToString(criteria.GasCompressCorrelation.SingletonConstraintValue))));
                    }

                    return andPredicate;
                }
                return andPredicate;
            }

            /// <summary>
            /// Same three-way split as GetGasCompressCorrelation, applied to the GasViscCorrelation
            /// attribute.
            /// </summary>
            protected IConditional GetGasViscCorrelation(BlackOilCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional andPredicate = null;
                ISimpleTableReference simpleTable0 = GetSimpleTableReference("IMPLVALUE", Model.GetEntity("ModelItem"));
                if (criteria.GasViscCorrelation.Operator == PredicateOperator.IS_NULL || criteria.GasViscCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    andPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("GasViscCorrelation"), simpleTable0), criteria.GasViscCorrelation.Operator);
                    return andPredicate;
                }
                if (criteria.GasViscCorrelation.Operator != PredicateOperator.BETWEEN && criteria.GasViscCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    andPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("GasViscCorrelation"), simpleTable0), criteria.GasViscCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "1"));
                    if (criteria.GasViscCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.GasViscCorrelation.SetConstraintValues.Count];
                        // The cast requires a List<GasViscosityCorrelation>, or it throws
                        // InvalidCastException.
                        var SetConstraintValues = (List<GasViscosityCorrelation>) criteria.GasViscCorrelation.SetConstraintValues;
                        for (int i = 0; i < criteria.GasViscCorrelation.SetConstraintValues.Count; i++)
                        {
                            values[i] = BlackOilCalibrationSeabedImpl.ConvertToString(SetConstraintValues[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilCalibrationSeabedImpl.ConvertToString(criteria.GasViscCorrelation.SingletonConstraintValue))));
                    }

                    return andPredicate;
                }
                return andPredicate;
            }

            /// <summary>
            /// Same pattern for the LiveOilViscCorrelation attribute. Its set values must arrive as
            /// a List&lt;LiveOilViscosityCorrelation&gt;.
            /// </summary>
            protected IConditional GetLiveOilViscCorrelation(BlackOilCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional andPredicate = null;
                ISimpleTableReference simpleTable0 = GetSimpleTableReference("IMPLVALUE", Model.GetEntity("ModelItem"));
                if (criteria.LiveOilViscCorrelation.Operator == PredicateOperator.IS_NULL || criteria.LiveOilViscCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    andPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("LiveOilViscCorrelation"), simpleTable0), criteria.LiveOilViscCorrelation.Operator);
                    return andPredicate;
                }
                if (criteria.LiveOilViscCorrelation.Operator != PredicateOperator.BETWEEN && criteria.LiveOilViscCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index again equals the binding count at this moment, so the
                    // order in which helpers run decides which index each value receives.
                    andPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("LiveOilViscCorrelation"), simpleTable0), criteria.LiveOilViscCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "1"));
                    if (criteria.LiveOilViscCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.LiveOilViscCorrelation.SetConstraintValues.Count];
                        var SetConstraintValues = (List<LiveOilViscosityCorrelation>) criteria.LiveOilViscCorrelation.SetConstraintValues;
                        for (int i = 0; i < criteria.LiveOilViscCorrelation.SetConstraintValues.Count; i++)
                        {
                            values[i] = BlackOilCalibrationSeabedImpl.ConvertToString(SetConstraintValues[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilCalibrationSeabedImpl.ConvertToString(criteria.LiveOilViscCorrelation.SingletonConstraintValue))));
                    }

                    return andPredicate;
                }
                return andPredicate;
            }

            /// <summary>
            /// Same pattern for the OilFVFCorrelation attribute.
            /// </summary>
            protected IConditional GetOilFVFCorrelation(BlackOilCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional andPredicate = null;
                ISimpleTableReference simpleTable0 = GetSimpleTableReference("IMPLVALUE", Model.GetEntity("ModelItem"));
                if (criteria.OilFVFCorrelation.Operator == PredicateOperator.IS_NULL || criteria.OilFVFCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    andPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("OilFVFCorrelation"), simpleTable0), criteria.OilFVFCorrelation.Operator);
                    return andPredicate;
                }
                if (criteria.OilFVFCorrelation.Operator != PredicateOperator.BETWEEN && criteria.OilFVFCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    andPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("OilFVFCorrelation"), simpleTable0), criteria.OilFVFCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "1"));
                    if (criteria.OilFVFCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.OilFVFCorrelation.SetConstraintValues.Count];
                        // The set is cast to List<OilDensityCorrelation>, so callers must supply
                        // that list type for this criterion or the cast throws.
                        var SetConstraintValues = (List<OilDensityCorrelation>) criteria.OilFVFCorrelation.SetConstraintValues;
                        for (int i = 0; i < criteria.OilFVFCorrelation.SetConstraintValues.Count; i++)
                        {
                            values[i] = BlackOilCalibrationSeabedImpl.ConvertToString(SetConstraintValues[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilCalibrationSeabedImpl.ConvertToString(criteria.OilFVFCorrelation.SingletonConstraintValue))));
                    }

                    return andPredicate;
                }
                return andPredicate;
            }

            /// <summary>
            /// The criteria property is SolutionGas but the stored attribute is
            /// "SolutionGasFormula". This matches the entry for "SolutionGasFormula" in
            /// GetPartAndAttributeForProperty.
            /// </summary>
            protected IConditional GetSolutionGas(BlackOilCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional andPredicate = null;
                ISimpleTableReference simpleTable0 = GetSimpleTableReference("IMPLVALUE", Model.GetEntity("ModelItem"));
                if (criteria.SolutionGas.Operator == PredicateOperator.IS_NULL || criteria.SolutionGas.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    andPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("SolutionGasFormula"), simpleTable0), criteria.SolutionGas.Operator);
                    return andPredicate;
                }
                if (criteria.SolutionGas.Operator != PredicateOperator.BETWEEN && criteria.SolutionGas.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    andPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTable0.QueryEntity.GetAttribute("SolutionGasFormula"), simpleTable0), criteria.SolutionGas.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "1"));
                    if (criteria.SolutionGas.SetConstraintValues != null)
                    {
                        var values = new string[criteria.SolutionGas.SetConstraintValues.Count];
                        // The cast requires a List<SolutionGasCorrelation>, or it throws
                        // InvalidCastException.
                        var SetConstraintValues = (List<SolutionGasCorrelation>) criteria.SolutionGas.SetConstraintValues;
                        for (int i = 0; i < criteria.SolutionGas.SetConstraintValues.Count; i++)
                        {
                            values[i] = BlackOilCalibrationSeabedImpl.ConvertToString(SetConstraintValues[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilCalibrationSeabedImpl.ConvertToString(criteria.SolutionGas.SingletonConstraintValue))));
                    }

                    return andPredicate;
                }
                return andPredicate;
            }

            /// <summary>
            /// The primary key is a single column: SYSTEM_ID of ModelItem, read through the same
            /// "IMPLVALUE" alias the criteria helpers use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity0 = Model.GetEntity("ModelItem");
                return new IOperand[]{
                    StarfishQueryFactory.CreateAttributeOperand(entity0.GetAttribute("SYSTEM_ID"), GetSimpleTableReference("IMPLVALUE", entity0))
                };
            }

            /// <summary>
            /// Criteria are processed in a fixed order: SolutionGas, OilFVFCorrelation,
            /// LiveOilViscCorrelation, GasCompressCorrelation, GasViscCorrelation, then the base
            /// class. Because parameter indices come from the running binding count, reordering
            /// these blocks changes which index each value receives.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // Any criteria object that is not a BlackOilCalibrationAccessor.QueryCriteria
                // throws InvalidCastException before anything is added.
                BlackOilCalibrationAccessor.QueryCriteria criteria = (BlackOilCalibrationAccessor.QueryCriteria) xcriteria;
                bool valid = true;

                // A null criterion is skipped entirely. A criterion with a null Operator adds no
                // condition, but its Ordering is still checked.
                if (criteria.SolutionGas != null)
                {
                    if (criteria.SolutionGas.Operator != null)
                        AddIfNonNull(conditions, GetSolutionGas(criteria, parameterBindings));
                    // Ordering by any of these five attributes is rejected. Conditions and
                    // bindings added by earlier blocks stay in the caller's lists when the
                    // exception propagates.
                    if (criteria.SolutionGas.Ordering != 0)
                    {
                        throw new NotSupportedException("Ordering by SolutionGas is not supported.");
                    }
                }

                if (criteria.OilFVFCorrelation != null)
                {
                    if (criteria.OilFVFCorrelation.Operator != null)
                        AddIfNonNull(conditions, GetOilFVFCorrelation(criteria, parameterBindings));
                    if (criteria.OilFVFCorrelation.Ordering != 0)
                    {
                        throw new NotSupportedException("Ordering by OilFVFCorrelation is not supported.");
                    }
                }

                if (criteria.LiveOilViscCorrelation != null)
                {
                    if (criteria.LiveOilViscCorrelation.Operator != null)
                        AddIfNonNull(conditions, GetLiveOilViscCorrelation(criteria, parameterBindings));
                    if (criteria.LiveOilViscCorrelation.Ordering != 0)
                    {
                        throw new NotSupportedException("Ordering by LiveOilViscCorrelation is not supported.");
                    }
                }

                if (criteria.GasCompressCorrelation != null)
                {
                    if (criteria.GasCompressCorrelation.Operator != null)
                        AddIfNonNull(conditions, GetGasCompressCorrelation(criteria, parameterBindings));
                    if (criteria.GasCompressCorrelation.Ordering != 0)
                    {
                        throw new NotSupportedException("Ordering by GasCompressCorrelation is not supported.");
                    }
                }

                if (criteria.GasViscCorrelation != null)
                {
                    if (criteria.GasViscCorrelation.Operator != null)
                        AddIfNonNull(conditions, GetGasViscCorrelation(criteria, parameterBindings));
                    if (criteria.GasViscCorrelation.Ordering != 0)
                    {
                        throw new NotSupportedException("Ordering by GasViscCorrelation is not supported.");
                    }
                }

                // The returned flag comes only from the base class. The five blocks above never
                // set it to false.
                valid = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                return valid;
            }

            /// <summary>
            /// Returns the shared static array of concrete subtype names.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Holds the same two type names that IsCompatibleRootPart accepts.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
            new[]{"BlackOilCalibrationSeabed", "ModelItem"};
        }

        /// <summary>
        /// Each explicit interface member for IImplModelItem or IImplBlackOilCalibration routes to
        /// the single public override. The IImplModelItem versions compile because
        /// IImplBlackOilCalibration converts implicitly to IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }

        IImplBlackOilCalibration IAbstractEntityImplAccessor<IImplBlackOilCalibration>.GetImpl(DurableId DurableId)
        {
            return GetImpl(DurableId);
        }

        /// <summary>
        /// Builds a map with a single key, "ModelItem", whose list holds one delegate: the host's
        /// accessor for IImplSinglePointCalibration on this data source. The cast throws
        /// InvalidCastException if that accessor does not implement
        /// IAbstractEntityImplAccessor&lt;IImplBlackOilCalibration&gt;.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>>> MakeImplAccessorsByConcreteTypeName()
        {
            var implAccessorsByConcreteTypeName = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>>>();
            implAccessorsByConcreteTypeName.Add("ModelItem", new IAbstractEntityImplAccessor<IImplBlackOilCalibration>[]{
                (IAbstractEntityImplAccessor<IImplBlackOilCalibration>) Host.Admin.GetImplAccessor(DataSource, typeof(IImplSinglePointCalibration))
            });
            return implAccessorsByConcreteTypeName;
        }

        private IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>> GetImplAccessorsForImplTypeName(string typeName)
        {
            IList<IAbstractEntityImplAccessor<IImplBlackOilCalibration>> implAccessors;
            // The Dictionary indexer throws KeyNotFoundException for any name without an entry,
            // and ArgumentNullException for null. So MakeNewImpl, CreateImpl, GetImpl and HasImpl
            // throw for such names instead of returning null or false.
            implAccessors = ImplAccessorsByConcreteTypeName[typeName];
            return implAccessors;
        }

        /// <summary>
        /// Retrieves the part and attribute that is mapped for a given
        /// type-specialized accessor property, making sure of the necessary supporting
        /// .NET Framework supporting data structures.
        /// </summary>
        ///
        /// <param name="propertyName">
        /// The accessor property for which to fetch the mapping information.
        /// </param>
        /// <param name="partName">
        /// The part name that is mapped for the given accessor property.
        /// </param>
        /// <param name="attributeNames">
        /// The attributes that are mapped for the given accessor property.
        /// </param>
        ///
        /// <returns>
        /// true if a mapping is known for the given accessor property.
        /// </returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each mapped property resolves to a null part name and a single attribute. Most keep
            // their own name, while Name maps to NAME and Property1 to Property3 map to
            // ATTRIBUTE_1 to ATTRIBUTE_3. Any other name falls through to the base class, whose
            // result and out values are passed back unchanged.
            switch (propertyName)
            {
                case "SolutionGasFormula" :
                    partName = null;
                    attributeNames = new string[]{"SolutionGasFormula"};
                    return true;
                case "OilFVFCorrelation" :
                    partName = null;
                    attributeNames = new string[]{"OilFVFCorrelation"};
                    return true;
                case "LiveOilViscCorrelation" :
                    partName = null;
                    attributeNames = new string[]{"LiveOilViscCorrelation"};
                    return true;
                case "GasCompressCorrelation" :
                    partName = null;
                    attributeNames = new string[]{"GasCompressCorrelation"};
                    return true;
                case "GasViscCorrelation" :
                    partName = null;
                    attributeNames = new string[]{"GasViscCorrelation"};
                    return true;
                case "SYSTEM_ID" :
                    partName = null;
                    attributeNames = new string[]{"SYSTEM_ID"};
                    return true;
                case "Name" :
                    partName = null;
                    attributeNames = new string[]{"NAME"};
                    return true;
                case "Property1" :
                    partName = null;
                    attributeNames = new string[]{"ATTRIBUTE_1"};
                    return true;
                case "Property2" :
                    partName = null;
                    attributeNames = new string[]{"ATTRIBUTE_2"};
                    return true;
                case "Property3" :
                    partName = null;
                    attributeNames = new string[]{"ATTRIBUTE_3"};
                    return true;
            }
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Retrieves the part name, conditions and query-parameter values appropriate
        /// for fetching the attributes associated with a given part.
        /// </summary>
        ///
        /// <param name="partName">
        /// The name of the part for which to fetch the retrieval requirements.
        /// </param>
        /// <param name="metaModel">
        /// The data model from which to get entity/attribute definitions.
        /// </param>
        /// <param name="queryFactory">
        /// A query factory that affects the interpretation of factory methods and the structures they produce.
        /// </param>
        /// <param name="getSimpleTableReference">
        /// A reference to a method to fetch or create simple table references contextually-specialized for the attribute(s) that will be retrieved.
        /// </param>
        /// <param name="tableReferences">
        /// A dictionary of different contextual uses of a given simple table,
        /// indexed by alias.
        /// </param>
        /// <param name="parameterBindings">
        /// A list of ValueOperand parameters referenced by criteria-based
        /// query building (logic).
        /// </param>
        /// <param name="conditions">
        /// A list of conditionals referenced by criteria-based query building (logic).
        /// </param>
        /// <param name="joins">
        /// A list of joins referenced by criteria-based query building (logic).
        /// </param>
        /// <param name="otherAttributes">
        /// A list of attribute names to carry through a projection along with the attributes for which this part are used.
        /// </param>
        ///
        /// <returns>
        /// The appropriate part name, conditions and query-parameter values known
        /// to be needed to fetch the attributes that this part provides any values
        /// for.
        /// </returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // The ModelItem table reference is requested through the caller's delegate with the
            // same "IMPLVALUE" alias used elsewhere in this accessor.
            var itemEntity = metaModel.GetEntity("ModelItem");
            var simpleTable0 = getSimpleTableReference("IMPLVALUE", itemEntity);

            string.IsNullOrEmpty(partName);

            // Returns an empty array for every partName, null or not. This method itself adds
            // nothing to conditions, parameterBindings, joins or otherAttributes.
            return new string[0];
        }

        /// <summary>
        /// A factory method for an implementation accessor that sits on a per-domain-object-type
        /// basis over a given IOdtDataSource and wraps a given database.
        /// </summary>
        ///
        /// <param name="dataSource">
        /// The IOdtDataSource to access.
        /// </param>
        /// <param name="host">
        /// The domain object host object in which new domain object implementation
        /// objects will be created, loaded, or made accessible for the duration of their
        /// cached life-times.
        /// </param>
        /// <param name="associationService">
        /// An object that tracks association-traversals.
        /// </param>
        ///
        /// <returns>
        /// A new ImplAccessor object that represents IImplBlackOilCalibration objects as
        /// rows in a given database instance.
        /// </returns>
        internal static BlackOilCalibrationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // The constructor is private, so this factory is the only way to get an instance. Each
            // call returns a new accessor with its own lazily built delegate map.
            return new BlackOilCalibrationSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Both explicit MakeNewImpl members route to the protected override that takes a root
        /// part.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplBlackOilCalibration IAbstractEntityImplAccessor<IImplBlackOilCalibration>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Keyed by the root part's type name. For "ModelItem", the list holds one delegate. If
        /// IsCompatibleRootPart accepts the part and the delegate's MakeNewImpl returns an object,
        /// that object is returned. Otherwise the loop ends and the result is null.
        /// </summary>
        protected override IImplBlackOilCalibration MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            var implAccessors = GetImplAccessorsForImplTypeName(rootPart.Type.ToString());

            // find an accessor that can handle the rootPart ...
            for (int i = 0; i < implAccessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplBlackOilCalibration> ctia = implAccessors[i];

                // Delegates that reject the part are skipped, so a later delegate in the list can
                // still handle it.
                if (ctia.IsCompatibleRootPart(rootPart))
                {
                    IImplBlackOilCalibration instance = ctia.MakeNewImpl(rootPart);

                    // A compatible delegate that returns null does not stop the search; the next
                    // delegate is tried.
                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Building from initial value pairs is refused for every input, so callers must go through
        /// a root part.
        /// </summary>
        protected override IImplBlackOilCalibration MakeNewImpl(object[] initValuePairs)
        {
            throw new NotSupportedException("Creation from initial value pairs is not supported.");
        }

        /// <summary>
        /// Same search as MakeNewImpl, but it calls each delegate's CreateImpl and returns the
        /// untyped implementation. The result is null when no compatible delegate produces one.
        /// </summary>
        public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
        {
            var implAccessors = GetImplAccessorsForImplTypeName(rootPart.Type.ToString());

            // find an accessor that can handle the rootPart ...
            for (int i = 0; i < implAccessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplBlackOilCalibration> ctia = implAccessors[i];

                if (ctia.IsCompatibleRootPart(rootPart))
                {
                    IDomainObjectImpl instance = ctia.CreateImpl(rootPart);

                    if (instance != null)
                    {
                        return instance;
                    }
                }
            }
            return null;
        }

        public override bool DeleteImpl(IImplBlackOilCalibration impl)
        {
            // The && chain short-circuits. Delete runs only for an implementation whose IsGood is
            // true, and base.DeleteImpl runs only if Delete returned true, so any false stops the
            // chain and returns false. The cast throws InvalidCastException for an implementation
            // that is not a BlackOilCalibrationSeabedImpl.
            return impl.IsGood && ((BlackOilCalibrationSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
        }

        public override IImplBlackOilCalibration GetImpl(DurableId DurableId)
        {
            // The lookup key comes from the type name stored in the durable id, via
            // ObjectId.TypeNameOf.
            var implAccessors = GetImplAccessorsForImplTypeName(ObjectId.TypeNameOf(DurableId));

            // find an accessor that can handle the durable id ...
            for (int i = 0; i < implAccessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplBlackOilCalibration> ctia = implAccessors[i];

                // Unlike MakeNewImpl, there is no compatibility check: each delegate is asked in
                // turn, and the first non-null result wins.
                IImplBlackOilCalibration instance = ctia.GetImpl(DurableId);

                if (instance != null)
                {
                    return instance;
                }
            }
            return null;
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }

        bool IAbstractEntityImplAccessor<IImplBlackOilCalibration>.HasImpl(DurableId DurableId)
        {
            return HasImpl(DurableId);
        }

        /// <summary>
        /// Returns true as soon as any delegate for the id's type name reports the object. Returns
        /// false only after every delegate has said no.
        /// </summary>
        public override bool HasImpl(DurableId DurableId)
        {
            var implAccessors = GetImplAccessorsForImplTypeName(ObjectId.TypeNameOf(DurableId));

            // find an accessor that can handle the durable id ...
            for (int i = 0; i < implAccessors.Count; i++)
            {
                IAbstractEntityImplAccessor<IImplBlackOilCalibration> ctia = implAccessors[i];

                if (ctia.HasImpl(DurableId))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // string.Equals(string) is an ordinal, case-sensitive comparison, so a root part type
            // of "modelitem" is rejected. Only "BlackOilCalibrationSeabed" and "ModelItem", the
            // names in ms_ConcreteSubtypeNames, return true.
            if ("BlackOilCalibrationSeabed".Equals(obj.Type.ToString()))
            {
                return true;
            }

            if ("ModelItem".Equals(obj.Type.ToString()))
            {
                return true;
            }
            return false;
        }
    }
}
