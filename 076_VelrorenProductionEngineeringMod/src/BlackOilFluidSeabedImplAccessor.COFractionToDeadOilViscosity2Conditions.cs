/*
 * Turns the per-column criteria of a black oil fluid query into query conditionals over the
 * fluid's Seabed table, with one method for each numeric column: COFraction, DeadOilDensity, the
 * two dead-oil temperatures and the two dead-oil viscosities. Each method resolves a table
 * reference for the entity and checks the criterion's operator. It then builds either a null test
 * or a comparison against a positional parameter. The parameterBindings list is shared across
 * calls and grows as comparisons are built, so the index a method takes depends on how many values
 * earlier calls already bound. The order of calls therefore fixes the order of the bound values.
 * Range operators produce no conditional here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped to the Seabed data store.
    /// </summary>
    public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Query processor for black oil fluids mapped to the Seabed data store.
        /// </summary>
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// COFraction (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetCOFraction(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two handled operator families below matches, so a
                // caller must be ready to receive null.
                IConditional result = null;
                // Resolves the table holding the black oil fluid columns, using the second table
                // prefix and the entity looked up by name in the model. Every branch below reads
                // the COFraction attribute from this reference's query entity.
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // A null test compares the column with nothing, so it is built without a parameter
                // operand and leaves parameterBindings untouched.
                if ((criteria.COFraction.Operator == PredicateOperator.IS_NULL) || (criteria.COFraction.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // CreatePredicate takes only the attribute operand and the operator, giving an
                    // IS NULL or IS NOT NULL condition on the COFraction column.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.COFractionAttributeName), tableReference), criteria.COFraction.Operator);
                    return result;
                }
                // Every other operator except BETWEEN and NOT_BETWEEN is built as a two-sided
                // comparison with one bound value. The two range operators skip this block
                // entirely.
                if ((criteria.COFraction.Operator != PredicateOperator.BETWEEN) && (criteria.COFraction.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter operand's index is taken from parameterBindings.Count before
                    // the value is added, so it points at the slot the next Add fills. For
                    // example, with two bindings already in the list, the operand gets index 2 and
                    // the value added below lands at index 2. Adding first would shift the index
                    // by one and pair the comparison with the wrong value.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.COFractionAttributeName), tableReference), criteria.COFraction.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    // A set of values, when present, takes precedence over the single value. Only
                    // one of the two is bound per call.
                    if (criteria.COFraction.SetConstraintValues != null)
                    {
                        // Casting through object lets the compiler accept the conversion whatever
                        // the declared type of SetConstraintValues is. At run time it succeeds
                        // only if the stored object really is a double array; otherwise it throws
                        // InvalidCastException.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.COFraction.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the singleton value is bound, so exactly one entry is
                        // appended whichever branch runs.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.COFraction.SingletonConstraintValue)));
                    }
                    // The returned comparison refers to its value only by index, so the caller
                    // must keep parameterBindings together with this conditional when the query
                    // runs.
                    return result;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. It returns null and binds nothing, so
                // the list length is unchanged.
                return result;
            }
            
            /// <summary>
            /// Gets the names of all concrete subtypes that we need to walk.
            /// </summary>
            /// <returns>List of names</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Hands back the field's array itself rather than a copy, so a caller that writes
                // into it changes the names every later call returns.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// DeadOilDensity (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetDeadOilDensity(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // Looked up again on each call with the same prefix and entity arguments as the
                // other column methods.
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // An IS_NULL or IS_NOT_NULL criterion on density returns at once and adds no
                // binding.
                if ((criteria.DeadOilDensity.Operator == PredicateOperator.IS_NULL) || (criteria.DeadOilDensity.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilDensityAttributeName), tableReference), criteria.DeadOilDensity.Operator);
                    return result;
                }
                // From here on, only single-value comparisons are built. Range operators drop
                // through to the final return.
                if ((criteria.DeadOilDensity.Operator != PredicateOperator.BETWEEN) && (criteria.DeadOilDensity.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Worked example: if parameterBindings is empty, the density operand gets
                    // index 0 and the value appended next becomes entry 0. A later call in the
                    // same query would then take index 1.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilDensityAttributeName), tableReference), criteria.DeadOilDensity.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    if (criteria.DeadOilDensity.SetConstraintValues != null)
                    {
                        // Binds the whole set as one value operand, so a set still occupies just
                        // one parameter slot.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DeadOilDensity.SetConstraintValues)));
                    }
                    else
                    {
                        // Binds the single density value at the index the operand above was given.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DeadOilDensity.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Null result for the range operators, with no binding added.
                return result;
            }

            /// <summary>
            /// DeadOilTemperature1 (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetDeadOilTemperature1(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // Null tests on the first temperature column need no value and leave the bindings
                // list as it is.
                if ((criteria.DeadOilTemperature1.Operator == PredicateOperator.IS_NULL) || (criteria.DeadOilTemperature1.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilTemperature1AttributeName), tableReference), criteria.DeadOilTemperature1.Operator);
                    return result;
                }
                if ((criteria.DeadOilTemperature1.Operator != PredicateOperator.BETWEEN) && (criteria.DeadOilTemperature1.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The operand is typed DOUBLE and named by ValueParameterName. That name is
                    // the same in every method here, so only the index tells these parameters
                    // apart.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilTemperature1AttributeName), tableReference), criteria.DeadOilTemperature1.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    // Only a null check chooses between set and singleton. An empty array is not
                    // null and is bound as it is.
                    if (criteria.DeadOilTemperature1.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DeadOilTemperature1.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DeadOilTemperature1.SingletonConstraintValue)));
                    }
                    // Exactly one value has been appended by this point, matching the operand's
                    // index.
                    return result;
                }
                return result;
            }

            /// <summary>
            /// DeadOilTemperature2 (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetDeadOilTemperature2(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // Apart from the criteria property and the attribute name, this method's body
                // matches the other column methods. A change to the pattern usually needs
                // repeating in all six.
                if ((criteria.DeadOilTemperature2.Operator == PredicateOperator.IS_NULL) || (criteria.DeadOilTemperature2.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilTemperature2AttributeName), tableReference), criteria.DeadOilTemperature2.Operator);
                    return result;
                }
                if ((criteria.DeadOilTemperature2.Operator != PredicateOperator.BETWEEN) && (criteria.DeadOilTemperature2.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Builds the comparison on the second temperature column. Its parameter index
                    // is again the list length before the Add below.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilTemperature2AttributeName), tableReference), criteria.DeadOilTemperature2.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    if (criteria.DeadOilTemperature2.SetConstraintValues != null)
                    {
                        // The set is converted through object to a double array. This throws if
                        // the stored object is of any other type.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DeadOilTemperature2.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton value is bound when no set is given.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DeadOilTemperature2.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Null result for BETWEEN and NOT_BETWEEN.
                return result;
            }

            /// <summary>
            /// DeadOilViscosity1 (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetDeadOilViscosity1(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // Null tests on the first viscosity column are built with no parameter and return
                // straight away.
                if ((criteria.DeadOilViscosity1.Operator == PredicateOperator.IS_NULL) || (criteria.DeadOilViscosity1.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilViscosity1AttributeName), tableReference), criteria.DeadOilViscosity1.Operator);
                    return result;
                }
                if ((criteria.DeadOilViscosity1.Operator != PredicateOperator.BETWEEN) && (criteria.DeadOilViscosity1.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Worked example: after the COFraction and density methods have each bound one
                    // value, Count is 2. The operand here takes index 2, and the value added next
                    // fills that slot.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilViscosity1AttributeName), tableReference), criteria.DeadOilViscosity1.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    if (criteria.DeadOilViscosity1.SetConstraintValues != null)
                    {
                        // Set values are bound as one double array operand in a single slot.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DeadOilViscosity1.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton value fills the slot the operand above was given.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DeadOilViscosity1.SingletonConstraintValue)));
                    }
                    return result;
                }
                // No conditional is made for range operators, so the caller receives null.
                return result;
            }

            /// <summary>
            /// DeadOilViscosity2 (primitive)
            /// </summary>
            /// <param name="criteria">
            /// The criteria identifying the query.
            /// </param>
            /// <param name="parameterBindings">
            /// Parameters bounded within the query.
            /// </param>
            /// <returns>
            /// A conditional.
            /// </returns>
            protected IConditional GetDeadOilViscosity2(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(BlackOilFluidImpl.TablePrefix2, this.Model.GetEntity(SeabedEntities.BlackOilFluidSeabedImplEntities.EntityName));
                // Null tests on the second viscosity column bind nothing and return at once.
                if ((criteria.DeadOilViscosity2.Operator == PredicateOperator.IS_NULL) || (criteria.DeadOilViscosity2.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilViscosity2AttributeName), tableReference), criteria.DeadOilViscosity2.Operator);
                    return result;
                }
                if ((criteria.DeadOilViscosity2.Operator != PredicateOperator.BETWEEN) && (criteria.DeadOilViscosity2.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The comparison's operand index equals the current list length, which must
                    // not change between here and the Add below.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(SeabedEntities.BlackOilFluidSeabedImplEntities.DeadOilViscosity2AttributeName), tableReference), criteria.DeadOilViscosity2.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, BlackOilFluidImpl.ValueParameterName));
                    if (criteria.DeadOilViscosity2.SetConstraintValues != null)
                    {
                        // The set branch throws InvalidCastException if the stored object is not a
                        // double array.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])(object)criteria.DeadOilViscosity2.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton branch appends one value, keeping the index above aligned
                        // with its binding.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DeadOilViscosity2.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Reached only for BETWEEN or NOT_BETWEEN. It returns null with the bindings list
                // unchanged.
                return result;
            }

        }
    }
}
