/*
 * Builds query predicates for six scalar columns of the GL_Design.GL_Design_Operation table, as
 * part of the Seabed query processor for GL design operations. Every method resolves the same
 * table reference and picks the predicate shape from the criterion's operator. For a comparison it
 * creates a parameter operand and appends exactly one value operand to the caller's shared
 * parameterBindings list, so each operand's index lines up with its bound value. Enum criteria are
 * bound as strings, boolean criteria as integers, and double criteria as they are. Callers that
 * pass one list to several of these methods get parameters numbered in call order.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;


    /// <summary>
    /// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
    /// </summary>
    public partial class GLDesignOperationSeabedImplAccessor : Infrastructure.Toolkit.Common.ImplAccessor<IImplGLDesignOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
        IAbstractEntityImplAccessor<IImplOperation>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>operatingValvesType</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetOperatingValvesType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // The table name and entity name are repeated in every method here, and the
                // attribute is then looked up by name on the resolved QueryEntity. Renaming the
                // column or the model attribute means changing these literals in each method.
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // The null tests compare a column with no value, so a unary predicate is built and
                // parameterBindings is left untouched. The next criterion's parameter index
                // therefore does not advance.
                if (ReferenceEquals(criteria.OperatingValvesType.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.OperatingValvesType.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"operatingValvesType"), tableReference), criteria.OperatingValvesType.Operator);
                    return result;
                }

                // Any other operator outside the two range operators becomes a binary comparison
                // against a single parameter operand.
                if (!ReferenceEquals(criteria.OperatingValvesType.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.OperatingValvesType.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // appended below. With two bindings already present, the operand gets index 2
                    // and the value lands at position 2. Appending first would shift the index by
                    // one.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"operatingValvesType"), tableReference), criteria.OperatingValvesType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"strBetween"));
                    // When a set constraint is present, the whole set is bound as one array
                    // parameter rather than one parameter per element, so the index reserved above
                    // still covers it.
                    if (criteria.OperatingValvesType.SetConstraintValues != null)
                    {
                        string[] temp = new string[criteria.OperatingValvesType.SetConstraintValues.Count];
                        // This is a direct cast, so the criterion must hold an actual
                        // List<OperatingValvesType>. Any other IList implementation throws
                        // InvalidCastException here.
                        var temp1 = (List<OperatingValvesType>)criteria.OperatingValvesType.SetConstraintValues;
                        for (int i = 0; i < criteria.OperatingValvesType.SetConstraintValues.Count; i++)
                        {
                            // Each enum member is turned into its string form so the bound array
                            // matches the NVARCHAR type declared on the operand. A set of three
                            // valve types becomes a string[3] in the same order.
                            temp[i] = GLDesignOperationSeabedImpl.ConvertToString(temp1[i]);
                        }

                        // The converted array is added as a single value operand, taking the slot
                        // whose index was fixed when the predicate was built.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        // Without a set, the single constraint value goes through the same string
                        // conversion, so set and singleton comparisons see the same textual form
                        // of the enum.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.OperatingValvesType.SingletonConstraintValue))));
                    }

                    return result;
                }


                return result;
            }
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>orificeAtOpValveLoc</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetOrificeAtOpValveLoc(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // orificeAtOpValveLoc follows the same three-way split. The null tests build a
                // unary predicate and bind nothing.
                if (ReferenceEquals(criteria.OrificeAtOpValveLoc.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.OrificeAtOpValveLoc.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"orificeAtOpValveLoc"), tableReference), criteria.OrificeAtOpValveLoc.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.OrificeAtOpValveLoc.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.OrificeAtOpValveLoc.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // The operand is declared INTEGER although the criterion values are booleans.
                    // They are converted to Int32 below before binding.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"orificeAtOpValveLoc"), tableReference), criteria.OrificeAtOpValveLoc.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"intBetween"));
                    if (criteria.OrificeAtOpValveLoc.SetConstraintValues != null)
                    {
                        int[] temp = new int[criteria.OrificeAtOpValveLoc.SetConstraintValues.Count];
                        // The set must be an actual List<bool>, or the cast throws
                        // InvalidCastException.
                        var temp1 = (List<bool>)criteria.OrificeAtOpValveLoc.SetConstraintValues;
                        for (int i = 0; i < criteria.OrificeAtOpValveLoc.SetConstraintValues.Count; i++)
                        {
                            // Conversion goes through the OperationSeabedImpl helper rather than
                            // the GL design one. Both the set and singleton paths use it, so they
                            // produce matching integer values.
                            temp[i] = OperationSeabedImpl.ConvertToInt32Internal(temp1[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        // A single boolean goes through the same Int32 conversion and fills the
                        // one slot reserved by the parameter index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.OrificeAtOpValveLoc.SingletonConstraintValue))));
                    }

                    return result;
                }


                return result;
            }
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>otherUnloadingTempType</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetOtherUnloadingTempType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // Null tests on otherUnloadingTempType need no value, so parameterBindings keeps
                // its current count.
                if (ReferenceEquals(criteria.OtherUnloadingTempType.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.OtherUnloadingTempType.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"otherUnloadingTempType"), tableReference), criteria.OtherUnloadingTempType.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.OtherUnloadingTempType.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.OtherUnloadingTempType.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // The operand is typed NVARCHAR because the UnloadingTempType values are bound
                    // in string form. The index again comes from the count before appending.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"otherUnloadingTempType"), tableReference), criteria.OtherUnloadingTempType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"strBetween"));
                    if (criteria.OtherUnloadingTempType.SetConstraintValues != null)
                    {
                        string[] temp = new string[criteria.OtherUnloadingTempType.SetConstraintValues.Count];
                        // The cast requires a List<UnloadingTempType>. A different list type fails
                        // with InvalidCastException.
                        var temp1 = (List<UnloadingTempType>)criteria.OtherUnloadingTempType.SetConstraintValues;
                        for (int i = 0; i < criteria.OtherUnloadingTempType.SetConstraintValues.Count; i++)
                        {
                            // The ConvertToString overload for UnloadingTempType is used here, the
                            // same helper family as for the valve type.
                            temp[i] = GLDesignOperationSeabedImpl.ConvertToString(temp1[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        // The singleton is converted with the same overload, so both paths bind
                        // the same text for the same enum member.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.OtherUnloadingTempType.SingletonConstraintValue))));
                    }

                    return result;
                }


                return result;
            }
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>outletPressure</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetOutletPressure(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // outletPressure is a double column. The null tests still short-circuit without
                // touching the bindings.
                if (ReferenceEquals(criteria.OutletPressure.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.OutletPressure.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"outletPressure"), tableReference), criteria.OutletPressure.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.OutletPressure.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.OutletPressure.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // The operand is typed DOUBLE, and no conversion step is needed before
                    // binding, unlike the enum and boolean attributes.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"outletPressure"), tableReference), criteria.OutletPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"strePressure"));
                    if (criteria.OutletPressure.SetConstraintValues != null)
                    {
                        // Here the set is cast to double[] rather than to a List. A criterion
                        // holding its set as a List<double> would throw InvalidCastException on
                        // this line.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OutletPressure.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton double is handed to CreateDataValue directly, filling the
                        // slot reserved by the parameter index above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutletPressure.SingletonConstraintValue)));
                    }

                    return result;
                }


                return result;
            }
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>overrideOrificeCd</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetOverrideOrificeCd(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // overrideOrificeCd is another boolean-valued criterion, and its null tests return
                // a unary predicate with no binding.
                if (ReferenceEquals(criteria.OverrideOrificeCd.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.OverrideOrificeCd.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"overrideOrificeCd"), tableReference), criteria.OverrideOrificeCd.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.OverrideOrificeCd.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.OverrideOrificeCd.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // As with orificeAtOpValveLoc, the operand is INTEGER and the booleans are
                    // converted before being bound.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"overrideOrificeCd"), tableReference), criteria.OverrideOrificeCd.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"intBetween"));
                    if (criteria.OverrideOrificeCd.SetConstraintValues != null)
                    {
                        int[] temp = new int[criteria.OverrideOrificeCd.SetConstraintValues.Count];
                        // The set must be a List<bool>, or the cast throws InvalidCastException.
                        var temp1 = (List<bool>)criteria.OverrideOrificeCd.SetConstraintValues;
                        for (int i = 0; i < criteria.OverrideOrificeCd.SetConstraintValues.Count; i++)
                        {
                            // Elements are converted in order with
                            // OperationSeabedImpl.ConvertToInt32Internal, so a set of two booleans
                            // binds an int[2].
                            temp[i] = OperationSeabedImpl.ConvertToInt32Internal(temp1[i]);
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(temp)));
                    }
                    else
                    {
                        // The singleton boolean is converted with the same helper and bound as one
                        // value operand.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.OverrideOrificeCd.SingletonConstraintValue))));
                    }

                    return result;
                }


                return result;
            }
            /// <summary>
            /// Construct a predicate for the scalar attribute <tt>portSize</tt>.
            /// </summary>
            /// <param name="criteria">The parameterized query criteria.</param>
            /// <param name="parameterBindings">(Appended-to) list of <see cref="IValueOperand"/> objects to use as parameters.</param>
            /// <returns>The predicate.</returns>
            protected IConditional GetPortSize(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference tableReference = this.GetSimpleTableReference(@"GL_Design.GL_Design_Operation", Model.GetEntity(@"GLDesignOperation"));


                // The null tests on portSize build a unary predicate and add nothing to
                // parameterBindings.
                if (ReferenceEquals(criteria.PortSize.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.PortSize.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"portSize"), tableReference), criteria.PortSize.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.PortSize.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.PortSize.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // portSize uses the same DOUBLE type and parameter name as outletPressure. The
                    // index is again read before the append below.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(@"portSize"), tableReference), criteria.PortSize.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, @"strePressure"));
                    if (criteria.PortSize.SetConstraintValues != null)
                    {
                        // The set must already be a double[] for this cast to succeed. It is bound
                        // as a single array value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PortSize.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton double is bound unconverted, matching the DOUBLE operand
                        // declared above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PortSize.SingletonConstraintValue)));
                    }

                    return result;
                }


                return result;
            }

        }


    }

}
