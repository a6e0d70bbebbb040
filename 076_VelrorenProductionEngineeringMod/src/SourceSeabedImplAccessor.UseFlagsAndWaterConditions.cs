/*
 * Translates the Seabed-specific filters of a source query into predicates against the Seabed
 * source table, and supplies that table's primary-key operand. Each filter method gets a table
 * reference for the Seabed source entity, then branches on the criterion's operator. Null tests
 * become a unary predicate with no bound value, and most other operators become a binary predicate
 * against a positional parameter. The caller's parameterBindings list is shared: each parameter
 * operand takes the list's current count as its position, and its value is appended right after.
 * Boolean and enum values are converted to integers or strings before binding, while doubles are
 * bound as given.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.
    /// </summary>
    public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {        
        /// <summary>
        /// <b>QueryProcessor</b> class. This serves as an interceptor between the query criteria and the query execution engine,
        /// to be able to tackle logical-physical mapping issues arising from the data extension for Seabed.
        /// </summary>
        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            // The entity of the source's own part, first of its implementation's entities.
            private static readonly string[] _IMPL_ENTITY_DEF_NAMES = { ImplConstants.SourceSeabedData.TableName };

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetUseFluidOverrides(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below handles them, so the caller gets null back for those operators.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // IS_NULL and IS_NOT_NULL take no operand, so they produce a unary predicate on
                // the fluid-overrides column and add nothing to parameterBindings.
                if (criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NULL || criteria.UseFluidOverrides.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_FLUIDOVERRIDES_NAME), simpleImplTableReference), criteria.UseFluidOverrides.Operator);
                }
                else if (criteria.UseFluidOverrides.Operator != PredicateOperator.BETWEEN && criteria.UseFluidOverrides.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter position is the current count of parameterBindings, and the
                    // value is appended just below, so the two line up. With three bindings
                    // already present, the operand gets position 3, the new value lands at index
                    // 3, and the count becomes 4. The operand is typed INTEGER because the boolean
                    // criterion is bound as an int.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_FLUIDOVERRIDES_NAME), simpleImplTableReference),
                    criteria.UseFluidOverrides.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ATTRIB_SEABEDREPORTING_NAME));
                    // A non-null set of constraint values means a multi-valued comparison;
                    // otherwise the single value is bound instead.
                    if (criteria.UseFluidOverrides.SetConstraintValues != null)
                    {
                        // One int slot per boolean in the set, filled in the same order so
                        // positions in the bound array match the criterion's list.
                        int[] newBitmaskValues = new int[criteria.UseFluidOverrides.SetConstraintValues.Count];
                        // The loop reads the values through this List<bool> view of the set, while
                        // its bound comes from the set's own Count.
                        var bitmaskValues = criteria.UseFluidOverrides.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UseFluidOverrides.SetConstraintValues.Count; i++)
                        {
                            // Each boolean is mapped to its stored integer form by
                            // NamedItemSeabedImpl.ConvertToInt32Internal, the same conversion the
                            // single-value branch uses.
                            newBitmaskValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(bitmaskValues[i]);
                        }
                        // The whole int array goes in as one binding, filling the single parameter
                        // position reserved when the predicate was built.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newBitmaskValues)));
                    }
                    else
                    {
                        // The single boolean is converted the same way and bound as one scalar at
                        // the reserved position.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseFluidOverrides.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // Reached for null tests, whose predicate holds no parameter, and for BETWEEN or
                // NOT_BETWEEN, where conditional is still null.
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetUseGasRatio(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same contract as the fluid-overrides filter: null for range operators, and at
                // most one binding added per call.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // Same operator split as the fluid-overrides filter, here against the gas-ratio
                // column.
                if (criteria.UseGasRatio.Operator == PredicateOperator.IS_NULL || criteria.UseGasRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_GOREASON_NAME), simpleImplTableReference), criteria.UseGasRatio.Operator);
                }
                else if (criteria.UseGasRatio.Operator != PredicateOperator.BETWEEN && criteria.UseGasRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Typed NVARCHAR because the GasOilRatioType values are bound as strings, not
                    // as enum or integer values.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_GOREASON_NAME), simpleImplTableReference),
                    criteria.UseGasRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ATTRIB_GASRATIO_NAME));
                    if (criteria.UseGasRatio.SetConstraintValues != null)
                    {
                        string[] newBitmaskValues = new string[criteria.UseGasRatio.SetConstraintValues.Count];
                        // The loop reads the set through a List<GasOilRatioType> view and writes
                        // one string per entry.
                        var bitmaskValues = criteria.UseGasRatio.SetConstraintValues as List<GasOilRatioType>;
                        for (int i = 0; i < criteria.UseGasRatio.SetConstraintValues.Count; i++)
                        {
                            // SourceSeabedImpl.ConvertToString gives the stored text of each
                            // GasOilRatioType, kept in list order.
                            newBitmaskValues[i] = SourceSeabedImpl.ConvertToString(bitmaskValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newBitmaskValues)));
                    }
                    else
                    {
                        // The single-value case uses the same string conversion, so both paths
                        // bind text to the NVARCHAR parameter.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SourceSeabedImpl.ConvertToString(criteria.UseGasRatio.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetUsePQCurve(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Built the same way as the fluid-overrides filter, so the same binding order
                // between operand and value applies.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // Mirrors the fluid-overrides filter step for step, with the PQ-curve column as
                // the compared attribute.
                if (criteria.UsePQCurve.Operator == PredicateOperator.IS_NULL || criteria.UsePQCurve.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_PQCURVE_NAME), simpleImplTableReference), criteria.UsePQCurve.Operator);
                }
                else if (criteria.UsePQCurve.Operator != PredicateOperator.BETWEEN && criteria.UsePQCurve.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The reserved position equals parameterBindings.Count at this moment, so no
                    // other binding may be added before this method appends its value.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_PQCURVE_NAME), simpleImplTableReference),
                    criteria.UsePQCurve.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ATTRIB_SEABEDREPORTING_NAME));
                    if (criteria.UsePQCurve.SetConstraintValues != null)
                    {
                        // The boolean set becomes an int array of equal length, holding one
                        // converted value per entry.
                        int[] newBitmaskValues = new int[criteria.UsePQCurve.SetConstraintValues.Count];
                        var bitmaskValues = criteria.UsePQCurve.SetConstraintValues as List<bool>;
                        for (int i = 0; i < criteria.UsePQCurve.SetConstraintValues.Count; i++)
                        {
                            // Uses the same boolean-to-int conversion as the fluid-overrides
                            // filter, so both flag columns are compared against the same integer
                            // forms.
                            newBitmaskValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(bitmaskValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newBitmaskValues)));
                    }
                    else
                    {
                        // A single boolean is converted and bound as one scalar at the reserved
                        // position.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UsePQCurve.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetUseWaterRatio(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Returns null for BETWEEN and NOT_BETWEEN, like the other filters, and adds no
                // binding for null tests.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // Null tests on the water-ratio column need no parameter and leave
                // parameterBindings untouched.
                if (criteria.UseWaterRatio.Operator == PredicateOperator.IS_NULL || criteria.UseWaterRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WATERRATIO_NAME), simpleImplTableReference), criteria.UseWaterRatio.Operator);
                }
                else if (criteria.UseWaterRatio.Operator != PredicateOperator.BETWEEN && criteria.UseWaterRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The water-ratio criterion holds GasWaterRatioType values, which are bound as
                    // NVARCHAR text in the same way as the gas-ratio filter.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WATERRATIO_NAME), simpleImplTableReference),
                    criteria.UseWaterRatio.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ATTRIB_GASRATIO_NAME));
                    if (criteria.UseWaterRatio.SetConstraintValues != null)
                    {
                        // Sized from the set's Count, so an empty set produces an empty string
                        // array, which is still bound as one value.
                        string[] newBitmaskValues = new string[criteria.UseWaterRatio.SetConstraintValues.Count];
                        var bitmaskValues = criteria.UseWaterRatio.SetConstraintValues as List<GasWaterRatioType>;
                        for (int i = 0; i < criteria.UseWaterRatio.SetConstraintValues.Count; i++)
                        {
                            // SourceSeabedImpl.ConvertToString turns each GasWaterRatioType into
                            // its stored text, keeping list order.
                            newBitmaskValues[i] = SourceSeabedImpl.ConvertToString(bitmaskValues[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(newBitmaskValues)));
                    }
                    else
                    {
                        // The single ratio type is converted the same way and bound as one string.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SourceSeabedImpl.ConvertToString(criteria.UseWaterRatio.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetWaterCut(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same null-for-ranges contract as the flag and ratio filters above.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // IS_NULL and IS_NOT_NULL compare the water-cut column with nothing, so no value
                // is bound.
                if (criteria.WaterCut.Operator == PredicateOperator.IS_NULL || criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WATERCUT_NAME), simpleImplTableReference), criteria.WaterCut.Operator);
                }
                else if (criteria.WaterCut.Operator != PredicateOperator.BETWEEN && criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Water cut is numeric, so the parameter is typed DOUBLE and its values are
                    // bound without any conversion step.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WATERCUT_NAME), simpleImplTableReference),
                    criteria.WaterCut.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ATTRIB_BITMASK_NAME));
                    if (criteria.WaterCut.SetConstraintValues != null)
                    {
                        // The set is cast straight to a double array and bound as one value. The
                        // cast succeeds only when the set's runtime type is double[]; otherwise it
                        // throws InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WaterCut.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double is bound directly as a scalar at the reserved
                        // position.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to handle native Seabed data that is constructed out of formula mapping.
            /// </summary>
            protected IConditional GetWGR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same structure as the water-cut filter, so the same binding order and
                // null-for-ranges behaviour apply.
                IConditional conditional = null;
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                ISimpleTableReference simpleImplTableReference = GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]));
                // Null tests on the WGR column produce a unary predicate and bind nothing.
                if (criteria.WGR.Operator == PredicateOperator.IS_NULL || criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WGR_NAME), simpleImplTableReference), criteria.WGR.Operator);
                }
                else if (criteria.WGR.Operator != PredicateOperator.BETWEEN && criteria.WGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Typed DOUBLE like water cut, and the position is again taken from the
                    // current binding count before the value is appended.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleImplTableReference.QueryEntity.GetAttribute(ATTRIB_WGR_NAME), simpleImplTableReference),
                    criteria.WGR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ATTRIB_BITMASK_NAME));
                    if (criteria.WGR.SetConstraintValues != null)
                    {
                        // The same direct double[] cast as the water-cut filter, bound as one
                        // array value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.WGR.SetConstraintValues)));
                    }
                    else
                    {
                        // The single WGR value is bound as is.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WGR.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// This method is defined to able to return the source database primary key attribute being used.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // initialize the primary entity table reference being used...
                // For eg., in Us_SourceSeabed.comp_fk::Source::Seabed => add one table reference for Seabed_Source.
                IEntityDefinition entityDefinition = Model.GetEntity(_IMPL_ENTITY_DEF_NAMES[0]);
                // Returns a one-element array holding the SOURCE_ID attribute of the Seabed source
                // entity. It is tied to a table reference obtained under the same
                // entity-definition name the filter methods use, so the key and the filters point
                // at the same Seabed source table.
                return new IOperand[] { 
				    StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SOURCE_ID"), GetSimpleTableReference(ENTITYDEF_SOURCE_SEABED_NAME, entityDefinition)),
                    };
            }

        }
    }
}
