/*
 * Builds queries, Impl objects and delete handling for the BlackOilThermalData entity in the
 * Seabed data store. The nested QueryProcessor reads a BlackOilThermalDataAccessor.QueryCriteria
 * attribute by attribute. For each set attribute it adds a condition on the BlackOilThermalData
 * table alias, appends one value to parameterBindings for each binary predicate, and records any
 * ordering. It then hands the same criteria to the ModelItem processor for the inherited
 * attributes. The outer accessor maps property names to column attributes, creates
 * BlackOilThermalDataSeabedImpl instances from init values or a root data object, and passes each
 * removal through the facade accessor so a facade can veto it; the explicit
 * IAbstractEntityImplAccessor members expose the same lookups typed as IImplModelItem.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>BlackOilThermalDataSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilThermalData mapped to the Seabed data store.
    /// </summary>
    [Description("<b>BlackOilThermalDataSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilThermalData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class BlackOilThermalDataSeabedImplAccessor : ImplAccessor<IImplBlackOilThermalData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Query processor for the BlackOilThermalData entity. It builds conditions only for the
        /// eight attributes declared on this entity. Inherited ModelItem attributes, and the value
        /// MakeQueryFromCriteria finally returns, come from the base processor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Passes the meta model straight to the base processor; this constructor does no setup
            /// of its own.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Root entity name for queries built here; it matches the name passed to
            /// Model.GetEntity throughout this class, so both must change together.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "BlackOilThermalData"; }
            }

            /// <summary>
            /// Returns the shared static array itself, not a copy, so a caller that writes into it
            /// changes the subtype list for every processor instance.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() 
            {
                return BlackOilThermalDataSeabedImplAccessor.QueryProcessor.ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Holds one name, equal to the root entity name, so queries select BlackOilThermalData
            /// rows and no further concrete subtype.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]
            {
                "BlackOilThermalData" 
            };

            /// <summary>
            /// Builds the condition for the enum-valued EnthalpyCalcMethod attribute. The enum is
            /// stored as text, so the placeholder is typed NVARCHAR and every enum value goes
            /// through BlackOilThermalDataSeabedImpl.ConvertToString before it is bound; the
            /// double-valued builders below skip that conversion.
            /// </summary>
            protected IConditional GetEnthalpyCalcMethod(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                // Resolves the table reference under the BlackOilThermalData alias, so the
                // attribute operand is qualified by the same alias that MakeQueryFromCriteria
                // registers in TableReferences.
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                // IS_NULL and IS_NOT_NULL take no value, so a unary predicate is returned at once
                // and parameterBindings is left untouched; the next placeholder index is
                // unchanged.
                if (criteria.EnthalpyCalcMethod.Operator == PredicateOperator.IS_NULL || criteria.EnthalpyCalcMethod.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("EnthalpyCalcMethod"), st),
                        criteria.EnthalpyCalcMethod.Operator);
                    return condition;
                }

                // Every other operator except the two range operators becomes a binary predicate
                // with exactly one placeholder on its right side.
                if (criteria.EnthalpyCalcMethod.Operator != PredicateOperator.BETWEEN && criteria.EnthalpyCalcMethod.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the value
                    // is appended, so it points at the binding added just below. For example, with
                    // two earlier bindings the operand gets index 2 and the new value lands at
                    // position 2, raising the count to 3. Each path through this branch must add
                    // exactly one binding, or every later index would point at the wrong value.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("EnthalpyCalcMethod"), st),
                        criteria.EnthalpyCalcMethod.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "EnthalpyCalcMethod"));
                    // A non-null SetConstraintValues means a set constraint. The whole set is
                    // bound as one array value behind a single placeholder, not as one parameter
                    // per element.
                    if (criteria.EnthalpyCalcMethod.SetConstraintValues != null)
                    {
                        // Convert the column value to the proper enulation type
                        string[] constraintValues = new string[criteria.EnthalpyCalcMethod.SetConstraintValues.Count];
                        // The cast needs the criteria to hold exactly a
                        // List<EnthalpyCalculationMethod>; any other IList implementation throws
                        // InvalidCastException here, before any binding is added.
                        List<EnthalpyCalculationMethod> convertedList = (List<EnthalpyCalculationMethod>)criteria.EnthalpyCalcMethod.SetConstraintValues;
                        for (int i = 0; i < criteria.EnthalpyCalcMethod.SetConstraintValues.Count; i++)
                        {
                            // Each enum value is turned into its stored string form at the same
                            // index, so the string array keeps the set's order; a set of two
                            // methods yields a two-element array bound as one parameter.
                            constraintValues[i] = BlackOilThermalDataSeabedImpl.ConvertToString(convertedList[i]);
                        }

                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(constraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    BlackOilThermalDataSeabedImpl.ConvertToString((EnthalpyCalculationMethod)criteria.EnthalpyCalcMethod.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // Reached for BETWEEN and NOT_BETWEEN. The null result is dropped by AddIfNonNull
                // in MakeQueryFromCriteria, and no binding has been added.
                return condition;
            }

            /// <summary>
            /// Builds the GasConductivity condition on a DOUBLE column. The steps match the enum
            /// builder, except that set values are cast straight to double[] and a single value is
            /// unboxed to double, with no string conversion.
            /// </summary>
            protected IConditional GetGasConductivity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                // Null tests return a unary predicate and consume no parameter slot.
                if (criteria.GasConductivity.Operator == PredicateOperator.IS_NULL || criteria.GasConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasConductivity"), st),
                        criteria.GasConductivity.Operator);
                    return condition;
                }

                if (criteria.GasConductivity.Operator != PredicateOperator.BETWEEN && criteria.GasConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index equals the current binding count, so it addresses the
                    // value appended in one of the two branches that follow.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasConductivity"), st),
                        criteria.GasConductivity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasConductivity"));
                    // A set constraint must already be a double[], or the cast throws
                    // InvalidCastException. The singleton path unboxes SingletonConstraintValue,
                    // which throws if the value is null or holds another boxed type, such as an
                    // int or a float.
                    if (criteria.GasConductivity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.GasConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.GasConductivity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the GasHeatCapacity condition. It adds at most one entry to
            /// parameterBindings, and only for a binary predicate, so the caller's count grows by 0
            /// or 1.
            /// </summary>
            protected IConditional GetGasHeatCapacity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                // A null test needs no bound value, so the method returns before the placeholder
                // is created.
                if (criteria.GasHeatCapacity.Operator == PredicateOperator.IS_NULL || criteria.GasHeatCapacity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasHeatCapacity"), st),
                        criteria.GasHeatCapacity.Operator);
                    return condition;
                }

                if (criteria.GasHeatCapacity.Operator != PredicateOperator.BETWEEN && criteria.GasHeatCapacity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed DOUBLE and indexed by the current count; its value
                    // is appended right after.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasHeatCapacity"), st),
                        criteria.GasHeatCapacity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "GasHeatCapacity"));
                    if (criteria.GasHeatCapacity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.GasHeatCapacity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.GasHeatCapacity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the LatentHeatOfVaporization condition on a DOUBLE column, using the same
            /// unary, binary and set-or-singleton cases as the other numeric builders.
            /// </summary>
            protected IConditional GetLatentHeatOfVaporization(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                if (criteria.LatentHeatOfVaporization.Operator == PredicateOperator.IS_NULL || criteria.LatentHeatOfVaporization.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("LatentHeatOfVaporization"), st),
                        criteria.LatentHeatOfVaporization.Operator);
                    return condition;
                }

                if (criteria.LatentHeatOfVaporization.Operator != PredicateOperator.BETWEEN && criteria.LatentHeatOfVaporization.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The binary predicate compares the column with placeholder number
                    // parameterBindings.Count, which is filled by the append below.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("LatentHeatOfVaporization"), st),
                        criteria.LatentHeatOfVaporization.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "LatentHeatOfVaporization"));
                    if (criteria.LatentHeatOfVaporization.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.LatentHeatOfVaporization.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.LatentHeatOfVaporization.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the OilConductivity condition. The returned predicate is always qualified by
            /// the BlackOilThermalData alias, never by a ModelItem alias.
            /// </summary>
            protected IConditional GetOilConductivity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                if (criteria.OilConductivity.Operator == PredicateOperator.IS_NULL || criteria.OilConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilConductivity"), st),
                        criteria.OilConductivity.Operator);
                    return condition;
                }

                if (criteria.OilConductivity.Operator != PredicateOperator.BETWEEN && criteria.OilConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is taken before appending, so indices stay contiguous from zero
                    // across all the builders called in one MakeQueryFromCriteria run.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilConductivity"), st),
                        criteria.OilConductivity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OilConductivity"));
                    if (criteria.OilConductivity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.OilConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.OilConductivity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the OilHeatCapacity condition. A set constraint becomes one double-array
            /// binding, a singleton becomes one double binding, and a null test adds none.
            /// </summary>
            protected IConditional GetOilHeatCapacity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                if (criteria.OilHeatCapacity.Operator == PredicateOperator.IS_NULL || criteria.OilHeatCapacity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilHeatCapacity"), st),
                        criteria.OilHeatCapacity.Operator);
                    return condition;
                }

                if (criteria.OilHeatCapacity.Operator != PredicateOperator.BETWEEN && criteria.OilHeatCapacity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The DOUBLE placeholder at the current count is paired with the value
                    // appended just after.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilHeatCapacity"), st),
                        criteria.OilHeatCapacity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "OilHeatCapacity"));
                    if (criteria.OilHeatCapacity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.OilHeatCapacity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.OilHeatCapacity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the WaterConductivity condition. It returns the unary predicate for null
            /// tests, the binary predicate otherwise, and null for the range operators.
            /// </summary>
            protected IConditional GetWaterConductivity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                if (criteria.WaterConductivity.Operator == PredicateOperator.IS_NULL || criteria.WaterConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterConductivity"), st),
                        criteria.WaterConductivity.Operator);
                    return condition;
                }

                if (criteria.WaterConductivity.Operator != PredicateOperator.BETWEEN && criteria.WaterConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is reserved from the current binding count and filled
                    // by the append below.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterConductivity"), st),
                        criteria.WaterConductivity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WaterConductivity"));
                    if (criteria.WaterConductivity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.WaterConductivity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.WaterConductivity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Builds the WaterHeatCapacity condition in the same way as the other DOUBLE
            /// attributes, with the value cast to double[] or unboxed to double.
            /// </summary>
            protected IConditional GetWaterHeatCapacity(BlackOilThermalDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                if (criteria.WaterHeatCapacity.Operator == PredicateOperator.IS_NULL || criteria.WaterHeatCapacity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterHeatCapacity"), st),
                        criteria.WaterHeatCapacity.Operator);
                    return condition;
                }

                if (criteria.WaterHeatCapacity.Operator != PredicateOperator.BETWEEN && criteria.WaterHeatCapacity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The binary predicate refers to the binding about to be appended, whose
                    // position equals the count read here.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterHeatCapacity"), st),
                        criteria.WaterHeatCapacity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "WaterHeatCapacity"));
                    if (criteria.WaterHeatCapacity.SetConstraintValues != null)
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.WaterHeatCapacity.SetConstraintValues)));
                    }
                    else
                    {
                        // Yes, then add it to the proposed conditions.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double)criteria.WaterHeatCapacity.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// The entity is identified by the single PKEY attribute, so the returned array always
            /// has exactly one operand, qualified by the BlackOilThermalData alias.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition subTypeQe = Model.GetEntity("BlackOilThermalData");
                // returns the primary key attributes' qualified names (including path)
                return new[] { StarfishQueryFactory.CreateAttributeOperand(subTypeQe.GetAttribute("PKEY"), GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, subTypeQe)) };
            }

            /// <summary>
            /// Visits the attributes in a fixed order: GasHeatCapacity, OilHeatCapacity,
            /// WaterHeatCapacity, GasConductivity, OilConductivity, WaterConductivity,
            /// EnthalpyCalcMethod, LatentHeatOfVaporization. This order sets the order of
            /// parameterBindings, and each placeholder index comes from the current count. For
            /// example, filtering GasHeatCapacity and WaterConductivity gives indices 0 and 1, and
            /// the base processor's bindings come after them.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory sqf = new StructuredQueryFactory();
                // The cast throws InvalidCastException if xcriteria is any other criteria type.
                BlackOilThermalDataAccessor.QueryCriteria criteria = (BlackOilThermalDataAccessor.QueryCriteria)xcriteria;
                bool outerJoinOverride = true;

                // A null attribute criterion means the attribute is neither filtered nor ordered.
                // A non-null criterion with a null Operator still passes its ordering along.
                if (criteria.GasHeatCapacity != null)
                {
                    // add the "GasHeatCapacity" condition if set 
                    if (criteria.GasHeatCapacity.Operator != null)
                    {
                        // AddIfNonNull keeps a null result, which the range operators produce, out
                        // of the condition list.
                        AddIfNonNull(conditions, GetGasHeatCapacity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "GasHeatCapacity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    // The ordering operand uses the same alias-qualified column as the filter, and
                    // the attribute's OrderRank is passed along with its Ordering.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasHeatCapacity"), st),
                        criteria.GasHeatCapacity.Ordering, criteria.GasHeatCapacity.OrderRank);
                }
                // Same filter-then-order step for OilHeatCapacity; its binding, if any, follows
                // the GasHeatCapacity binding.
                if (criteria.OilHeatCapacity != null)
                {
                    // add the "OilHeatCapacity" condition if set 
                    if (criteria.OilHeatCapacity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOilHeatCapacity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "OilHeatCapacity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilHeatCapacity"), st),
                        criteria.OilHeatCapacity.Ordering, criteria.OilHeatCapacity.OrderRank);
                }
                // WaterHeatCapacity is third, so its placeholder index counts any bindings added
                // by the two heat-capacity blocks before it.
                if (criteria.WaterHeatCapacity != null)
                {
                    // add the "WaterHeatCapacity" condition if set 
                    if (criteria.WaterHeatCapacity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWaterHeatCapacity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "WaterHeatCapacity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterHeatCapacity"), st),
                        criteria.WaterHeatCapacity.Ordering, criteria.WaterHeatCapacity.OrderRank);
                }
                // GasConductivity filtering and ordering follow the same pattern as the
                // heat-capacity blocks.
                if (criteria.GasConductivity != null)
                {
                    // add the "GasConductivity" condition if set 
                    if (criteria.GasConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGasConductivity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "GasConductivity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("GasConductivity"), st),
                        criteria.GasConductivity.Ordering, criteria.GasConductivity.OrderRank);
                }
                // OilConductivity is handled in the same way; both its condition and its ordering
                // are optional.
                if (criteria.OilConductivity != null)
                {
                    // add the "OilConductivity" condition if set 
                    if (criteria.OilConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOilConductivity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "OilConductivity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("OilConductivity"), st),
                        criteria.OilConductivity.Ordering, criteria.OilConductivity.OrderRank);
                }
                // WaterConductivity is the last of the six double-valued attributes before the
                // enum attribute.
                if (criteria.WaterConductivity != null)
                {
                    // add the "WaterConductivity" condition if set 
                    if (criteria.WaterConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWaterConductivity(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "WaterConductivity" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("WaterConductivity"), st),
                        criteria.WaterConductivity.Ordering, criteria.WaterConductivity.OrderRank);
                }
                // EnthalpyCalcMethod is filtered through the NVARCHAR builder, and unlike the
                // other blocks it passes no ordering to AddOrderingIfNotNone.
                if (criteria.EnthalpyCalcMethod != null)
                {
                    // add the "EnthalpyCalcMethod" condition if set 
                    if (criteria.EnthalpyCalcMethod.Operator != null)
                    {
                        AddIfNonNull(conditions, GetEnthalpyCalcMethod(criteria, parameterBindings));
                    }

                    if (criteria.EnthalpyCalcMethod.Ordering != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // LatentHeatOfVaporization comes last among this entity's attributes, so its
                // binding, if any, precedes every binding added by the base processor.
                if (criteria.LatentHeatOfVaporization != null)
                {
                    // add the "LatentHeatOfVaporization" condition if set 
                    if (criteria.LatentHeatOfVaporization.Operator != null)
                    {
                        AddIfNonNull(conditions, GetLatentHeatOfVaporization(criteria, parameterBindings));
                    }

                    // add the order by conditions if we've ordered by the "LatentHeatOfVaporization" attribute
                    ISimpleTableReference st = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, Model.GetEntity("BlackOilThermalData"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(st.QueryEntity.GetAttribute("LatentHeatOfVaporization"), st),
                        criteria.LatentHeatOfVaporization.Ordering, criteria.LatentHeatOfVaporization.OrderRank);
                }

                // Add in the query criteria defined for the superclass...
                outerJoinOverride = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Add the root concrete class table reference
                TableReferences[StarfishTableAliases.BlackOilThermalData] =
                    StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("BlackOilThermalData"), StarfishTableAliases.BlackOilThermalData);

                IEntityDefinition subtypeQe = Model.GetEntity("BlackOilThermalData");
                ISimpleTableReference dummyTb = GetSimpleTableReference(StarfishTableAliases.BlackOilThermalData, subtypeQe);

                // The returned flag is the one produced by the base processor; none of this
                // entity's attributes change it.
                return outerJoinOverride;

            }
        }
        /// <summary>
        /// One shared model type instance, created once per process and returned by every
        /// accessor's DataModelType.
        /// </summary>
        private static StringDataModelType ms_BlackOilThermalDataModelType = new StringDataModelType("BlackOilThermalData");

        /// <summary>
        /// The constructor is private, so outside this class an accessor can be obtained only
        /// through Create. It subscribes to ImplRemoving, which lets the facade layer veto a
        /// removal.
        /// </summary>
        private BlackOilThermalDataSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Runs for each Impl being removed. It finds the matching facade and its accessor and
            // asks the accessor whether deletion may go ahead.
            base.ImplRemoving += delegate(object sender, ImplDeletingEventArgs<IImplBlackOilThermalData> e)
            {
                BlackOilThermalData facade = Host.Admin.ToFacade<BlackOilThermalData>(e.Impl);
                // GetFacadeAccessor's result must be an Accessor<BlackOilThermalData,
                // IImplBlackOilThermalData>; the cast throws InvalidCastException otherwise.
                Accessor<BlackOilThermalData, IImplBlackOilThermalData> acc = (Accessor<BlackOilThermalData, IImplBlackOilThermalData>)Host.Admin.GetFacadeAccessor(e.Impl);
                // An Impl without a facade is removed without consulting the accessor.
                if (facade != null)
                {
                    // A false result from OnFacadeDeleting marks the event cancelled, so the
                    // removal does not proceed.
                    if (!acc.OnFacadeDeleting(facade))
                    {
                        e.SetCancelled();
                    }
                }
            };
        }

        /// <summary>
        /// Reports the shared BlackOilThermalData model type to the base accessor.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get
            {
                return ms_BlackOilThermalDataModelType;
            }
        }

        /// <summary>
        /// Handle an Impl that is being deleted.
        /// </summary>
        /// <param name="impl">The Impl that is being deleted.</param>
        /// <returns>True if the delete should proceed, false if it is to be suppressed.</returns>
        internal bool OnImplRemoving(IImplBlackOilThermalData impl)
        {
            // Internal entry point that forwards to the base implementation with no extra checks.
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Factory method; it passes its arguments unchanged to the private constructor, so every
        /// instance gets the removal handler.
        /// </summary>
        internal static BlackOilThermalDataSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new BlackOilThermalDataSeabedImplAccessor(dataSource, host, associationService);
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Explicit interface member that returns the typed Impl from GetImpl as an IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }

        #endregion

        /// <summary>
        /// Maps a facade property name to its column attribute names. Every property of this entity
        /// lives in the root part, so partName is null in each matched case, and a true result
        /// means the name was recognized.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // String equality here is ordinal and case-sensitive, so "pkey" would not match and
            // would fall through to the base.
            if ("PKEY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PKEY" };
                return true;
            }
            // OwningInstance is the one property whose column name differs from the property name;
            // it maps to the FK_PKEY_ModelItem foreign key.
            if ("OwningInstance" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FK_PKEY_ModelItem" };
                return true;
            }
            if ("GasHeatCapacity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "GasHeatCapacity" };
                return true;
            }
            if ("OilHeatCapacity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OilHeatCapacity" };
                return true;
            }
            if ("WaterHeatCapacity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WaterHeatCapacity" };
                return true;
            }
            if ("GasConductivity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "GasConductivity" };
                return true;
            }
            if ("OilConductivity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OilConductivity" };
                return true;
            }
            if ("WaterConductivity" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WaterConductivity" };
                return true;
            }
            if ("EnthalpyCalcMethod" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "EnthalpyCalcMethod" };
                return true;
            }
            if ("LatentHeatOfVaporization" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LatentHeatOfVaporization" };
                return true;
            }
            // Names not listed above, such as inherited ModelItem properties, are resolved by the
            // base accessor, which also assigns both out parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Returns an empty array and adds nothing to parameterBindings, conditions, joins or
        /// otherAttributes, so no part contributes conditions for this entity.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition def = metaModel.GetEntity("BlackOilThermalData");
            ISimpleTableReference st = getSimpleTableReference(StarfishTableAliases.BlackOilThermalData, def);
            return new string[0];
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Explicit interface member that answers with the class's own HasImpl lookup for the same
        /// id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        #endregion

        /// <summary>
        /// Creates an Impl from init values using the accessor's Cache and DataSource; unlike the
        /// overload taking a root part, it does not register the Impl in ImplCache.
        /// </summary>
        protected override IImplBlackOilThermalData MakeNewImpl(object[] initValuePairs)
        {
            return new BlackOilThermalDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root data object in a new Impl and registers it in ImplCache before
        /// returning it.
        /// </summary>
        protected override IImplBlackOilThermalData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part must be a DataObject, or the cast throws InvalidCastException before
            // anything is registered.
            IImplBlackOilThermalData newImpl = new BlackOilThermalDataSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(newImpl);
            BlackOilThermalData facade = Host.Admin.ToFacade<BlackOilThermalData>(newImpl);
            return newImpl;
        }

        #region IAbstractEntityImplAccessor<IImplModelItem> Members


        /// <summary>
        /// Explicit interface member that goes through the registering root-part overload and
        /// returns the result as an IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        #endregion

        /// <summary>
        /// Gives the base accessor the nested processor, so queries for this entity use the
        /// attribute handling above.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new BlackOilThermalDataSeabedImplAccessor.QueryProcessor(metaModel);
        }

        /// <summary>
        /// Short-circuit order matters here. An Impl whose IsGood is false returns false without
        /// calling Delete, and if Delete fails the base deletion is skipped. The cast throws for
        /// any Impl that is not a BlackOilThermalDataSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplBlackOilThermalData impl)
        {
            return impl.IsGood && ((BlackOilThermalDataSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
