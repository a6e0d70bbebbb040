/*
 * Builds query predicates for GLDesignOperation records in the Seabed store, with one method for
 * each criteria field (ValveSize, ValveType, WellAbsorbsFluid, WellName) and one for the
 * primary-key operand. Each field method reads that field's operator from the criteria and builds
 * a condition against the "Operation" table reference for the GLDesignOperation entity. When the
 * operator compares against a value, the method appends exactly one value operand to the shared
 * parameterBindings list. The parameter operand's index is read from parameterBindings.Count
 * before that append, so each placeholder stays paired with its bound value only if every caller
 * passes the same list and builds predicates in the order they will appear. BETWEEN and
 * NOT_BETWEEN produce no condition here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Query;
    using Velroren.Production.Engineering.EngineService;
    using Toolkit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit;

    #region GLDesignOperationSeabedImplAccessor
    /// <summary>
    /// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
    /// </summary>
    public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Turns the ValveSize criterion into a condition on the numeric ValveSize column,
            /// bound as DOUBLE. For example, if parameterBindings already holds two values, the
            /// placeholder gets index 2 and the value added below lands at position 2.
            /// </summary>
            protected IConditional GetValveSize(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // Stays null for BETWEEN and NOT_BETWEEN, because neither branch below handles
                // them and nothing is bound for them.
                IConditional whereClause = null;
                // Resolves the GLDesignOperation entity under the "Operation" table name; the
                // attribute operand below is built against this reference.
                ISimpleTableReference tableReference = GetSimpleTableReference("Operation", Model.GetEntity("GLDesignOperation"));
                // A null test needs no comparison value, so this branch creates a unary predicate
                // and leaves parameterBindings unchanged.
                if (criteria.ValveSize.Operator == PredicateOperator.IS_NULL || criteria.ValveSize.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValveSize"), tableReference), criteria.ValveSize.Operator);
                }
                else if (criteria.ValveSize.Operator != PredicateOperator.BETWEEN && criteria.ValveSize.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is taken before the Add below. Adding first would
                    // shift it by one and pair it with the wrong value.
                    whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValveSize"), tableReference), criteria.ValveSize.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BINDP1"));
                    // A set of values, as an operator over a list would need, is bound as one
                    // array operand. The cast requires the stored collection to actually be a
                    // double[], otherwise it throws InvalidCastException.
                    if (criteria.ValveSize.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ValveSize.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set given, the single value is bound instead, so exactly one
                        // operand is added in either case.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ValveSize.SingletonConstraintValue)));
                    }
                }
                // Null here tells the caller that this field added no condition and no binding.
                return whereClause;
            }

            /// <summary>
            /// Same shape as GetValveSize for the text ValveType column, bound as NVARCHAR, with an
            /// extra case-insensitive path.
            /// </summary>
            protected IConditional GetValveType(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional whereClause = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("Operation", Model.GetEntity("GLDesignOperation"));
                if (criteria.ValveType.Operator == PredicateOperator.IS_NULL || criteria.ValveType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValveType"), tableReference), criteria.ValveType.Operator);
                }
                else if (criteria.ValveType.Operator != PredicateOperator.BETWEEN && criteria.ValveType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching wraps the column in UPPER and upper-cases every
                    // bound value, so "gas" and "GAS" compare equal on both sides.
                    if (criteria.ValveType.IsCaseInsensitive)
                    {
                        whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValveType"), tableReference)), criteria.ValveType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "BINDP2"));
                        if (criteria.ValveType.SetConstraintValues != null)
                        {
                            // Upper-casing happens on a fresh array copied from the criteria's
                            // collection, so the caller's criteria values are left as they were. A
                            // null element would throw NullReferenceException at ToUpper.
                            string[] upperValues = new string[criteria.ValveType.SetConstraintValues.Count];
                            ((System.Collections.Generic.ICollection<string>)criteria.ValveType.SetConstraintValues).CopyTo(upperValues, 0);
                            for (int i = 0; i < upperValues.Length; i++)
                                upperValues[i] = upperValues[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperValues)));
                        }
                        else
                        {
                            // ToUpper on a null singleton value throws NullReferenceException;
                            // only the null-test operators avoid needing a value.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ValveType.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // The case-sensitive path compares the raw column with the values exactly
                        // as given.
                        whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ValveType"), tableReference), criteria.ValveType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "BINDP2"));
                        if (criteria.ValveType.SetConstraintValues != null)
                        {
                            // The cast requires the set to be stored as a string[]; any other
                            // collection type throws InvalidCastException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.ValveType.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ValveType.SingletonConstraintValue)));
                        }
                    }
                }
                return whereClause;
            }

            /// <summary>
            /// WellAbsorbsFluid is a boolean in the criteria but is compared against an INTEGER
            /// parameter, so every bound value passes through
            /// OperationSeabedImpl.ConvertToInt32Internal first.
            /// </summary>
            protected IConditional GetWellAbsorbsFluid(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional whereClause = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("Operation", Model.GetEntity("GLDesignOperation"));
                if (criteria.WellAbsorbsFluid.Operator == PredicateOperator.IS_NULL || criteria.WellAbsorbsFluid.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellAbsorbsFluid"), tableReference), criteria.WellAbsorbsFluid.Operator);
                }
                else if (criteria.WellAbsorbsFluid.Operator != PredicateOperator.BETWEEN && criteria.WellAbsorbsFluid.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed INTEGER to match the converted values rather than
                    // the boolean criterion.
                    whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellAbsorbsFluid"), tableReference), criteria.WellAbsorbsFluid.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BINDP3"));
                    if (criteria.WellAbsorbsFluid.SetConstraintValues != null)
                    {
                        // The converted array has the same length and order as the boolean set,
                        // one int per bool.
                        int[] convertedValues = new int[criteria.WellAbsorbsFluid.SetConstraintValues.Count];
                        // The cast requires the set to be a List<bool> at runtime; any other
                        // IList<bool> throws InvalidCastException.
                        IList<bool> origValues = (List<bool>)criteria.WellAbsorbsFluid.SetConstraintValues;
                        for (int i = 0; i < criteria.WellAbsorbsFluid.SetConstraintValues.Count; i++)
                        {
                            // Each boolean is converted one by one, because a bool[] cannot be
                            // bound where INTEGER values are expected.
                            convertedValues[i] = OperationSeabedImpl.ConvertToInt32Internal(origValues[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])convertedValues)));
                    }
                    else
                    {
                        // The single boolean goes through the same conversion, so set and
                        // singleton values reach the store in one representation.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.WellAbsorbsFluid.SingletonConstraintValue))));
                    }
                }
                // Null for BETWEEN and NOT_BETWEEN, as in the other field methods.
                return whereClause;
            }

            /// <summary>
            /// Mirrors GetValveType for the WellName text column: null tests take no binding, other
            /// non-range operators bind one NVARCHAR operand, and case-insensitive matching
            /// upper-cases both the column and the values.
            /// </summary>
            protected IConditional GetWellName(GLDesignOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional whereClause = null;
                ISimpleTableReference tableReference = GetSimpleTableReference("Operation", Model.GetEntity("GLDesignOperation"));
                if (criteria.WellName.Operator == PredicateOperator.IS_NULL || criteria.WellName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellName"), tableReference), criteria.WellName.Operator);
                }
                else if (criteria.WellName.Operator != PredicateOperator.BETWEEN && criteria.WellName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.WellName.IsCaseInsensitive)
                    {
                        // The placeholder name matches the one GetValveType uses. Its position
                        // still comes from parameterBindings.Count, so two text predicates in one
                        // query get different indexes.
                        whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellName"), tableReference)), criteria.WellName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "BINDP2"));
                        if (criteria.WellName.SetConstraintValues != null)
                        {
                            // The copy keeps the criteria's own WellName values unchanged while
                            // the upper-cased versions are bound.
                            string[] upperValues = new string[criteria.WellName.SetConstraintValues.Count];
                            ((System.Collections.Generic.ICollection<string>)criteria.WellName.SetConstraintValues).CopyTo(upperValues, 0);
                            for (int i = 0; i < upperValues.Length; i++)
                                upperValues[i] = upperValues[i].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])upperValues)));
                        }
                        else
                        {
                            // A null WellName singleton throws NullReferenceException here under
                            // case-insensitive matching.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellName"), tableReference), criteria.WellName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "BINDP2"));
                        if (criteria.WellName.SetConstraintValues != null)
                        {
                            // Bound as given, so this comparison depends on exact casing.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.WellName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellName.SingletonConstraintValue)));
                        }
                    }
                }
                return whereClause;
            }

            /// <summary>
            /// Supplies the key columns for GLDesignOperation rows as a one-element array: the ID
            /// attribute, resolved against the same "Operation" table reference that the field
            /// conditions use.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entityDef = Model.GetEntity("GLDesignOperation");
                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("ID"), GetSimpleTableReference("Operation", entityDef))};
            }
        }
        #endregion
    }
    #endregion
}
