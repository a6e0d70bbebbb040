/*
 * Turns individual property filters from a FlowlineAccessor.QueryCriteria into predicates over
 * columns of the Starfish layout table, resolved against the Equipment entity, and supplies that
 * table's primary key operand. Each Get helper dispatches on the property's Operator. IS_NULL and
 * IS_NOT_NULL yield a parameterless predicate. BETWEEN and NOT_BETWEEN yield null. Any other
 * operator yields a binary predicate against a positional parameter, whose value is appended to
 * the caller's shared parameterBindings list. Because the parameter position comes from the list's
 * current count, the helpers must be called in the order their predicates bind. Four helpers
 * convert Boolean values to Int32, and the WaterInterpolationMethod helper converts enum values to
 * strings.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>FlowlineSeabedImplAccessor</b> is the implementation accessor for IImplFlowline mapped
    /// to the Seabed data store.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Accepting the code generator defaults.")]
    public partial class FlowlineSeabedImplAccessor
        : ImplAccessor<IImplFlowline>
        , IAbstractEntityImplAccessor<IImplEquipment>
        , IAbstractEntityImplAccessor<IImplNamedItem>
        , IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor Class

        /// <summary>
        /// The <see cref="FlowlineSeabedImplAccessor.QueryProcessor"/> class handles mapping
        /// accessor layer query operations against the logical query model into query
        /// operations against the physical query model.  For example, translation of
        /// instance and class queries.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
            Justification = "Accepting the code generator defaults.")]
        internal partial class QueryProcessor
            : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Protected Helpers

            /// <summary>
            /// Gets an IConditional query element that represents the UseDepth criteria portion
            /// of the predicate for the named query.
            /// </summary>
            /// <param name="criteria">
            /// A FlowlineAccessor.QueryCriteria that can be used to supply extended criteria
            /// when submitting the query.
            /// </param>
            /// <param name="parameterBindings">
            /// A List of IValueOperand that enumerates the parameter values for
            /// the query.
            /// </param>
            /// <returns>
            /// IConditional.
            /// </returns>
            protected IConditional GetUseDepth(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below runs for them. The caller then receives null, and no binding is added for
                // UseDepth.
                IConditional criteriaElement = null;
                // Resolves the Starfish layout table reference for the Equipment entity. The same
                // reference both locates the column attribute and qualifies the attribute operand,
                // so the predicate refers to this table instance.
                ISimpleTableReference materializationStarfishLayoutTable = GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, Model.GetEntity(EquipmentElementNames.EQUIPMENT));

                // Null tests compare the column with nothing, so this branch builds a unary
                // predicate and leaves parameterBindings unchanged.
                if ((criteria.UseDepth.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.UseDepth.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    criteriaElement = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEDEPTH),
                        materializationStarfishLayoutTable),
                        criteria.UseDepth.Operator);
                }
                else if ((criteria.UseDepth.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UseDepth.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index is read from parameterBindings.Count before the value
                    // is appended below, so it names the slot that value will occupy. For example,
                    // with two bindings already present, the operand gets index 2, the value lands
                    // at index 2, and Count becomes 3.
                    criteriaElement = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEDEPTH),
                        materializationStarfishLayoutTable),
                        criteria.UseDepth.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        QueryParameterNames.USE_DEPTH));

                    // A non-null set list selects the set-valued form; otherwise the singleton
                    // value is used. Either way exactly one binding is appended, matching the
                    // single placeholder created above.
                    if (criteria.UseDepth.SetConstraintValues != null)
                    {
                        // Holds one Int32 per Boolean in the set, in list order. An empty set
                        // gives a zero-length array, which is still bound.
                        Int32[] useDepth = new Int32[criteria.UseDepth.SetConstraintValues.Count];

                        for (Int32 i = 0; i < criteria.UseDepth.SetConstraintValues.Count; ++i)
                        {
                            // The cast requires SetConstraintValues to be a List<Boolean> at
                            // runtime; any other collection type throws InvalidCastException here.
                            // Each element is converted through
                            // NamedItemSeabedImpl.ConvertToInt32Internal to suit the INTEGER
                            // parameter type declared above.
                            useDepth[i] = NamedItemSeabedImpl.ConvertToInt32Internal(((List<Boolean>)criteria.UseDepth.SetConstraintValues)[i]);
                        }

                        // The whole array is bound as one value operand, not one binding per
                        // element, so a set constraint still consumes a single parameter slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useDepth)));
                    }
                    else
                    {
                        // For the singleton case, the single Boolean goes through the same
                        // conversion and is bound as a scalar value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseDepth.SingletonConstraintValue))));
                    }
                }

                // Returns the unary predicate, the binary predicate, or null when the operator is
                // BETWEEN or NOT_BETWEEN.
                return (criteriaElement);
            }


            /// <summary>
            /// Gets an IConditional query element that represents the UseEnvironmentalData criteria portion
            /// of the predicate for the named query.
            /// </summary>
            /// <param name="criteria">
            /// A FlowlineAccessor.QueryCriteria that can be used to supply extended criteria
            /// when submitting the query.
            /// </param>
            /// <param name="parameterBindings">
            /// A List of IValueOperand that enumerates the parameter values for
            /// the query.
            /// </param>
            /// <returns>
            /// IConditional.
            /// </returns>
            protected IConditional GetUseEnvironmentalData(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Follows the same three-way dispatch as GetUseDepth, applied to the
                // UseEnvironmentalData column. Null again means BETWEEN or NOT_BETWEEN, with
                // nothing bound.
                IConditional criteriaElement = null;
                // Each helper obtains its own table reference from GetSimpleTableReference on
                // every call, rather than sharing one across helpers.
                ISimpleTableReference materializationStarfishLayoutTable = GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, Model.GetEntity(EquipmentElementNames.EQUIPMENT));

                // Null tests need no value, so the binding list is left as it was for the next
                // helper.
                if ((criteria.UseEnvironmentalData.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.UseEnvironmentalData.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    criteriaElement = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEENVIRONMENTALDATA),
                        materializationStarfishLayoutTable),
                        criteria.UseEnvironmentalData.Operator);
                }
                else if ((criteria.UseEnvironmentalData.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UseEnvironmentalData.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder takes the current binding count, so the value appended below
                    // must be the next entry the list receives.
                    criteriaElement = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEENVIRONMENTALDATA),
                        materializationStarfishLayoutTable),
                        criteria.UseEnvironmentalData.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        QueryParameterNames.USE_DEPTH));

                    // Exactly one binding is added on either path, keeping placeholder positions
                    // and list indices aligned.
                    if (criteria.UseEnvironmentalData.SetConstraintValues != null)
                    {
                        Int32[] useEnvironmentalData = new Int32[criteria.UseEnvironmentalData.SetConstraintValues.Count];

                        for (Int32 i = 0; i < criteria.UseEnvironmentalData.SetConstraintValues.Count; ++i)
                        {
                            // SetConstraintValues must really be a List<Boolean>, or this cast
                            // throws. Each value is converted to Int32 in list order.
                            useEnvironmentalData[i] = NamedItemSeabedImpl.ConvertToInt32Internal(((List<Boolean>)criteria.UseEnvironmentalData.SetConstraintValues)[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useEnvironmentalData)));
                    }
                    else
                    {
                        // For the scalar case, the single Boolean is converted to Int32 and
                        // appended as the only binding for this predicate.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseEnvironmentalData.SingletonConstraintValue))));
                    }
                }

                // Null here tells the caller that no UseEnvironmentalData predicate or binding was
                // produced.
                return (criteriaElement);
            }


            /// <summary>
            /// Gets an IConditional query element that represents the UseGISData criteria portion
            /// of the predicate for the named query.
            /// </summary>
            /// <param name="criteria">
            /// A FlowlineAccessor.QueryCriteria that can be used to supply extended criteria
            /// when submitting the query.
            /// </param>
            /// <param name="parameterBindings">
            /// A List of IValueOperand that enumerates the parameter values for
            /// the query.
            /// </param>
            /// <returns>
            /// IConditional.
            /// </returns>
            protected IConditional GetUseGISData(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern for the UseGISData column. BETWEEN and NOT_BETWEEN leave this null.
                IConditional criteriaElement = null;
                ISimpleTableReference materializationStarfishLayoutTable = GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, Model.GetEntity(EquipmentElementNames.EQUIPMENT));

                // IS_NULL and IS_NOT_NULL produce a predicate with no parameter, so
                // parameterBindings.Count is unchanged afterwards.
                if ((criteria.UseGISData.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.UseGISData.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    criteriaElement = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEGISDATA),
                        materializationStarfishLayoutTable),
                        criteria.UseGISData.Operator);
                }
                else if ((criteria.UseGISData.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UseGISData.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Parameter position equals parameterBindings.Count at this moment. With an
                    // empty list it is 0, and the value appended below becomes element 0.
                    criteriaElement = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEGISDATA),
                        materializationStarfishLayoutTable),
                        criteria.UseGISData.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        QueryParameterNames.USE_DEPTH));

                    // The set-valued or singleton choice decides only the shape of the bound
                    // value; the predicate built above is the same in both cases.
                    if (criteria.UseGISData.SetConstraintValues != null)
                    {
                        Int32[] useGISData = new Int32[criteria.UseGISData.SetConstraintValues.Count];

                        for (Int32 i = 0; i < criteria.UseGISData.SetConstraintValues.Count; ++i)
                        {
                            // The runtime type must be List<Boolean> for this indexing to work. An
                            // empty list skips the loop and binds an empty array.
                            useGISData[i] = NamedItemSeabedImpl.ConvertToInt32Internal(((List<Boolean>)criteria.UseGISData.SetConstraintValues)[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useGISData)));
                    }
                    else
                    {
                        // The singleton Boolean is converted once and bound as a scalar.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseGISData.SingletonConstraintValue))));
                    }
                }

                // Returns the UseGISData predicate, or null when the operator is BETWEEN or
                // NOT_BETWEEN.
                return (criteriaElement);
            }


            /// <summary>
            /// Gets an IConditional query element that represents the UseGlobalSettings criteria portion
            /// of the predicate for the named query.
            /// </summary>
            /// <param name="criteria">
            /// A FlowlineAccessor.QueryCriteria that can be used to supply extended criteria
            /// when submitting the query.
            /// </param>
            /// <param name="parameterBindings">
            /// A List of IValueOperand that enumerates the parameter values for
            /// the query.
            /// </param>
            /// <returns>
            /// IConditional.
            /// </returns>
            protected IConditional GetUseGlobalSettings(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Applies the shared Boolean-column pattern to UseGlobalSettings. The result stays
                // null for BETWEEN and NOT_BETWEEN.
                IConditional criteriaElement = null;
                ISimpleTableReference materializationStarfishLayoutTable = GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, Model.GetEntity(EquipmentElementNames.EQUIPMENT));

                // Null comparisons bind no value.
                if ((criteria.UseGlobalSettings.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.UseGlobalSettings.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    criteriaElement = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEGLOBALSETTINGS),
                        materializationStarfishLayoutTable),
                        criteria.UseGlobalSettings.Operator);
                }
                else if ((criteria.UseGlobalSettings.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.UseGlobalSettings.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The index read here must match the position of the binding appended next.
                    // Any binding added between these two steps would misalign them.
                    criteriaElement = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_USEGLOBALSETTINGS),
                        materializationStarfishLayoutTable),
                        criteria.UseGlobalSettings.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.INTEGER,
                        QueryParameterNames.USE_DEPTH));

                    // On both paths exactly one value operand is appended for this predicate.
                    if (criteria.UseGlobalSettings.SetConstraintValues != null)
                    {
                        Int32[] useGlobalSettings = new Int32[criteria.UseGlobalSettings.SetConstraintValues.Count];

                        for (Int32 i = 0; i < criteria.UseGlobalSettings.SetConstraintValues.Count; ++i)
                        {
                            // Conversion requires the set list to be a List<Boolean>; each value
                            // becomes one Int32 element at the same index.
                            useGlobalSettings[i] = NamedItemSeabedImpl.ConvertToInt32Internal(((List<Boolean>)criteria.UseGlobalSettings.SetConstraintValues)[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(useGlobalSettings)));
                    }
                    else
                    {
                        // The scalar Boolean is converted to Int32 and bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseGlobalSettings.SingletonConstraintValue))));
                    }
                }

                // Returns the predicate, or null when no predicate applies to the operator.
                return (criteriaElement);
            }


            /// <summary>
            /// Gets an IConditional query element that represents the WaterInterpolationMethod criteria portion
            /// of the predicate for the named query.
            /// </summary>
            /// <param name="criteria">
            /// A FlowlineAccessor.QueryCriteria that can be used to supply extended criteria
            /// when submitting the query.
            /// </param>
            /// <param name="parameterBindings">
            /// A List of IValueOperand that enumerates the parameter values for
            /// the query.
            /// </param>
            /// <returns>
            /// IConditional.
            /// </returns>
            protected IConditional GetWaterInterpolationMethod(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Uses the same dispatch as the Boolean helpers, but the WaterInterpolationMethod
                // column is bound as text instead of integers.
                IConditional criteriaElement = null;
                ISimpleTableReference materializationStarfishLayoutTable = GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, Model.GetEntity(EquipmentElementNames.EQUIPMENT));

                // IS_NULL and IS_NOT_NULL again produce a parameterless predicate, so no string is
                // bound.
                if ((criteria.WaterInterpolationMethod.Operator == PredicateOperator.IS_NULL) ||
                    (criteria.WaterInterpolationMethod.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    criteriaElement = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_WATERINTERPOLATIONMETHOD),
                        materializationStarfishLayoutTable),
                        criteria.WaterInterpolationMethod.Operator);
                }
                else if ((criteria.WaterInterpolationMethod.Operator != PredicateOperator.BETWEEN) &&
                    (criteria.WaterInterpolationMethod.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter is declared NVARCHAR, so the bound values must be strings; the
                    // enum values are converted accordingly below. Its index is the current
                    // binding count, as in the other helpers.
                    criteriaElement = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(materializationStarfishLayoutTable.QueryEntity.GetAttribute(StarfishTableColumns.STARFISHFLINE_WATERINTERPOLATIONMETHOD),
                        materializationStarfishLayoutTable),
                        criteria.WaterInterpolationMethod.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                        parameterBindings.Count,
                        QueryDataTypes.NVARCHAR,
                        QueryParameterNames.WATER_INTERPOLATION_METHOD));

                    // A set constraint binds a string array; otherwise a single string is bound.
                    // Either way one binding is appended.
                    if (criteria.WaterInterpolationMethod.SetConstraintValues != null)
                    {
                        // Holds one string per WaterInterpolationMethod value, in list order; an
                        // empty set yields a zero-length array.
                        String[] waterInterpolationMethod = new String[criteria.WaterInterpolationMethod.SetConstraintValues.Count];

                        for (Int32 i = 0; i < criteria.WaterInterpolationMethod.SetConstraintValues.Count; ++i)
                        {
                            // Requires SetConstraintValues to be a List<WaterInterpolationMethod>
                            // at runtime. FlowlineSeabedImpl.ConvertToString supplies the text
                            // form for each value.
                            waterInterpolationMethod[i] = FlowlineSeabedImpl.ConvertToString(((List<WaterInterpolationMethod>)criteria.WaterInterpolationMethod.SetConstraintValues)[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(waterInterpolationMethod)));
                    }
                    else
                    {
                        // The singleton enum value is converted through the same
                        // FlowlineSeabedImpl.ConvertToString helper and bound as one string.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(FlowlineSeabedImpl.ConvertToString(criteria.WaterInterpolationMethod.SingletonConstraintValue))));
                    }
                }

                // Returns the predicate, or null when the operator is BETWEEN or NOT_BETWEEN.
                return (criteriaElement);
            }
            #endregion Protected Helpers


            #region Public Methods

            /// <summary>
            /// Gets the primary key attributes.
            /// </summary>
            /// <returns>
            /// The primary key attributes.
            ///  IOperand[] cannot be null.
            /// </returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key comes from the Equipment entity, the same entity every helper here
                // resolves the layout table against.
                IEntityDefinition entity = Model.GetEntity(EquipmentElementNames.EQUIPMENT);
                // Returns exactly one operand: the EQUIPMENT_KEY attribute, qualified by the
                // Starfish layout table reference. The array is therefore never null or empty.
                return (new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(EquipmentElementNames.EQUIPMENT_KEY),
                    GetSimpleTableReference(LayoutTables.STARFISH_LAYOUT, entity)) });
            }
            #endregion Public Methods
        }
        #endregion QueryProcessor Class
    }
}
