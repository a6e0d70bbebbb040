/*
 * Builds the filter and sort parts of a query for single-point calibration records from a typed
 * criteria object, writing into two lists the caller owns: the conditions and the positional
 * parameter bindings. Each criterion that is set contributes a condition made by its own Get
 * helper. Two fields, UseOilDensity and TestTemperature, can also add an ordering on a named
 * column. Asking for ordering on any other field throws. After its own fields, the method calls
 * the base processor for the inherited fields, stores a fresh table reference, and appends a
 * predicate that limits rows to this entity type.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <para>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePointCalibration mapped to the Seabed data store.
    /// </para>
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor
        : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplSinglePointCalibration>,
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplBlackOilCalibration>,
          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<IImplModelItem>
    {



        /// <summary>
        /// <para>
        /// <b>QueryProcessor</b> is the Query implementation for SinglePointCalibration.
        /// </para>
        /// </summary>
        internal partial class QueryProcessor
            : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {

            /// <summary>
            /// Fills conditions and parameterBindings in place and returns whether the query could
            /// be built. It returns false at once when one of the value-based helpers yields no
            /// condition. Otherwise it returns whatever the base processor returns. Both lists are
            /// shared with the helpers and with the base call, so entries pile up in call order. A
            /// later parameter operand can only line up with its binding if nothing removes or
            /// reorders entries in between.
            /// </summary>
            public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                // An explicit reference cast, so a criteria object of another type throws
                // InvalidCastException here. A null xcriteria gets past the cast and then throws
                // NullReferenceException on the first property read below.
                SinglePointCalibrationAccessor.QueryCriteria criteria = (SinglePointCalibrationAccessor.QueryCriteria)xcriteria;

                // Starts as true but is only replaced by the base result. The early returns
                // further down return false directly and never touch it.
                bool returnValue = true;

                // A null criterion means the caller put no constraint on this field, and the whole
                // block is skipped. A non-null criterion with a null Operator can still carry an
                // ordering request, so the two checks are separate.
                if (criteria.CalibrationMode != null)
                {
                    // Without an operator the helper is not called, so this field adds no
                    // condition and no parameter binding.
                    if (criteria.CalibrationMode.Operator != null)
                    {
                        // The helper receives parameterBindings as well as criteria, so it can
                        // append the values its condition refers to. Its result goes through
                        // AddIfNonNull rather than being added directly.
                        AddIfNonNull(conditions, GetCalibrationMode(criteria, parameterBindings));
                    }

                    // Ordering is not offered for this column, so any value other than Not_Ordered
                    // throws NotImplementedException. Conditions and bindings added by earlier
                    // blocks stay in the caller's lists when this throws.
                    if (criteria.CalibrationMode.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Follows the same operator-then-ordering pattern as CalibrationMode: a condition
                // only when an operator is present, and an exception for any requested ordering.
                if (criteria.AboveBBPType != null)
                {
                    if (criteria.AboveBBPType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAboveBBPType(criteria, parameterBindings));
                    }

                    if (criteria.AboveBBPType.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same pattern again: the operator decides whether a condition is added, and
                // ordering on this field is refused with NotImplementedException.
                if (criteria.BelowBBPType != null)
                {
                    if (criteria.BelowBBPType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetBelowBBPType(criteria, parameterBindings));
                    }

                    if (criteria.BelowBBPType.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same operator-guarded pattern. Sorting by fluid type is not offered, so any
                // ordering other than Not_Ordered throws.
                if (criteria.CalibrationFluidType != null)
                {
                    if (criteria.CalibrationFluidType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCalibrationFluidType(criteria, parameterBindings));
                    }

                    if (criteria.CalibrationFluidType.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // This is the first field whose ordering is honoured instead of rejected. The
                // ordering runs whether or not an operator is present, so a caller can sort by the
                // field without also filtering on it.
                if (criteria.UseOilDensity != null)
                {
                    if (criteria.UseOilDensity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetUseOilDensity(criteria, parameterBindings));
                    }

                    // Looked up inside this block for each field that uses it, from TableId and
                    // the entity named by EntityIdSpecifier. The attribute operand below is then
                    // tied to the same table reference the rest of the query uses.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableId, Model.GetEntity(EntityIdSpecifier));
                    // The column is looked up by the literal name "use_oil_density", which must
                    // match the attribute name in the entity definition. OrderRank goes with the
                    // ordering so that, when several fields are ordered, their relative position
                    // can be kept.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("use_oil_density"), tableReference), criteria.UseOilDensity.Ordering, criteria.UseOilDensity.OrderRank);
                }

                // Handled like UseOilDensity: an optional condition when an operator is set, then
                // an ordering that is always passed to AddOrderingIfNotNone.
                if (criteria.TestTemperature != null)
                {
                    if (criteria.TestTemperature.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTestTemperature(criteria, parameterBindings));
                    }

                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = GetSimpleTableReference(TableId, Model.GetEntity(EntityIdSpecifier));
                    // The property is named TestTemperature but the attribute is looked up as
                    // "test_temp". Renaming either side on its own would break this lookup.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("test_temp"), tableReference), criteria.TestTemperature.Ordering, criteria.TestTemperature.OrderRank);
                }

                // Correlation choices use the plain operator-guarded pattern, and each of them
                // throws if an ordering is requested.
                if (criteria.OilFVFAboveBpCorrelation != null)
                {
                    if (criteria.OilFVFAboveBpCorrelation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOilFVFAboveBpCorrelation(criteria, parameterBindings));
                    }

                    if (criteria.OilFVFAboveBpCorrelation.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same pattern as the other correlation fields: a condition only with an operator,
                // and NotImplementedException for any ordering other than Not_Ordered.
                if (criteria.DeadOilViscCorrelation != null)
                {
                    if (criteria.DeadOilViscCorrelation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDeadOilViscCorrelation(criteria, parameterBindings));
                    }

                    if (criteria.DeadOilViscCorrelation.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same operator-guarded pattern. Water FVF correlation has no ordering support.
                if (criteria.WaterFvfCorrelation != null)
                {
                    if (criteria.WaterFvfCorrelation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWaterFvfCorrelation(criteria, parameterBindings));
                    }

                    if (criteria.WaterFvfCorrelation.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Last of the correlation fields. It follows the same operator check and the same
                // refusal of ordering.
                if (criteria.WaterViscosityCorrelation != null)
                {
                    if (criteria.WaterViscosityCorrelation.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWaterViscosityCorrelation(criteria, parameterBindings));
                    }

                    if (criteria.WaterViscosityCorrelation.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // From here on each block calls its helper without checking Operator first. A null
                // result is treated as a failure, not as "no constraint".
                if (criteria.BubblepointSatGas != null)
                {
                    // The helper may already have appended to parameterBindings before handing
                    // back its condition. If it returns null, those bindings stay in the list.
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBubblepointSatGas(criteria, parameterBindings);

                    // A non-null result is added through AddIfNonNull. The null case is handled by
                    // the else branch instead of being skipped.
                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        // Returns before the base processor, the table reference assignment and
                        // the type predicate. The caller therefore gets partly filled lists and
                        // false, and should not run a query from them.
                        return false;
                    }

                    if (criteria.BubblepointSatGas.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern as BubblepointSatGas: a null condition from the helper
                // ends the build with false.
                if (criteria.AboveBBPDensity != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetAboveBBPDensity(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AboveBBPDensity.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern: the helper must give a condition or the method stops
                // here with false.
                if (criteria.AboveBBPOFVF != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetAboveBBPOFVF(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AboveBBPOFVF.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern, including the NotImplementedException for any ordering
                // other than Not_Ordered.
                if (criteria.AboveBBPUndersatOilViscosity != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetAboveBBPUndersatOilViscosity(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AboveBBPUndersatOilViscosity.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the compressibility criterion above the bubble point.
                if (criteria.AboveBBPCompressibility != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetAboveBBPCompressibility(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.AboveBBPCompressibility.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // The below-bubble-point value fields repeat the fail-fast pattern used for the
                // above-bubble-point ones.
                if (criteria.BelowBBPDensity != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBelowBBPDensity(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.BelowBBPDensity.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern. A null condition returns false before the base call
                // runs.
                if (criteria.BelowBBPOFVF != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBelowBBPOFVF(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.BelowBBPOFVF.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the live oil viscosity criterion.
                if (criteria.BelowBBPLiveOilViscosity != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBelowBBPLiveOilViscosity(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.BelowBBPLiveOilViscosity.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the gas viscosity criterion below the bubble point.
                if (criteria.BelowBBPGasViscosity != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBelowBBPGasViscosity(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.BelowBBPGasViscosity.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the gas Z criterion below the bubble point.
                if (criteria.BelowBBPGasZ != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetBelowBBPGasZ(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.BelowBBPGasZ.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // The calibration factor data fields also use the fail-fast pattern: no operator
                // check, and false on a null condition.
                if (criteria.GorCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetGorCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.GorCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern as GorCalibrationFactorData.
                if (criteria.OilFvfAboveBpCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetOilFvfAboveBpCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.OilFvfAboveBpCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the at-or-below-bubble-point counterpart of the
                // previous block.
                if (criteria.OilFvfAtOrBelowBpCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetOilFvfAtOrBelowBpCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.OilFvfAtOrBelowBpCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the oil viscosity calibration factor above the bubble
                // point.
                if (criteria.OilViscosityAboveBpCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetOilViscosityAboveBpCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.OilViscosityAboveBpCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the oil viscosity calibration factor at or below the
                // bubble point.
                if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetOilViscosityAtOrBelowBpCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.OilViscosityAtOrBelowBpCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the dead oil viscosity calibration factor.
                if (criteria.DeadOilViscosityCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetDeadOilViscosityCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.DeadOilViscosityCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern. Ordering on calibration factor data is never offered and
                // always throws if requested.
                if (criteria.GasZCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetGasZCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.GasZCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the gas viscosity calibration factor.
                if (criteria.GasViscosityCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetGasViscosityCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.GasViscosityCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Same fail-fast pattern for the water FVF calibration factor.
                if (criteria.WaterFvfCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetWaterFvfCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.WaterFvfCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Last of the fail-fast blocks. Once past it, every value criterion for this class
                // has produced a condition.
                if (criteria.WaterViscosityCalibrationFactorData != null)
                {
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = GetWaterViscosityCalibrationFactorData(criteria, parameterBindings);

                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        return false;
                    }

                    if (criteria.WaterViscosityCalibrationFactorData.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Goes back to the operator-guarded pattern. With no operator, TestDataPoints adds
                // no condition and still reaches the ordering check.
                if (criteria.TestDataPoints != null)
                {
                    if (criteria.TestDataPoints.Operator != null)
                    {
                        // As with the other operator-guarded fields, a helper result goes through
                        // AddIfNonNull, and no false return follows from it.
                        AddIfNonNull(conditions, GetTestDataPoints(criteria, parameterBindings));
                    }

                    if (criteria.TestDataPoints.Ordering != Ordering.Not_Ordered)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // The base processor handles the criteria inherited from the black-oil calibration
                // level and appends to the same two lists after this class's entries. Its result
                // becomes the return value. A false from the base does not stop the type predicate
                // below from being added.
                returnValue = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Runs after the base call, so whatever reference was assigned under TableId
                // before this point is replaced by a new simple table reference for this entity.
                this.TableReferences[TableId] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(EntityIdSpecifier), TableId);

                // The entity definition is fetched again, not reused, so the type attribute below
                // is read from the same entity that was just registered.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition leftEntity = this.Model.GetEntity(EntityIdSpecifier);
                // Gets the table reference for TableId and this entity, which the type attribute
                // operand below is bound to.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference leftTableReference = this.GetSimpleTableReference(TableId, leftEntity);

                // Restricts results to this entity type by comparing the type attribute with a
                // VARCHAR parameter. The parameter index is parameterBindings.Count, read before
                // the next line adds the value. For example, with three bindings already present
                // the operand uses index 3, and the value added next becomes element 3. Swapping
                // these two lines would move every later binding off by one.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(leftEntity.GetAttribute(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractEntity.TypeAttrib), leftTableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, EntityIdSpecifier, 0)));
                // Supplies the value for the parameter just referenced: EntityIdSpecifier wrapped
                // as a data value. Its position in the list is the index the predicate expects.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(EntityIdSpecifier)));

                // Only reached when no fail-fast block returned false. The caller therefore learns
                // the base processor's outcome, while this class's own conditions are already in
                // the list.
                return returnValue;
            }

            /// <summary>
            /// Lists a single concrete subtype name, "SinglePointCalibration", as the only entry
            /// for this processor.
            /// </summary>
            private static readonly string[] ms_ConcreteSubtypeNames =
            {
                "SinglePointCalibration",
            };
        }
    }
}
