/*
 * Builds the query conditions that filter GLDesignOperation rows on six columns of the
 * GLDESIGNOPERATION_EXTENSION table: three enum-valued columns compared as NVARCHAR strings, two
 * double columns and one bool column compared as INTEGER. Every method takes the same path: it
 * resolves the extension table reference, reads the operator from the matching member of the
 * criteria, and then either returns a unary null test or builds a binary comparison against a
 * positional parameter. For a comparison the method appends exactly one value to the caller's
 * parameterBindings list. The parameter's index is the list's count just before that append, so
 * each parameter points at the value the same call adds. BETWEEN and NOT_BETWEEN get no predicate
 * here and yield null.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor
    /// for IImplGLDesignOperation mapped to the Seabed data store.
    /// </summary>
    [System.ComponentModel.Description("<b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor" +
	" for IImplGLDesignOperation mapped to the Seabed data store.")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <b> QueryProcessor </b> provides data access methods and supporting logic for accessing
        /// GLDesignOperation objects.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal partial class QueryProcessor
            : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition on the TRANSFERGRAD_DP_TYPE column from
            /// criteria.TransferGradientDPType. IS_NULL and IS_NOT_NULL give a unary predicate and
            /// no binding. BETWEEN and NOT_BETWEEN give null. Any other operator gives a binary
            /// predicate and appends one value to parameterBindings, so the list must be writable,
            /// and its current length sets the parameter index.
            /// </summary>
            protected IConditional GetTransferGradientDPType(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it, so an operator that
                // reaches the final return gets this null back.
                IConditional queryPredicate = null;

                // The table reference is looked up again on every call, and the same extension
                // entity backs all six columns handled by these methods.
                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                // A null test compares against no value, so it returns before any parameter
                // operand is created and leaves parameterBindings unchanged.
                if (criteria.TransferGradientDPType.Operator == PredicateOperator.IS_NULL || criteria.TransferGradientDPType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TRANSFERGRAD_DP_TYPE), queryEntityTableReference), criteria.TransferGradientDPType.Operator);
                    return queryPredicate;
                }

                // Excludes the range operators; every remaining operator becomes a comparison
                // against one parameter, which holds either a single value or a whole set.
                if (criteria.TransferGradientDPType.Operator != PredicateOperator.BETWEEN && criteria.TransferGradientDPType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is parameterBindings.Count read before the Add further down, so it
                    // names the slot the new value is about to fill. With two bindings already
                    // present, the operand gets index 2 and the value is appended at index 2. If
                    // the Add ran before this line, the index would point one past the value.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TRANSFERGRAD_DP_TYPE), queryEntityTableReference), criteria.TransferGradientDPType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Constants.NamedConstants.SEABED_MODEL_NAME));

                    // A non-null set takes priority, so SingletonConstraintValue is ignored
                    // whenever a set is present, even an empty one.
                    if (criteria.TransferGradientDPType.SetConstraintValues != null)
                    {
                        // Enum values are bound as strings, so each member is converted first. An
                        // empty set produces a zero-length array, which is still bound as one
                        // value.
                        string[] setConstaintValues = new string[criteria.TransferGradientDPType.SetConstraintValues.Count];

                        // The set is read through a cast to List<TransferGradientDPType>, so the
                        // criteria must hold that concrete list type or the cast throws
                        // InvalidCastException.
                        var values = (System.Collections.Generic.List<TransferGradientDPType>) criteria.TransferGradientDPType.SetConstraintValues;
                        for (int index = 0; index < criteria.TransferGradientDPType.SetConstraintValues.Count; index++)
                        {
                            // Converts each enum value to its stored text, keeping the array in
                            // the same order as the set.
                            setConstaintValues[index] = GLDesignOperationSeabedImpl.ConvertToString(values[index]);
                        }
                        // The whole array becomes a single binding, so a set takes up one
                        // parameter index, just as a singleton does.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstaintValues)));
                    }
                    else
                    {
                        // With no set, the single value is converted the same way and bound at the
                        // index chosen above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TransferGradientDPType.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Reached only for BETWEEN and NOT_BETWEEN; the caller gets null and nothing is
                // added to parameterBindings.
                return queryPredicate;
            }

            /// <summary>
            /// Builds the same kind of condition as GetTransferGradientDPType, but on the
            /// TRANSFERGRAD_TYPE column, with TransferGradientType values bound as NVARCHAR
            /// strings.
            /// </summary>
            protected IConditional GetTransferGradientType(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                // Null tests return here without creating a parameter or adding a binding.
                if (criteria.TransferGradientType.Operator == PredicateOperator.IS_NULL || criteria.TransferGradientType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TRANSFERGRAD_TYPE), queryEntityTableReference), criteria.TransferGradientType.Operator);
                    return queryPredicate;
                }

                if (criteria.TransferGradientType.Operator != PredicateOperator.BETWEEN && criteria.TransferGradientType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index again comes from the binding count before the Add below,
                    // so it matches the value this call appends.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TRANSFERGRAD_TYPE), queryEntityTableReference), criteria.TransferGradientType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Constants.NamedConstants.SEABED_MODEL_NAME));

                    // A non-null set wins over the singleton value, even when the set is empty.
                    if (criteria.TransferGradientType.SetConstraintValues != null)
                    {
                        string[] setConstaintValues = new string[criteria.TransferGradientType.SetConstraintValues.Count];

                        // The cast requires the set to be a List<TransferGradientType>; any other
                        // collection type throws here.
                        var values = (System.Collections.Generic.List<TransferGradientType>) criteria.TransferGradientType.SetConstraintValues;
                        for (int index = 0; index < criteria.TransferGradientType.SetConstraintValues.Count; index++)
                        {
                            setConstaintValues[index] = GLDesignOperationSeabedImpl.ConvertToString(values[index]);
                        }
                        // The converted strings are bound together as one value at the reserved
                        // index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstaintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TransferGradientType.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // BETWEEN and NOT_BETWEEN end here with null and no binding.
                return queryPredicate;
            }

            /// <summary>
            /// Builds the condition on the TREAT_TRANSFERGRAD_TYPE column from
            /// criteria.TreatTransferGradientType, converting the enum values to NVARCHAR strings
            /// like the two methods above.
            /// </summary>
            protected IConditional GetTreatTransferGradientType(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                if (criteria.TreatTransferGradientType.Operator == PredicateOperator.IS_NULL || criteria.TreatTransferGradientType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TREAT_TRANSFERGRAD_TYPE), queryEntityTableReference), criteria.TreatTransferGradientType.Operator);
                    return queryPredicate;
                }

                // Range operators skip this block; every other operator compares the column
                // against one parameter.
                if (criteria.TreatTransferGradientType.Operator != PredicateOperator.BETWEEN && criteria.TreatTransferGradientType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read before the append below, so it names the
                    // position of the value this call adds.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_TREAT_TRANSFERGRAD_TYPE), queryEntityTableReference), criteria.TreatTransferGradientType.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, Constants.NamedConstants.SEABED_MODEL_NAME));

                    if (criteria.TreatTransferGradientType.SetConstraintValues != null)
                    {
                        string[] setConstaintValues = new string[criteria.TreatTransferGradientType.SetConstraintValues.Count];

                        // The set must be a List<TreatTransferGradientType> for this cast to
                        // succeed.
                        var values = (System.Collections.Generic.List<TreatTransferGradientType>) criteria.TreatTransferGradientType.SetConstraintValues;
                        for (int index = 0; index < criteria.TreatTransferGradientType.SetConstraintValues.Count; index++)
                        {
                            // Each enum value becomes its stored string, one array slot per set
                            // member.
                            setConstaintValues[index] = GLDesignOperationSeabedImpl.ConvertToString(values[index]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstaintValues)));
                    }
                    else
                    {
                        // The singleton path binds one converted string at the same reserved
                        // index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.TreatTransferGradientType.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Returns null for BETWEEN and NOT_BETWEEN, adding no binding.
                return queryPredicate;
            }

            /// <summary>
            /// Builds the condition on the UNLOADING_GRADIENT column, a double. Unlike the enum
            /// columns, values are bound as they are, with no per-value conversion.
            /// </summary>
            protected IConditional GetUnloadingGradient(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                // A null test needs no parameter, so it returns before one is reserved.
                if (criteria.UnloadingGradient.Operator == PredicateOperator.IS_NULL || criteria.UnloadingGradient.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_UNLOADING_GRADIENT), queryEntityTableReference), criteria.UnloadingGradient.Operator);
                    return queryPredicate;
                }

                if (criteria.UnloadingGradient.Operator != PredicateOperator.BETWEEN && criteria.UnloadingGradient.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed DOUBLE, and its index is the binding count before the
                    // append below.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_UNLOADING_GRADIENT), queryEntityTableReference), criteria.UnloadingGradient.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Constants.NamedConstants.SEABED_MODEL_NAME));

                    // A non-null set is bound in place of the singleton, even when the set holds
                    // no values.
                    if (criteria.UnloadingGradient.SetConstraintValues != null)
                    {
                        // The set is cast straight to double[], so the criteria must hold an array
                        // of doubles, and the array is passed through without an element loop.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.UnloadingGradient.SetConstraintValues)));
                    }
                    else
                    {
                        // The single double value is bound directly at the reserved index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UnloadingGradient.SingletonConstraintValue)));
                    }

                    return queryPredicate;
                }

                // BETWEEN and NOT_BETWEEN return null here.
                return queryPredicate;
            }

            /// <summary>
            /// Builds the condition on the UNLOADING_PROD_PRESSURE column, following the same
            /// double-valued steps as GetUnloadingGradient.
            /// </summary>
            protected IConditional GetUnloadingProdPressure(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                if (criteria.UnloadingProdPressure.Operator == PredicateOperator.IS_NULL || criteria.UnloadingProdPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_UNLOADING_PROD_PRESSURE), queryEntityTableReference), criteria.UnloadingProdPressure.Operator);
                    return queryPredicate;
                }

                if (criteria.UnloadingProdPressure.Operator != PredicateOperator.BETWEEN && criteria.UnloadingProdPressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // A DOUBLE parameter is created at the current binding count, which is the
                    // index the value below is appended at.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_UNLOADING_PROD_PRESSURE), queryEntityTableReference), criteria.UnloadingProdPressure.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Constants.NamedConstants.SEABED_MODEL_NAME));

                    if (criteria.UnloadingProdPressure.SetConstraintValues != null)
                    {
                        // The set must already be a double[] for this cast; it is bound as one
                        // value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.UnloadingProdPressure.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single pressure value is bound unconverted.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.UnloadingProdPressure.SingletonConstraintValue)));
                    }

                    return queryPredicate;
                }

                // Range operators produce null and leave parameterBindings unchanged.
                return queryPredicate;
            }

            /// <summary>
            /// Builds the condition on the USE_BRACKETING_OPTION column. Its bool values are stored
            /// as integers, so each one is converted with
            /// OperationSeabedImpl.ConvertToInt32Internal before binding.
            /// </summary>
            protected IConditional GetUseBracketingOption(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference queryEntityTableReference = this.GetSimpleTableReference(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION, Model.GetEntity(Constants.NamedConstants.GLDESIGNOPERATION_EXTENSION));

                // Null tests return before any integer parameter is reserved.
                if (criteria.UseBracketingOption.Operator == PredicateOperator.IS_NULL || criteria.UseBracketingOption.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_USE_BRACKETING_OPTION), queryEntityTableReference), criteria.UseBracketingOption.Operator);
                    return queryPredicate;
                }

                if (criteria.UseBracketingOption.Operator != PredicateOperator.BETWEEN && criteria.UseBracketingOption.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed INTEGER to match the converted bools, and its index
                    // is the binding count before the append.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(queryEntityTableReference.QueryEntity.GetAttribute(Constants.NamedConstants.GLDESIGNOPERATION_USE_BRACKETING_OPTION), queryEntityTableReference), criteria.UseBracketingOption.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, Constants.NamedConstants.SEABED_MODEL_NAME));

                    if (criteria.UseBracketingOption.SetConstraintValues != null)
                    {
                        // One int slot is allocated per set member, so an empty set still produces
                        // a zero-length array that gets bound.
                        int[] setConstaintValues = new int[criteria.UseBracketingOption.SetConstraintValues.Count];

                        // The cast requires the set to be a List<bool>; any other collection type
                        // throws InvalidCastException.
                        var values = (System.Collections.Generic.List<bool>) criteria.UseBracketingOption.SetConstraintValues;
                        for (int index = 0; index < criteria.UseBracketingOption.SetConstraintValues.Count; index++)
                        {
                            // Converts each bool to the integer form the column stores, keeping
                            // the set's order.
                            setConstaintValues[index] = OperationSeabedImpl.ConvertToInt32Internal(values[index]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstaintValues)));
                    }
                    else
                    {
                        // The singleton bool goes through the same conversion, so a set and a
                        // single value are stored in the same integer form.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.UseBracketingOption.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Returns null for BETWEEN and NOT_BETWEEN, and no value is added to
                // parameterBindings.
                return queryPredicate;
            }
        }
    }
}
