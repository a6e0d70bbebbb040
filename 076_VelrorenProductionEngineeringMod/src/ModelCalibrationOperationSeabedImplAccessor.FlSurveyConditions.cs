/*
 * Turns the survey-related filters of a model calibration operation query into query predicates
 * over the "Seabed.ModelCalibrationOperation" entity, one method per column: FL_SURVEY_NAME,
 * FL_SURVEY_OIL_RATE, FL_SURVEY_PHASE, FL_SURVEY_TYPE and FL_SURVEY_WATER_GAS_RATIO. Each method
 * reads one criterion's operator and its set or singleton value and picks one of three outcomes.
 * IS_NULL and IS_NOT_NULL give a value-free test. BETWEEN and NOT_BETWEEN give null. Any other
 * operator gives a comparison against a numbered placeholder. The methods share the caller's
 * parameterBindings list: each placeholder takes the list's current Count as its index, and
 * exactly one value operand is then appended. This keeps placeholder numbers equal to list
 * positions as long as the list is only appended to between calls.
 */
using System;
using System.Collections.Generic;
using ComponentModel = System.ComponentModel;
using Diagnostics = System.Diagnostics;
using CodeAnalysis = System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Query           = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Common          = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Implementation  = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped to the Seabed data store.
    /// </summary>
    public partial class ModelCalibrationOperationSeabedImplAccessor : Implementation.ImplAccessor<IImplModelCalibrationOperation>,
                                                                       Implementation.IAbstractEntityImplAccessor<IImplModelCalibrationOperation>,
                                                                       Implementation.IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
                                                                       Implementation.IAbstractEntityImplAccessor<IImplOperation>,
                                                                       Implementation.IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        internal new partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for the FL_SURVEY_NAME text column. A comparison appends
            /// exactly one binding; a null test or a range operator appends none. For example, an
            /// EQUAL-style operator with a singleton "x" and an empty bindings list gives a
            /// placeholder with index 0, and the list ends with one entry holding "x". The operator
            /// is passed through unchanged, so the comparison kind is decided by the criterion and
            /// not by this method.
            /// </summary>
            protected Query::IConditional GetFlSurveyName(ModelCalibrationOperationAccessor.QueryCriteria criteria,
                                                         IList<Query::IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, because neither branch
                // below matches those two. In that case the method also leaves parameterBindings
                // untouched.
                Query::IConditional        predicate                        = null;
                // Looks up the table reference under the alias "mco" for the calibration operation
                // entity. Every attribute operand in this method is built from this reference and
                // its QueryEntity.
                Query::ISimpleTableReference tableReference1                = GetSimpleTableReference("mco", Model.GetEntity("Seabed.ModelCalibrationOperation"));
                // A null test compares the column with no value, so this branch creates no
                // placeholder and appends no binding. It is checked first, so these two operators
                // never reach the value-handling branches.
                if ( (criteria.FlSurveyName.Operator==Query::PredicateOperator.IS_NULL)                   ||
                     (criteria.FlSurveyName.Operator==Query::PredicateOperator.IS_NOT_NULL) )
                {
                    // Builds the two-argument form of the predicate: the column operand plus the
                    // operator itself, with no right-hand value.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_NAME"), tableReference1),
                                                                                                            criteria.FlSurveyName.Operator);
                }
                else if ( (criteria.FlSurveyName.Operator!=Query::PredicateOperator.BETWEEN) &&
                          (criteria.FlSurveyName.Operator!=Query::PredicateOperator.NOT_BETWEEN) )
                {   ///
                    /// if the IsCaseInsensitive is set to true, then apply the UPPER function to the predicate to test its value.
                    /// Note that as an optimization, we also apply the UPPER to the input value only once instead of every query.
                    ///
                    if (criteria.FlSurveyName.IsCaseInsensitive)
                    {
                        // The column side is wrapped in UPPER, but the placeholder stays a plain
                        // NVARCHAR parameter, so the value bound to it must already be upper-cased
                        // below for the match to work. The placeholder index is
                        // parameterBindings.Count read before the Add that follows. With 3
                        // bindings already present, the index is 3 and the value lands at position
                        // 3.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Query::ScalarFunctionType.UPPER,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_NAME"), tableReference1)),
                            criteria.FlSurveyName.Operator,
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            Query::QueryDataTypes.NVARCHAR,
                            String.Empty));
                        // A non-null set wins, and the singleton is read only when the set is
                        // null. Either way, exactly one binding is appended.
                        if (criteria.FlSurveyName.SetConstraintValues != null)
                        {
                            // Copies the set into a new array sized to its Count, so the
                            // upper-casing loop writes only into this local array and the
                            // criteria's own set keeps the spelling it was given.
                            var values = new string[criteria.FlSurveyName.SetConstraintValues.Count];
                            criteria.FlSurveyName.SetConstraintValues.CopyTo(values, 0);
                            // Visits each copied element once. For example, {"ab", "Cd"} becomes
                            // {"AB", "CD"}, and those values are then compared with
                            // UPPER(FL_SURVEY_NAME).
                            for (var i = 0; i < values.Length; i++)
                            {
                                // Replaces the array slot with the upper-cased string; the
                                // original string object is not changed, because strings are
                                // immutable.
                                values[i] = values[i].ToUpper();
                            }
                            // The whole array goes in as a single value operand, so a set of any
                            // size uses one binding slot and one placeholder index, the same as a
                            // singleton.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // The singleton is upper-cased here in the same way, so both sides of
                            // the comparison are folded to upper case.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: the raw column is compared with an NVARCHAR
                        // placeholder, and values are bound exactly as given. The placeholder
                        // again takes parameterBindings.Count before the Add below as its index.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_NAME"), tableReference1),
                                                                                                            criteria.FlSurveyName.Operator,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                                                Query::QueryDataTypes.NVARCHAR,
                                                                                                                                                                                String.Empty));
                        // Same choice as in the case-insensitive path: a non-null set is used, and
                        // otherwise the singleton is used.
                        if (criteria.FlSurveyName.SetConstraintValues != null)
                        {
                            // The set is cast to a string array and bound as one value operand. No
                            // copy is needed here because no element is rewritten.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((String[])criteria.FlSurveyName.SetConstraintValues)));
                        }
                        else
                        {
                            // Binds the singleton unchanged, so matching follows the exact case of
                            // the stored column.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyName.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the comparison, the null test, or null for the range operators. A null
                // result always comes with no new binding, so later placeholder indexes still
                // match list positions.
                return predicate;
            }

            /// <summary>
            /// Builds the predicate for the numeric FL_SURVEY_OIL_RATE column. It follows the same
            /// three-way shape as the text columns, but has no case-insensitive path and types its
            /// placeholder as DOUBLE. For example, an operator other than a null test or range with
            /// singleton 12.5 and two existing bindings gives placeholder index 2, and 12.5 is
            /// appended at position 2.
            /// </summary>
            protected Query::IConditional GetFlSurveyOilRate(ModelCalibrationOperationAccessor.QueryCriteria criteria,
                                                         IList<Query::IValueOperand> parameterBindings)
            {
                // Remains null for BETWEEN and NOT_BETWEEN, which neither branch handles, and
                // parameterBindings is left as it was.
                Query::IConditional        predicate                        = null;
                // Resolves the same "mco" alias for the calibration operation entity that the
                // text-column methods use, and builds the oil rate attribute operand from it.
                Query::ISimpleTableReference tableReference1                = GetSimpleTableReference("mco", Model.GetEntity("Seabed.ModelCalibrationOperation"));
                // Null tests on the rate need no numeric value, so no placeholder is created and
                // no binding is appended.
                if ( (criteria.FlSurveyOilRate.Operator==Query::PredicateOperator.IS_NULL)                   ||
                     (criteria.FlSurveyOilRate.Operator==Query::PredicateOperator.IS_NOT_NULL) )
                {
                    // Column operand plus operator only, matching the null-test shape used for the
                    // other columns.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_OIL_RATE"), tableReference1),
                                                                                                            criteria.FlSurveyOilRate.Operator);
                }
                else if ( (criteria.FlSurveyOilRate.Operator!=Query::PredicateOperator.BETWEEN) &&
                          (criteria.FlSurveyOilRate.Operator!=Query::PredicateOperator.NOT_BETWEEN) )
                {
                    // Compares the raw column with a DOUBLE placeholder. Its index is the current
                    // binding count, so it points at the value added just after.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_OIL_RATE"), tableReference1),
                                                                                                            criteria.FlSurveyOilRate.Operator,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                                                Query::QueryDataTypes.DOUBLE,
                                                                                                                                                                                String.Empty));
                    // A non-null set takes priority; otherwise the singleton is bound. One binding
                    // is appended in either case.
                    if (criteria.FlSurveyOilRate.SetConstraintValues != null)
                    {
                        // The set is cast to a double array and bound whole as one value operand,
                        // so it occupies one placeholder slot.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.FlSurveyOilRate.SetConstraintValues)));
                    }
                    else
                    {
                        // Binds the single numeric value as given; no conversion or rounding
                        // happens here.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyOilRate.SingletonConstraintValue)));
                    }
                }
                // Returns the rate predicate, or null for the range operators, with the bindings
                // list unchanged in the null case.
                return predicate;
            }

            /// <summary>
            /// Builds the predicate for the FL_SURVEY_PHASE text column, with the same null-test,
            /// range and comparison handling as the survey name. Case-insensitive matching
            /// upper-cases both the column and the bound values. For example, a set {"a", "B"} is
            /// bound as {"A", "B"} against UPPER(FL_SURVEY_PHASE).
            /// </summary>
            protected Query::IConditional GetFlSurveyPhase(ModelCalibrationOperationAccessor.QueryCriteria criteria,
                                                         IList<Query::IValueOperand> parameterBindings)
            {
                // Left null for BETWEEN and NOT_BETWEEN; no binding is appended on that path.
                Query::IConditional        predicate                        = null;
                // Resolves the "mco" alias for the calibration operation entity; the phase column
                // operand is built from this reference.
                Query::ISimpleTableReference tableReference1                = GetSimpleTableReference("mco", Model.GetEntity("Seabed.ModelCalibrationOperation"));
                // Value-free null tests come first, so they never create a placeholder or consume
                // a binding slot.
                if ( (criteria.FlSurveyPhase.Operator==Query::PredicateOperator.IS_NULL)                   ||
                     (criteria.FlSurveyPhase.Operator==Query::PredicateOperator.IS_NOT_NULL) )
                {
                    // Unary form: the phase column and the IS_NULL or IS_NOT_NULL operator.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_PHASE"), tableReference1),
                                                                                                            criteria.FlSurveyPhase.Operator);
                }
                else if ( (criteria.FlSurveyPhase.Operator!=Query::PredicateOperator.BETWEEN) &&
                          (criteria.FlSurveyPhase.Operator!=Query::PredicateOperator.NOT_BETWEEN) )
                {   ///
                    /// if the IsCaseInsensitive is set to true, then apply the UPPER function to the predicate to test its value.
                    /// Note that as an optimization, we also apply the UPPER to the input value only once instead of every query.
                    ///
                    if (criteria.FlSurveyPhase.IsCaseInsensitive)
                    {
                        // UPPER is applied to the column, and the NVARCHAR placeholder takes the
                        // binding count as its index. For example, with one existing binding, the
                        // index is 1, and the upper-cased value is appended at position 1.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Query::ScalarFunctionType.UPPER,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_PHASE"), tableReference1)),
                            criteria.FlSurveyPhase.Operator,
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            Query::QueryDataTypes.NVARCHAR,
                            String.Empty));
                        // The set is used when present, and the singleton only when the set is
                        // null.
                        if (criteria.FlSurveyPhase.SetConstraintValues != null)
                        {
                            // Copies the set into a fresh array of the same length, so the
                            // criteria's values are not rewritten by the loop below.
                            var values = new string[criteria.FlSurveyPhase.SetConstraintValues.Count];
                            criteria.FlSurveyPhase.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                // Upper-cases each copied phase value in place in the local array,
                                // so it matches the UPPER-wrapped column.
                                values[i] = values[i].ToUpper();
                            }
                            // Binds the upper-cased array as one value operand for the single
                            // placeholder created above.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // Upper-cases and binds the single phase value.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyPhase.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive comparison: the raw phase column against an NVARCHAR
                        // placeholder numbered by the current binding count.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_PHASE"), tableReference1),
                                                                                                            criteria.FlSurveyPhase.Operator,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                                                Query::QueryDataTypes.NVARCHAR,
                                                                                                                                                                                String.Empty));
                        // A non-null set is bound; otherwise the singleton is bound.
                        if (criteria.FlSurveyPhase.SetConstraintValues != null)
                        {
                            // The set is cast to a string array and bound whole, with its elements
                            // left as given.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((String[])criteria.FlSurveyPhase.SetConstraintValues)));
                        }
                        else
                        {
                            // Binds the singleton phase value with its case unchanged.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyPhase.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the phase predicate, or null for range operators with no binding added.
                return predicate;
            }

            /// <summary>
            /// Builds the predicate for the FL_SURVEY_TYPE text column. It uses the same branching
            /// as the name and phase methods: null tests without a value, null for range operators,
            /// and one appended binding for any comparison, which is optionally case-folded on both
            /// sides.
            /// </summary>
            protected Query::IConditional GetFlSurveyType(ModelCalibrationOperationAccessor.QueryCriteria criteria,
                                                         IList<Query::IValueOperand> parameterBindings)
            {
                // Stays null for BETWEEN and NOT_BETWEEN, and parameterBindings is not touched on
                // that path.
                Query::IConditional        predicate                        = null;
                // Resolves the "mco" alias for the calibration operation entity; the type column
                // operand below comes from this reference.
                Query::ISimpleTableReference tableReference1                = GetSimpleTableReference("mco", Model.GetEntity("Seabed.ModelCalibrationOperation"));
                // Null tests are handled first and need no placeholder or binding.
                if ( (criteria.FlSurveyType.Operator==Query::PredicateOperator.IS_NULL)                   ||
                     (criteria.FlSurveyType.Operator==Query::PredicateOperator.IS_NOT_NULL) )
                {
                    // Unary null test on the type column using the criterion's operator.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_TYPE"), tableReference1),
                                                                                                            criteria.FlSurveyType.Operator);
                }
                else if ( (criteria.FlSurveyType.Operator!=Query::PredicateOperator.BETWEEN) &&
                          (criteria.FlSurveyType.Operator!=Query::PredicateOperator.NOT_BETWEEN) )
                {   ///
                    /// if the IsCaseInsensitive is set to true, then apply the UPPER function to the predicate to test its value.
                    /// Note that as an optimization, we also apply the UPPER to the input value only once instead of every query.
                    ///
                    if (criteria.FlSurveyType.IsCaseInsensitive)
                    {
                        // The type column is wrapped in UPPER. The NVARCHAR placeholder index
                        // equals the binding count before the Add, which ties it to the value
                        // appended next.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(Query::ScalarFunctionType.UPPER,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_TYPE"), tableReference1)),
                            criteria.FlSurveyType.Operator,
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                            Query::QueryDataTypes.NVARCHAR,
                            String.Empty));
                        // A non-null set takes priority over the singleton.
                        if (criteria.FlSurveyType.SetConstraintValues != null)
                        {
                            // Allocates a private array of the set's size so upper-casing leaves
                            // the criteria's set unchanged.
                            var values = new string[criteria.FlSurveyType.SetConstraintValues.Count];
                            // Copies the type values starting at index 0, filling the new array
                            // exactly.
                            criteria.FlSurveyType.SetConstraintValues.CopyTo(values, 0);
                            for (var i = 0; i < values.Length; i++)
                            {
                                // Upper-cases each element; for example, "xY" becomes "XY", which
                                // then matches a stored "xy" through UPPER on the column.
                                values[i] = values[i].ToUpper();
                            }
                            // The upper-cased array is bound as one value operand, using one
                            // placeholder slot.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
                        }
                        else
                        {
                            // The singleton type value is upper-cased before binding, so it is
                            // compared with UPPER(FL_SURVEY_TYPE).
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive comparison of the raw type column with an NVARCHAR
                        // placeholder numbered by the current binding count.
                        predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_TYPE"), tableReference1),
                                                                                                            criteria.FlSurveyType.Operator,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                                                Query::QueryDataTypes.NVARCHAR,
                                                                                                                                                                                String.Empty));
                        // Binds the set when present, and otherwise the singleton.
                        if (criteria.FlSurveyType.SetConstraintValues != null)
                        {
                            // The type set is cast to a string array and bound whole, with no case
                            // change.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((String[])criteria.FlSurveyType.SetConstraintValues)));
                        }
                        else
                        {
                            // Binds the singleton type value exactly as given.
                            parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                              Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyType.SingletonConstraintValue)));
                        }
                    }
                }
                // Returns the type predicate, or null for the range operators with no binding
                // appended.
                return predicate;
            }

            /// <summary>
            /// Builds the predicate for the numeric FL_SURVEY_WATER_GAS_RATIO column, with the same
            /// shape as the oil rate method: null tests without a value, null for range operators,
            /// and otherwise a DOUBLE placeholder with one appended binding. For example, with four
            /// existing bindings and a set {0.1, 0.2}, the placeholder gets index 4 and the whole
            /// array becomes entry 4.
            /// </summary>
            protected Query::IConditional GetFlSurveyWaterGasRatio(ModelCalibrationOperationAccessor.QueryCriteria criteria,
                                                         IList<Query::IValueOperand> parameterBindings)
            {
                // Null for BETWEEN and NOT_BETWEEN, which this method does not turn into a
                // predicate, and no binding is added.
                Query::IConditional        predicate                        = null;
                // Resolves the "mco" alias for the calibration operation entity for the ratio
                // column operand.
                Query::ISimpleTableReference tableReference1                = GetSimpleTableReference("mco", Model.GetEntity("Seabed.ModelCalibrationOperation"));
                // Null tests on the ratio need no value, so neither a placeholder nor a binding is
                // produced.
                if ( (criteria.FlSurveyWaterGasRatio.Operator==Query::PredicateOperator.IS_NULL)                   ||
                     (criteria.FlSurveyWaterGasRatio.Operator==Query::PredicateOperator.IS_NOT_NULL) )
                {
                    // Unary predicate: the ratio column with the IS_NULL or IS_NOT_NULL operator.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_WATER_GAS_RATIO"), tableReference1),
                                                                                                            criteria.FlSurveyWaterGasRatio.Operator);
                }
                else if ( (criteria.FlSurveyWaterGasRatio.Operator!=Query::PredicateOperator.BETWEEN) &&
                          (criteria.FlSurveyWaterGasRatio.Operator!=Query::PredicateOperator.NOT_BETWEEN) )
                {
                    // Compares the ratio column with a DOUBLE placeholder whose index is the
                    // binding count before the Add below.
                    predicate = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference1.QueryEntity.GetAttribute("FL_SURVEY_WATER_GAS_RATIO"), tableReference1),
                                                                                                            criteria.FlSurveyWaterGasRatio.Operator,
                                                                                                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                                                                                                                                Query::QueryDataTypes.DOUBLE,
                                                                                                                                                                                String.Empty));
                    // A non-null set wins; otherwise the single ratio is bound. Exactly one
                    // binding is appended either way.
                    if (criteria.FlSurveyWaterGasRatio.SetConstraintValues != null)
                    {
                        // The ratio set is cast to a double array and bound as one value operand
                        // for the single placeholder.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.FlSurveyWaterGasRatio.SetConstraintValues)));
                    }
                    else
                    {
                        // Binds the single ratio value unchanged.
                        parameterBindings.Add(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                          Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyWaterGasRatio.SingletonConstraintValue)));
                    }
                }
                // Returns the ratio predicate, or null for the range operators with the bindings
                // list left as it was.
                return predicate;
            }

        }
        #endregion // QueryProcessor
    }
}
